/*
 * Edits, checks and runs a grid of program lines, where each row has an exec number, a command
 * name and a parameter string. Paste, Up and Down each record a history entry in listHitoryML at
 * iHistPosML before they change the grid, so the entry always matches the rows as they were.
 * SaveSceData merges per-row data from m_line_info_list and m_caiwa_info_list into each row's
 * parameter text. It checks that text through checkParam and its per-command helpers, marks bad
 * rows red, and starts execution only when every check passes. ExecApplyUkb and the button
 * handlers share the bIsCmdExec flag, so no second action starts while a command sequence or
 * remote exchange is running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace TinyCommandClient
{

    public partial class frmTinyCommand : Form
    {
        #region private method ( for context menu )

        // 貼り付け
        private void Paste()
        {
            // Inserts the rows held in liRowsBuf above the topmost selected row, records the
            // change as one history entry, then selects the inserted block. With no selection
            // nothing is inserted, but the title is still refreshed.
            if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
            {

                // A SortedList keyed by row index puts the selection in top-to-bottom order
                // whatever order SelectedRows gives, so GetKey(0) and GetByIndex(0) give the
                // topmost selected row.
                SortedList sl_pasteRows = new SortedList();
                foreach (DataGridViewRow dr in dgvPrgList.SelectedRows)
                {
                    sl_pasteRows.Add(dr.Index, dr);
                }

                // The entry is an add with no previous lines (iPreIndex -1, liPrePrgLine null) and
                // the buffered lines as the result, placed at the topmost selected index.
                frmTinyCommand.stHistoryML p_History = new frmTinyCommand.stHistoryML();
                p_History.ope = frmTinyCommand.eOperation.add;
                p_History.iPreIndex = -1;
                p_History.iAftIndex = (int)sl_pasteRows.GetKey(0);
                p_History.liPrePrgLine = null;
                p_History.liAftPrgLine = new List<frmTinyCommand.stPrgLine>();
                frmTinyCommand.stPrgLine oLine = new frmTinyCommand.stPrgLine();
                // Each buffered line's three fields are copied into oLine and added, so the
                // history list holds the pasted content in buffer order.
                for (int i = 0; i < liRowsBuf.Count(); i++)
                {
                    oLine.strExecNo = liRowsBuf[i].strExecNo;
                    oLine.strCmd = liRowsBuf[i].strCmd;
                    oLine.strPrm = liRowsBuf[i].strPrm;
                    p_History.liAftPrgLine.Add(oLine);
                }
                p_History.bAddrow = false;
                // Drops every history entry after the current position before appending. Example:
                // Count 5 and iHistPosML 2 remove entries 3 and 4, the new entry lands at index 3,
                // and the position becomes 3.
                listHitoryML.RemoveRange(iHistPosML + 1, (listHitoryML.Count - (iHistPosML + 1)));
                listHitoryML.Add(p_History);
                iHistPosML++;

                // The anchor is the topmost selected row, and iDGVIndex keeps its index from
                // before any insert.
                DataGridViewRow dgvr_Curr = sl_pasteRows.GetByIndex(0) as DataGridViewRow;
                int iDGVIndex = dgvr_Curr.Index;

                for (int i = 0; i < liRowsBuf.Count(); i++)
                {
                    dgvPrgList.Rows.Insert(dgvr_Curr.Index,
                            liRowsBuf[i].strExecNo, //実行No
                            liRowsBuf[i].strCmd,    //名前
                            liRowsBuf[i].strPrm);   //詳細
                }

                dgvPrgList.ClearSelection();
                // The current cell moves to the first pasted row and keeps the column that was
                // current before the paste.
                dgvPrgList.CurrentCell = dgvPrgList.Rows[iDGVIndex].Cells[dgvPrgList.CurrentCell.ColumnIndex];

                for (int i = 0; i < liRowsBuf.Count(); i++)
                {
                    // Pasted rows fill iDGVIndex up to iDGVIndex + count - 1, so the whole block
                    // ends up selected.
                    dgvPrgList.Rows[iDGVIndex + i].Selected = true;
                }

                // dgvr_Curr.Index is now the anchor's position after the pasted block. The grid
                // scrolls there only when that index is still inside the row count.
                if (dgvPrgList.Rows.Count > dgvr_Curr.Index)
                {
                    dgvPrgList.FirstDisplayedScrollingRowIndex = dgvr_Curr.Index;
                }
            }

            // Runs whether or not anything was pasted.
            UpdateTitle();
        }
        #endregion
        #region private method ( for buttons)

        // 上へ
        private void btnClmUp_Click(object sender, EventArgs e)
        {
            // No row moves while a command sequence is running. ExecApplyUkb pumps UI events while
            // it waits, so this click can still arrive during that time.
            if (bIsCmdExec)
            {
                return;
            }

            if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
            {
                Up();
            }
            else
            {
                MessageBox.Show("選択されていません。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void Up()
        {
            // Moves every selected row up by one place, swapping each with the row above it. The
            // move is recorded in history first, and the rows are then removed and reinserted.
            if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
            {
                SortedList sl_movedRows = new SortedList();
                // Commits any open cell edit first, so the values read into history and reinserted
                // are the edited ones.
                if (dgvPrgList.EditingControl != null)
                {
                    dgvPrgList.EndEdit();
                }
                // The new-row placeholder is deselected and left out, so it never moves.
                foreach (DataGridViewRow dr in dgvPrgList.SelectedRows)
                {
                    if (true == dr.IsNewRow)
                    {
                        dr.Selected = false;
                    }
                    else
                    {
                        sl_movedRows.Add(dr.Index, dr);
                    }
                }
                // If only the placeholder was selected, it is selected again when it is row 0,
                // meaning the grid has no real rows. Nothing is recorded.
                if (0 == sl_movedRows.Count)
                {
                    if (true == dgvPrgList.Rows[0].IsNewRow)
                    {
                        dgvPrgList.Rows[0].Selected = true;
                    }
                    return;
                }

                // preIdx is the topmost selected row. With aftIdx one less, the offset preIdx -
                // aftIdx used below is 1.
                int preIdx = (sl_movedRows.GetByIndex(0) as DataGridViewRow).Index;
                int aftIdx = preIdx - 1;

                // When the topmost selected row is already row 0, the whole move is skipped and no
                // history is written. Only the top row is checked, also for a selection that is
                // not one block.
                if (preIdx == 0)
                {
                    return;
                }

                // A move entry stores the topmost index before and after the move, along with the
                // moved rows' cell values in top-to-bottom order.
                frmTinyCommand.stHistoryML p_History = new frmTinyCommand.stHistoryML();
                p_History.ope = frmTinyCommand.eOperation.move;
                p_History.iPreIndex = preIdx;
                p_History.iAftIndex = aftIdx;
                p_History.liPrePrgLine = new List<frmTinyCommand.stPrgLine>();
                {
                    frmTinyCommand.stPrgLine oLine = new frmTinyCommand.stPrgLine();
                    for (int i = 0; i < sl_movedRows.Count; i++)
                    {
                        DataGridViewRow dr_Line = sl_movedRows.GetByIndex(i) as DataGridViewRow;
                        oLine.strExecNo = (string)dr_Line.Cells[0].Value;
                        oLine.strCmd    = (string)dr_Line.Cells[1].Value;
                        oLine.strPrm    = (string)dr_Line.Cells[2].Value;
                        p_History.liPrePrgLine.Add(oLine);
                    }
                }
                // The content does not change in a move, so the after list is a separate list
                // holding the same lines as the before list.
                p_History.liAftPrgLine = new List<frmTinyCommand.stPrgLine>(p_History.liPrePrgLine);
                p_History.bAddrow = false;
                listHitoryML.RemoveRange(iHistPosML + 1, (listHitoryML.Count - (iHistPosML + 1)));
                listHitoryML.Add(p_History);
                iHistPosML++;

                // All selected real rows are removed first. The row objects stay in sl_movedRows,
                // and their cell values are read from there afterwards.
                foreach (DataGridViewRow dr in dgvPrgList.SelectedRows)
                {
                    if (true != dr.IsNewRow)
                    {
                        dgvPrgList.Rows.Remove(dr);
                    }
                }

                // Rows go back in ascending original index, each at its old index minus 1.
                // Example: rows 2 and 4 are selected in 0..5. Removing them leaves 0,1,3,5,
                // inserting at 1 and then at 3 gives 0,2,1,4,3,5, and each moved row has swapped
                // with the row above it.
                for (int i = 0; i < sl_movedRows.Count; i++)
                {
                    DataGridViewRow dr_Line = sl_movedRows.GetByIndex(i) as DataGridViewRow;
                    string strExecNo = (string)dr_Line.Cells[0].Value;
                    string strCmd    = (string)dr_Line.Cells[1].Value;
                    string strPrm    = (string)dr_Line.Cells[2].Value;

                    dgvPrgList.Rows.Insert((int)sl_movedRows.GetKey(i) - (preIdx - aftIdx), strExecNo, strCmd, strPrm);
                    }

                    dgvPrgList.ClearSelection();
                    // The current cell follows the topmost moved row to its new index and keeps
                    // its column.
                    dgvPrgList.CurrentCell = dgvPrgList.Rows[(int)sl_movedRows.GetKey(0) - (preIdx - aftIdx)].Cells[dgvPrgList.CurrentCell.ColumnIndex];

                    for (int i = 0; i < sl_movedRows.Count; i++)
                    {
                        dgvPrgList.Rows[(int)sl_movedRows.GetKey(i) - (preIdx - aftIdx)].Selected = true;
                    }

                    // Scrolls to the topmost row's original index, not its new one, when that
                    // index is still within the row count.
                    if (dgvPrgList.Rows.Count > (int)sl_movedRows.GetKey(0))
                    {
                        dgvPrgList.FirstDisplayedScrollingRowIndex = (int)sl_movedRows.GetKey(0);
                    }
            }
            UpdateTitle();
        }

        // 下へ
        private void btnClmDown_Click(object sender, EventArgs e)
        {
            // Same busy guard as the up button.
            if (bIsCmdExec)
            {
                return;
            }

            if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
            {
                Down();
            }
            else
            {
                MessageBox.Show("選択されていません。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void Down()
        {
            // Mirror of Up: each selected row moves down one place and swaps with the row below
            // it. History is recorded first, then the rows are removed and reinserted.
            if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
            {
                SortedList sl_movedRows = new SortedList();
                if (dgvPrgList.EditingControl != null)
                {
                    dgvPrgList.EndEdit();
                }
                foreach (DataGridViewRow dr in dgvPrgList.SelectedRows)
                {
                    if (true == dr.IsNewRow)
                    {
                        dr.Selected = false;
                    }
                    else
                    {
                        sl_movedRows.Add(dr.Index, dr);
                    }
                }
                if (0 == sl_movedRows.Count)
                {
                    if (true == dgvPrgList.Rows[0].IsNewRow)
                    {
                        dgvPrgList.Rows[0].Selected = true;
                    }
                    return;
                }

                int preIdx = (sl_movedRows.GetByIndex(0) as DataGridViewRow).Index;
                // aftIdx = preIdx + 1 makes preIdx - aftIdx equal to -1, so the shared expression
                // key - (preIdx - aftIdx) below gives key + 1.
                int aftIdx = preIdx + 1;

                // The row just below the last selected row is checked, also for a selection that
                // is not one block. If that row is the placeholder, the selection is already at the
                // bottom and no history is written.
                if (dgvPrgList.Rows[(int)sl_movedRows.GetKey(sl_movedRows.Count - 1) + 1].IsNewRow)
                {
                    return;
                }

                // Same move entry as in Up. iPreIndex and iAftIndex are the topmost selected index
                // and that index plus one.
                frmTinyCommand.stHistoryML p_History = new frmTinyCommand.stHistoryML();
                p_History.ope = frmTinyCommand.eOperation.move;
                p_History.iPreIndex = preIdx;
                p_History.iAftIndex = aftIdx;
                p_History.liPrePrgLine = new List<frmTinyCommand.stPrgLine>();
                {
                    frmTinyCommand.stPrgLine oLine = new frmTinyCommand.stPrgLine();
                    for (int i = 0; i < sl_movedRows.Count; i++)
                    {
                        DataGridViewRow dr_Line = sl_movedRows.GetByIndex(i) as DataGridViewRow;
                        oLine.strExecNo = (string)dr_Line.Cells[0].Value;
                        oLine.strCmd    = (string)dr_Line.Cells[1].Value;
                        oLine.strPrm    = (string)dr_Line.Cells[2].Value;
                        p_History.liPrePrgLine.Add(oLine);
                    }
                }
                p_History.liAftPrgLine = new List<frmTinyCommand.stPrgLine>(p_History.liPrePrgLine);
                p_History.bAddrow = false;
                listHitoryML.RemoveRange(iHistPosML + 1, (listHitoryML.Count - (iHistPosML + 1)));
                listHitoryML.Add(p_History);
                iHistPosML++;

                foreach (DataGridViewRow dr in dgvPrgList.SelectedRows)
                {
                    if (true != dr.IsNewRow)
                    {
                        dgvPrgList.Rows.Remove(dr);
                    }
                }
                // Rows are reinserted in ascending original order, each at its old index plus 1.
                // Example: rows 1 and 3 of 0..4 with the placeholder at 5. Removal leaves
                // 0,2,4,placeholder. Inserting at 2 and then at 4 gives 0,2,1,4,3,placeholder.
                for (int i = 0; i < sl_movedRows.Count; i++)
                {
                    DataGridViewRow dr_Line = sl_movedRows.GetByIndex(i) as DataGridViewRow;
                    string strExecNo = (string)dr_Line.Cells[0].Value;
                    string strCmd    = (string)dr_Line.Cells[1].Value;
                    string strPrm    = (string)dr_Line.Cells[2].Value;
                    dgvPrgList.Rows.Insert((int)sl_movedRows.GetKey(i) - (preIdx - aftIdx), strExecNo, strCmd, strPrm);
                    }
                    dgvPrgList.ClearSelection();
                    dgvPrgList.CurrentCell = dgvPrgList.Rows[(int)sl_movedRows.GetKey(0) - (preIdx - aftIdx)].Cells[dgvPrgList.CurrentCell.ColumnIndex];
                    for (int i = 0; i < sl_movedRows.Count; i++)
                    {
                        dgvPrgList.Rows[(int)sl_movedRows.GetKey(i) - (preIdx - aftIdx)].Selected = true;
                    }
                    // As in Up, the scroll target is the topmost row's index from before the move.
                    if (dgvPrgList.Rows.Count > (int)sl_movedRows.GetKey(0))
                    {
                        dgvPrgList.FirstDisplayedScrollingRowIndex = (int)sl_movedRows.GetKey(0);
                    }
            }
            UpdateTitle();
        }

        // 実行
        private void btnRun_Click(object sender, EventArgs e)
        {
            // A run is refused while another command sequence is running.
            if (bIsCmdExec)
            {
                return;
            }

            // Without a connection a modal message box is shown and nothing is checked or run.
            if (false == m_bConnect)
            {
                using (dlgMsgBox2 nDlgMsgBox = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    SetDummyFocus();
                    nDlgMsgBox.Owner = this;
                    nDlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
                    nDlgMsgBox.ShowDialog();
                }
                return;
            }

            // The return value is not used. In preview mode the selection and focus below are set
            // whether validation passed or not.
            SaveSceData();
            if (REQ_MODE_PREVIEW == m_exec_cmd)
            {
                // When no row is selected, row 0 becomes current and selected, so the grid always
                // has a selection before it takes focus.
                if (0 == dgvPrgList.SelectedRows.Count)
                {
                    dgvPrgList.CurrentCell = dgvPrgList.Rows[0].Cells[0];
                    dgvPrgList.Rows[0].Selected = true;
                }
                dgvPrgList.Focus();
            }
        }

        public bool SaveSceData()
        {
            // プログラムが何も設定されていない場合
            bool fcmd = false;
            // A first quick pass over the per-line data: at least one entry must have a non-empty
            // command.
            foreach (var pair in m_line_info_list)
            {
                if ("" != pair.Value.strCmd)
                {
                    fcmd = true;
                    break;
                }
            }
            if (false == fcmd)
            {
                String strMsg = "「動き」が設定されていません。\r\n";
                // Only save mode and preview mode get a second sentence added to the message.
                if (REQ_MODE_SCE_SAVE == m_exec_cmd) {
                    strMsg += "ToDoを覚えるには、「動き」を１つ以上設定してください。";
                }
                else if (REQ_MODE_PREVIEW == m_exec_cmd) {
                    strMsg += "プレビューするには、「動き」を１つ以上設定してください。";
                }
                SetDummyFocus();
                MessageBox.Show( strMsg, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
                return false;
            }
            // Commits any open cell edit so the row pass reads the final cell values.
            if (dgvPrgList.EditingControl != null)
            {
                dgvPrgList.EndEdit();
            }
            // The preview line list is emptied before every check, including checks that then
            // fail.
            m_preview_line_list.Clear();

            //名前入力チェック
            if (REQ_MODE_SCE_SAVE == m_exec_cmd)
            {
                // A name made only of whitespace counts as empty, but the untrimmed text is used
                // for the clash search.
                if (string.Empty == txtSceTitle.Text.Trim())
                {
                    SetDummyFocus();
                    MessageBox.Show("ToDoの名前を入力してください。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                string strSceLabel = String.Empty;
                strSceLabel = txtSceTitle.Text;
                int iPromiseId = 0;
                int updObjId = 0;
                foreach (var pair in m_sce_info_list)
                {
                    if (0 != m_nSelSceId)
                    {
                        if (m_nSelSceId != pair.Key && strSceLabel == pair.Value.strTitle)
                        {
                            updObjId = pair.Key;
                            iPromiseId = pair.Value.nPromiseId;
                            break;
                        }
                    }
                    else
                    {
                        if (strSceLabel == pair.Value.strTitle)
                        {
                            updObjId = pair.Key;
                            iPromiseId = pair.Value.nPromiseId;
                            break;
                        }
                    }
                }
                if (0 < updObjId)
                {
                    SetDummyFocus();
                    if (DialogResult.Yes == MessageBox.Show("同じ名前のToDoが既に登録されています。\r\n設定した内容で上書きしますか？", strAplname, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                    {
                        m_nSelSceId = updObjId;
                        m_action_info.nId = iPromiseId;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if ((0 < m_nSelSceId) && (string.Empty != m_strSelSceTitle) && 
                        (strSceLabel != m_strSelSceTitle))
                    {
                        m_nSelSceId = 0;
                        m_strSelSceTitle = string.Empty;
                        if ("NONE" != m_action_info.strCondition)
                        {
                            m_action_info.nId = 0;
                        }
                        else
                        {
                            m_action_info.nId = -1;
                        }
                    }
                }
            }

            // 新規行のチェック
            int i = 0;
            int iChk = 0;
            bool bChkParam = true;
            bool bChkPath = true;
            bool bChkTalkMotion = false;
            bool bValid = true;
            m_bIsWalkFlg = false;
            // The last visible row is taken to be the new-row placeholder and is skipped. After
            // the loop, i holds the number of rows that were checked.
            for (; i < (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Visible) - 1); i++)
            {
                bValid = true;

                string tmpExecNo    = (string)dgvPrgList.Rows[i].Cells[0].Value;
                string tmpCmd       = (string)dgvPrgList.Rows[i].Cells[1].Value;
                string tmpPram      = (string)dgvPrgList.Rows[i].Cells[2].Value;

                // Question rows get their parameter rebuilt as question,yes,no, plus the jump text
                // unless that text is empty, null or a lone comma. Example: "Q","Y","N" with jump
                // "2" gives "Q,Y,N,2".
                if (EXEC_CMD_NAME_QUESTION == tmpCmd)
                {
                    if (true == m_caiwa_info_list.ContainsKey(i))
                    {
                        string strQuestionJump = m_caiwa_info_list[i].strQuestionJump;
                        tmpPram = m_caiwa_info_list[i].strQuestion;
                        tmpPram += ",";
                        tmpPram += m_caiwa_info_list[i].strYes;
                        tmpPram += ",";
                        tmpPram += m_caiwa_info_list[i].strNo;
                        if (string.Empty != strQuestionJump
                        && null != strQuestionJump
                        && "," != strQuestionJump)
                        {
                            tmpPram += ",";
                            tmpPram += strQuestionJump;
                        }
                    }
                }
                else
                {
                    // For other rows, the stored per-line parameter replaces the cell text when
                    // the row index has an entry.
                    if (true == m_line_info_list.ContainsKey(i))
                    {
                        tmpPram = m_line_info_list[i].strParam;
                    }
                }
                // Null cells become empty strings, so the checkers below never get null.
                if (null == tmpExecNo)
                {
                    tmpExecNo = "";
                }
                if (null == tmpCmd)
                {
                    tmpCmd = "";
                }
                if (null == tmpPram)
                {
                    tmpPram = "";
                }

                // A failing row is colored red in both normal and selected state. Every row is
                // checked, so every bad row is marked, not only the first.
                if(false == checkParam(tmpExecNo, tmpCmd, tmpPram))
                {
                    dgvPrgList.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                    dgvPrgList.Rows[i].DefaultCellStyle.SelectionForeColor = Color.Red;
                    bChkParam = false;
                    bValid = false;
                }
                if (false == checkPath(tmpExecNo, tmpCmd, tmpPram))
                {
                    dgvPrgList.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                    dgvPrgList.Rows[i].DefaultCellStyle.SelectionForeColor = Color.Red;
                    bChkPath = false;
                    bValid = false;
                }
                // すべての項目が正しければ赤文字を解除する
                if (true == bValid)
                {
                    dgvPrgList.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                    dgvPrgList.Rows[i].DefaultCellStyle.SelectionForeColor = Color.Black;
                }
                // A walk or turn anywhere in the program sets both flags. m_bIsWalkFlg is reset to
                // false before the loop.
                if (EXEC_CMD_NAME_WALK == tmpCmd
                || EXEC_CMD_NAME_TURN == tmpCmd)
                {
                    bChkTalkMotion = true;
                    m_bIsWalkFlg = true;
                }
                // Rows whose command is empty are counted, so a program made only of empty rows
                // can be found after the loop.
                if ("" == tmpCmd)
                {
                    iChk++;
                }
            }
            // True when every checked row had an empty command, and also when there were no rows
            // at all (both counts 0).
            if (i == iChk)
            {
                SetDummyFocus();
                MessageBox.Show("「動き」が設定されていません。「動き」を1つ以上設定してください。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // The parameter and path messages can both be shown, one after the other, before the
            // single return below.
            if (false == bChkParam)
            {
                SetDummyFocus();
                MessageBox.Show("設定内容に誤りがあります。\r\n赤文字で表示された設定内容を確認してください。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            if (false == bChkPath)
            {
                SetDummyFocus();
                MessageBox.Show("存在しないファイルを指定しています。\r\n入力したパスにファイルが存在するか確認して下さい。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            if ((false == bChkParam) || (false == bChkPath))
            {
                return false;
            }

            // For a person trigger, a user id other than -1 or 0 must be in m_user_info_list with
            // the same stored name. A matching id alone is not enough.
            if ("HUMAN" == m_action_info.strCondition)
            {
                if ((-1 != m_action_info.nUserId)
                    && (0 != m_action_info.nUserId))
                {
                    bool bChkUser = false;
                    foreach (var pair in m_user_info_list)
                    {
                        if ((m_action_info.nUserId == pair.Key)
                            && (m_action_info.strUserName == pair.Value))
                        {
                            bChkUser = true;
                            break;
                        }
                    }
                    if (false == bChkUser)
                    {
                        SetDummyFocus();
                        MessageBox.Show("キッカケの設定内容に誤りがあります。\r\n設定内容を確認してください。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            // The connection is checked again here because SaveSceData can be called on its own,
            // not only from the run button.
            if (false == m_bConnect)
            {
                using (dlgMsgBox2 nDlgMsgBox = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    SetDummyFocus();
                    nDlgMsgBox.Owner = this;
                    nDlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
                    nDlgMsgBox.ShowDialog();
                }
                return false;
            }
            // This warning only informs the user. Execution continues after it is closed.
            if ((true == bChkTalkMotion) && (REQ_MODE_PREVIEW == m_exec_cmd))
            {
                SetDummyFocus();
                MessageBox.Show("PALROが歩いたり、向きを変えたりします。\r\nACアダプターを外してください。\r\n\r\nまた、歩いたり、向きを変えているときは、プレビューの中断ができません。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // Execution starts only after every check above has passed.
            ExecNextLine();
            return true;
        }

        public bool ExecApplyUkb()
        {
            // Registers the first field of each listen row with the remote side, one request per
            // row, then sends one apply request when at least one was sent, then closes the
            // communication. bIsCmdExec is held true the whole time. bResult keeps only the
            // outcome of the last StartCommunicat call.
            bool bResult = true;

            // A second call while one is running returns false at once and changes nothing.
            if (true == bIsCmdExec)
            {
                return false;
            }
            bIsCmdExec = true;
            try
            {
                bool bExecUkb = false;
                int i = 0;

                // Same row range as SaveSceData: the last visible row, the placeholder, is
                // skipped.
                for (i = 0; i < (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Visible) - 1); i++)
                {
                    string strCmd = (string)dgvPrgList.Rows[i].Cells[1].Value;
                    string strPrm = (string)dgvPrgList.Rows[i].Cells[2].Value;
                    if (strCmd.Equals(EXEC_CMD_LISTEN))
                    {
                        // A listen parameter must have exactly two comma-separated fields.
                        // Otherwise the flag is cleared and false is returned right away, before
                        // the finalize steps below.
                        string[] sPrams = strPrm.Split(',');
                        if (sPrams.Length != 2)
                        {
                            bIsCmdExec = false;
                            return false;
                        }
                        // Each request is sent and then waited for. Application.DoEvents keeps the
                        // UI responding until WaitHttpResponseThread reports that the exchange has
                        // finished, so requests never overlap.
                        m_clsActiveManager.SetQuery(true, "ReqMode_addukb", sPrams[0]);
                        bResult = StartCommunicat();
                        while (true == WaitHttpResponseThread())
                        {
                            Application.DoEvents();
                        }
                        bExecUkb = true;
                    }
                }
                // The apply request is sent only once, and only when at least one listen row was
                // sent.
                if (true == bExecUkb)
                {
                    m_clsActiveManager.SetQuery(true, "ReqMode_applyukb", "");
                    bResult = StartCommunicat();
                    while( true == WaitHttpResponseThread() )
                    {
                        Application.DoEvents();
                    }
                }

                // Health checks are stopped before the communication is finalized, and the call
                // then waits for the finish thread in the same way.
                m_clsHttpClient.SetStopHealthCheck(true);
                FinalizeCommunicat();
                while (true == WaitFinThread())
                {
                    Application.DoEvents();
                }
            }
            catch (Exception)
            {
                bResult = false;
            }
            // An exception makes the result false. The flag is still cleared.
            bIsCmdExec = false;
            return bResult;
        }

        private bool checkParam(string strExecNo, string strCmd, string strPrms, bool bCheckOff = false)
        {
            // Returns true only when the parameter fits the command and, for a non-empty command,
            // the exec number is present and unique. Passing bCheckOff true skips only the goto
            // check. An unknown command name is invalid.
            string strParam = strPrms;
            bool bReturn = false;
            switch (strCmd)
            {
                // An empty command is valid only with an empty parameter. Its exec number is not
                // checked.
                case "":
                    bReturn = (strParam == "");
                    break;
                case EXEC_CMD_NAME_STANDUP:
                    bReturn = checkParamStandup(strParam);
                    break;
                case EXEC_CMD_NAME_SITDOWN:
                    bReturn = checkParamSitdown(strParam);
                    break;
                case EXEC_CMD_NAME_WALK:
                    bReturn = checkParamWalk(strParam);
                    break;
                case EXEC_CMD_NAME_TURN:
                    bReturn = checkParamTurn(strParam);
                    break;
                case EXEC_CMD_NAME_NECKSP:
                    bReturn = checkParamNecksp(strParam);
                    break;
                case EXEC_CMD_NAME_PAUSE:
                    bReturn = checkParamPause(strParam);
                    break;
                case EXEC_CMD_NAME_VOLUME:
                    bReturn = checkParamVolume(strParam);
                    break;
                case EXEC_CMD_NAME_MOTION:
                    bReturn = checkParamMotion(strParam);
                    break;
                case EXEC_CMD_NAME_TALK:
                    bReturn = checkParamTalk(strParam);
                    break;
                case EXEC_CMD_NAME_TALK_MOTION:
                    bReturn = checkParamTalkAndMotion(strParam);
                    break;
                // This command is always rejected.
                case EXEC_CMD_NAME_TALK_MOTION_LED:
                    bReturn = false;
                    break;
                case EXEC_CMD_NAME_QUESTION:
                    bReturn = checkParamQuestion(strParam);
                    break;
                case EXEC_CMD_NAME_STARTLED:
                // The old and current LED command names share one checker.
                case EXEC_CMD_NAME_STARTLED_OLD:
                    bReturn = checkParamStartLed(strParam);
                    break;
                case EXEC_CMD_NAME_STOPLED:
                case EXEC_CMD_NAME_STOPLED_OLD:
                    bReturn = checkParamStopLed(strParam);
                    break;
                case EXEC_CMD_NAME_PHOTO:
                    bReturn = checkParamPhoto(strParam);
                    break;
                case EXEC_CMD_NAME_RECORD:
                    bReturn = checkParamRecord(strParam);
                    break;
                case EXEC_CMD_NAME_PLAYBACK:
                    bReturn = checkParamPlayBack(strParam);
                    break;
                case EXEC_CMD_NAME_SOUND:
                    bReturn = checkParamSound(strParam);
                    break;
                case EXEC_CMD_NAME_LISTEN:
                    bReturn = checkParamListen(strParam);
                    break;
                case EXEC_CMD_NAME_GOTO:
                    if (false == bCheckOff)
                        bReturn = checkParamGoto(strParam);
                    else
                        bReturn = true;
                    break;
                case EXEC_CMD_NAME_END:
                    bReturn = checkParamEnd(strParam);
                    break;
                case EXEC_CMD_NAME_EXEC_APP:
                    bReturn = checkParamExecApp(strParam);
                    break;
                default:
                    bReturn = false;
                    break;
            }
            // The exec number is checked after the switch, so a missing or duplicated number turns
            // even a valid parameter into false.
            if ("" != strCmd)
            {
                if ((null == strExecNo) || (string.Empty == strExecNo))
                {
                    bReturn = false;
                }
                else
                {
                    int iRepeat = 0;
                    // The exec number is expected to be an integer string, because int.Parse is
                    // used. It is compared against every entry in m_line_info_list.
                    int iSrc = int.Parse(strExecNo);
                    foreach (var pair in m_line_info_list)
                    {
                        if (iSrc == pair.Value.nExecNo)
                        {
                            iRepeat++;
                        }
                    }
                    // The row itself is counted in the list, so a count above 1 means another line
                    // has the same number. Example: numbers 1,2,2 fail both rows that hold 2.
                    if (1 < iRepeat)
                    {
                        bReturn = false;
                    }
                }
            }
            return bReturn;
        }

        private bool checkPath(string strExecNo, string strCmd, string strPrms)
        {
            bool bReturn = true;
            return bReturn;
        }

        private bool checkParamPause(string strPrms)
        {
            // A pause needs one integer field from 1 to 300 inclusive. Example: "300" passes,
            // while "0" and "301" fail.
            bool bReturn = true;
            int iTime = 0;
            // Split on an empty string gives one empty field, so an empty parameter reaches
            // TryParse and fails there.
            string[] aryParam = strPrms.Split(',');
            if (1 == aryParam.Length)
            {
                // AllowLeadingSign alone accepts a sign but no spaces or group separators. So "-5"
                // parses and then fails the range, while " 5" fails to parse.
                if (true == Int32.TryParse(aryParam[0], NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.CurrentCulture, out iTime))
                {
                    if (1 > iTime || 300 < iTime)
                    {
                        bReturn = false;
                    }
                }
                else
                {
                    bReturn = false;
                }
            }
            else
            {
                bReturn = false;
            }

            return bReturn;
        }

        private bool checkParamMotion(string strPrms)
        {
            // Valid only when the text exactly matches the strFile of an entry in the motion list.
            // An empty list rejects everything.
            bool b = false;
            foreach (var pair in m_motion_info_list)
            {
                if (strPrms == pair.Value.strFile)
                {
                    b = true;
                    break;
                }
            }
            return b;
        }
        private bool checkPathMotion(string strPrms)
        {
            bool bReturn = true;
            if (strPrms == "")
            {
                bReturn = true;
            }
            return bReturn;
        }

        private bool checkParamListen(string strPrms)
        {
            // A listen needs two fields: a word of 1 to 10 characters that VerifyKatakana accepts,
            // then an integer from 1 to 300. Both fields are always checked, and each failure can
            // only clear bReturn.
            bool bReturn = true;
            string[] aryParam = strPrms.Split(',');
            if (2 == aryParam.Length)
            {
                if (!aryParam[0].Equals("") && aryParam[0].Length <= 10)
                {
                    //カタカナチェック
                    WordCollect.TriggerWordCollect cls = new WordCollect.TriggerWordCollect();
                    string inputVal = aryParam[0];
                    string outVal = string.Empty;
                    // Only the returned flag is used. The converted text in outVal is ignored.
                    bReturn = cls.VerifyKatakana(inputVal, ref outVal);
                }
                else
                {
                    bReturn = false;
                }

                int iVal = 0;
                if (true == Int32.TryParse(aryParam[1], NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.CurrentCulture, out iVal))
                {
                    if (1 > iVal || 300 < iVal)
                    {
                        bReturn = false;
                    }
                }
                else
                {
                    bReturn = false;
                }
            }
            else
            {
                bReturn = false;
            }

            return bReturn;
        }

        private bool checkParamNecksp(string strPrms)
        {
            // A neck move needs four fields: two angles, a value, and a mode flag of 0 or 1 in
            // field 3. The angle ranges depend on that flag, and every field is checked even after
            // one has failed.
            bool bReturn = true;
            int iTmp = 0;
            string[] aryParam = strPrms.Split(',');
            if (4 == aryParam.Length)
            {
                // Field 3 must parse as exactly 0 or 1.
                if (true == Int32.TryParse(aryParam[3], NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.CurrentCulture, out iTmp))
                {
                    if ((0 != iTmp) && (1 != iTmp))
                    {
                        bReturn = false;
                    }
                }
                else
                {
                    bReturn = false;
                }

                if (true == Int32.TryParse(aryParam[0], NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.CurrentCulture, out iTmp))
                {
                    // The ranges are chosen by the raw text "0", not by the parsed value. Example:
                    // with "0", field 0 allows -45..15 and field 1 allows -60..60. With "1" they
                    // widen to -60..60 and -120..120, so "10,-90,5,1" passes and "10,-90,5,0"
                    // fails.
                    if ("0" == aryParam[3])
                    {
                        if ((-45 > iTmp) || (15 < iTmp))
                        {
                            bReturn = false;
                        }
                    }
                    else
                    {
                        if ((-60 > iTmp) || (60 < iTmp))
                        {
                            bReturn = false;
                        }
                    }
                }
                else
                {
                    bReturn = false;
                }

                if (true == Int32.TryParse(aryParam[1], NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.CurrentCulture, out iTmp))
                {
                    if ("0" == aryParam[3])
                    {
                        if ((-60 > iTmp) || (60 < iTmp))
                        {
                            bReturn = false;
                        }
                    }
                    else
                    {
                        if ((-120 > iTmp) || (120 < iTmp))
                        {
                            bReturn = false;
                        }
                    }
                }
                else
                {
                    bReturn = false;
                }

                // Field 2 accepts -1, or an integer from 1 to 10.
                if (true == Int32.TryParse(aryParam[2], NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.CurrentCulture, out iTmp))
                {
                    if (-1 != iTmp)
                    {
                        if ((1 > iTmp) || (10 < iTmp))
                        {
                            bReturn = false;
                        }
                    }
                }
                else
                {
                    bReturn = false;
                }
            }
            else
            {
                bReturn = false;
            }

            return bReturn;
        }

        private bool checkParamVolume(string strPrms)
        {
            // A volume needs one integer field from 0 to 15 inclusive.
            bool bReturn = true;
            int iTmp = 0;
            string[] aryParam = strPrms.Split(',');
            if (1 == aryParam.Length)
            {
                if (true == Int32.TryParse(aryParam[0], NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.CurrentCulture, out iTmp))
                {
                    if ((0 > iTmp) || (15 < iTmp))
                    {
                        bReturn = false;
                    }
                }
                else
                {
                    bReturn = false;
                }
            }
            else
            {
                bReturn = false;
            }

            return bReturn;
        }

        private bool checkParamSound(string strPrms)
        {
            // Valid only when the text exactly matches the strFile of an entry in the sound list.
            bool b = false;
            foreach (var pair in m_sound_info_list)
            {
                if (strPrms == pair.Value.strFile)
                {
                    b = true;
                    break;
                }
            }

            return b;
        }
        private bool checkPathSound(string strPrms)
        {
            bool bReturn = true;
            if (strPrms == "")
            {
                bReturn = true;
            }
            return bReturn;
        }

        private bool checkParamRecord(string strPrms)
        {
            // Recording takes no parameter: only an empty string is valid.
            bool bReturn = false;
            if (strPrms.Equals(""))
            {
                bReturn = true;
            }

            return bReturn;
        }

        private bool checkParamPhoto(string strPrms)
        {
            // A photo takes no parameter: only an empty string is valid.
            bool bReturn = false;
            if (strPrms.Equals(""))
            {
                bReturn = true;
            }

            return bReturn;
        }


        private bool checkParamTalk(string strPrms)
        {
            // Speech needs exactly one field, so any comma makes it invalid. The field must be
            // non-empty.
            bool bReturn = true;
            string[] aryParam = strPrms.Split(',');
            if (1 == aryParam.Length)
            {
                // The length is measured after replacing each REPLACE_LF marker with "\r\n", so
                // the limit of 1000 applies to the text with real line breaks.
                if (aryParam[0].Equals("") || (1000 < (aryParam[0]).Replace(REPLACE_LF, "\r\n").Length))
                {
                    bReturn = false;
                }
            }
            else
            {
                bReturn = false;
            }

            return bReturn;
        }

        private bool checkParamTalkAndMotion(string strPrms)
        {
            // Two fields: speech text checked by checkParamTalk, then a motion file that must be
            // in the motion list. Because the split is on commas, the speech part cannot contain a
            // comma.
            bool bReturn = true;
            string[] aryParam = strPrms.Split(',');
            if (2 == aryParam.Length)
            {
                if (false == checkParamTalk(aryParam[0]))
                {
                    bReturn = false;
                }

                if (false == checkParamMotion(aryParam[1]))
                {
                    bReturn = false;
                }

            }
            else
            {
                bReturn = false;
            }

            return bReturn;
        }

        private bool checkParamNeck(string strPrms)
        {
            // Two fields: a direction that must be exactly "u", "d", "r" or "l", then a value
            // passed to checkParamOnlyInt with 1.
            bool bReturn = true;
            string[] aryParam = strPrms.Split(',');
            if (2 == aryParam.Length)
            {
                if (!aryParam[0].ToString().Equals("u") && !aryParam[0].ToString().Equals("d") && !aryParam[0].ToString().Equals("r") && !aryParam[0].ToString().Equals("l"))
                {
                    bReturn = false;
                }

                if (!checkParamOnlyInt(aryParam[1].ToString(), 1))
                {
                    bReturn = false;
                }
            }
            else
            {
                bReturn = false;
            }

            return bReturn;
        }

        private bool checkParamTurn(string strPrms)
        {
            // Two fields: the direction "r" or "l", then an integer angle from -60 to 60. Example:
            // "l,45" passes and "x,45" fails.
            bool bReturn = true;
            int iChk = 0;
            string[] aryParam = strPrms.Split(',');
            if (2 == aryParam.Length)
            {
                if ((!aryParam[0].ToString().Equals("r")) && (!aryParam[0].ToString().Equals("l")) )
                {
                    bReturn = false;
                }

                if (true == Int32.TryParse(aryParam[1].ToString(), NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.CurrentCulture, out iChk))
                {
                    if ( (-60 > iChk) || (60 < iChk) )
                    {
                        bReturn = false;
                    }
                }
                else
                {
                    bReturn = false;
                }
            }
            else
            {
                bReturn = false;
            }

            return bReturn;
        }

        private bool checkParamWalk(string strPrms)
        {
            bool bReturn = true;
            int iSep = 0;
            // The lowest allowed walk value is 3 when m_bOldVersion is set and 5 otherwise, and
            // the highest is 13. Example: "4" passes only in the old mode.
            int iMin = m_bOldVersion ? 3 : 5;
            string[] aryParam = strPrms.Split(',');

            if (1 == aryParam.Length)
            {
                foreach (string param_tmp in aryParam)
                {
                    if (true == Int32.TryParse(param_tmp, NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.CurrentCulture, out iSep))
                    {
                        if ((iSep < iMin) || (13 < iSep))
                        {
                            bReturn = false;
                        }
                    }
                    else
                    {
                        bReturn = false;
                    }
                }
            }
            else
            {
                bReturn = false;
            }

            return bReturn;
        }
        private bool checkParamSitdown(string strPrms)
        {
            // Sitting down and standing up take no parameter: only an empty string is valid.
            bool bReturn = false;
            if (strPrms.Equals(""))
            {
                bReturn = true;
            }

            return bReturn;
        }

        private bool checkParamStandup(string strPrms)
        {
            bool bReturn = false;
            if (strPrms.Equals(""))
            {
                bReturn = true;
            }

            return bReturn;
        }
        #endregion
    }
}
