/*
 * Drives the program-list grid (dgvPrgList), the toolbar and the status timers of the main form.
 * Grid events keep the current row's three cell values in m_dgvEdit*Buf. A cell edit then pushes
 * one before/after entry onto listHitoryML at iHistPosML. Toolbar handlers do nothing while
 * bIsCmdExec is set, and most of them also need a selected row. UpdateReference reacts to the
 * command chosen in a row: it creates or updates that row's entry in m_line_info_list, fills the
 * side panels and selects the matching item in the motion, LED, sound or app grid. Timers poll
 * connection and preview state through CHttpClient, and a lost connection leads to ShowDisconnect
 * on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TinyCommandClient
{
    public partial class frmTinyCommand
    {
        #region 指令適用系のコード

        #region イベント関表

        /// <summary>
        /// Records one undo entry for an edit to the selected row. The "before" state is the
        /// buffered value, which SelectionChanged, RowEnter or the row's edit before captured,
        /// for the edited column only. The "after" state is the row as it stands now.
        /// </summary>
        private void dgvPrgList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // イベント処理を抜ける
            if (m_bFirstActivate == true)
            {
                return;
            }
            // SelectedRows[0] is read throughout the rest of the handler, so nothing is recorded
            // when no row is selected.
            if (dgvPrgList.SelectedRows.Count < 1)
            {
                return;
            }
            if (1 == this.clmCmdStr.Items.Count)
            {
                // グレーアウトしているときは、イベント処理を抜ける
                return;
            }

            // シナリオダウンロード中はイベント処理を抜ける
            if (m_exec_cmd == REQ_MODE_SCE_DATA)
            {
                return;
            }

            // cmd is a struct whose fields are all assigned in the branch below before it is added
            // to the list.
            stHistoryML cmd;
            DataGridViewCell cell;
            // With no current cell, no history entry is made and the buffers are not refreshed,
            // but the title is still updated.
            if (((DataGridView)sender).CurrentCell != null)
            {
                cell = ((DataGridView)sender).CurrentCell;

                // While m_bInHistry is set, no history entry is recorded, but the buffers below
                // are still refreshed from the row.
                if (m_bInHistry == false)
                {
                    // A value edit does not move the row, so the before and after indexes are both
                    // the selected row's index.
                    cmd.ope = eOperation.mod;
                    cmd.iPreIndex = dgvPrgList.SelectedRows[0].Index;
                    cmd.iAftIndex = dgvPrgList.SelectedRows[0].Index;
                    cmd.liPrePrgLine = new List<stPrgLine>();
                    stPrgLine stBfPrgLine;
                    stBfPrgLine = new stPrgLine();
                    // The before-state starts from the row's values as they are now, and only the
                    // edited column is swapped for its buffered value. Example: if column 2 is
                    // changed from "a" to "b", the buffer still holds "a" and the cell holds "b".
                    // The pre-line then has strPrm "a", while strExecNo and strCmd are the same as
                    // in the post-line.
                    stBfPrgLine.strExecNo = (string)dgvPrgList.SelectedRows[0].Cells[0].Value;
                    stBfPrgLine.strCmd = (string)dgvPrgList.SelectedRows[0].Cells[1].Value;
                    stBfPrgLine.strPrm = (string)dgvPrgList.SelectedRows[0].Cells[2].Value;
                    // Column 0 has its own if statement, and columns 1 and 2 share an if/else
                    // chain. Exactly one buffer is used for columns 0–2, and none for any other
                    // column.
                    if (e.ColumnIndex == 0)
                    {
                        stBfPrgLine.strExecNo = m_dgvEditExecNoBuf;
                    }
                    if (e.ColumnIndex == 1)
                    {
                        stBfPrgLine.strCmd = m_dgvEditCmdBuf;
                    }
                    else if (e.ColumnIndex == 2)
                    {
                        stBfPrgLine.strPrm = m_dgvEditPrmBuf;
                    }
                    cmd.liPrePrgLine.Add(stBfPrgLine);
                    cmd.liAftPrgLine = new List<stPrgLine>();
                    stPrgLine stAfPrgLine;
                    stAfPrgLine = new stPrgLine();
                    stAfPrgLine.strExecNo = (string)dgvPrgList.SelectedRows[0].Cells[0].Value;
                    stAfPrgLine.strCmd = (string)dgvPrgList.SelectedRows[0].Cells[1].Value;
                    stAfPrgLine.strPrm = (string)dgvPrgList.SelectedRows[0].Cells[2].Value;
                    cmd.liAftPrgLine.Add(stAfPrgLine);
                    // The entry records whether this row was added by the user (set in
                    // dgvPrgList_UserAddedRow) before this edit.
                    cmd.bAddrow = m_bAddNewRow;
                    // Any redo entries past the current position are discarded before the new
                    // entry is added. Example: with Count 5 and iHistPosML 2, entries 3 and 4 are
                    // removed (5 − 3 = 2 entries), the new entry goes to index 3, and iHistPosML
                    // becomes 3.
                    listHitoryML.RemoveRange(iHistPosML + 1, listHitoryML.Count - (iHistPosML + 1));
                    listHitoryML.Add(cmd);
                    iHistPosML++;
                    // The edited row is painted black in both normal and selected states before
                    // SetDefaultCellStyle runs.
                    dgvPrgList.SelectedRows[0].DefaultCellStyle.ForeColor = Color.Black;
                    dgvPrgList.SelectedRows[0].DefaultCellStyle.SelectionForeColor = Color.Black;
                    SetDefaultCellStyle();
                    // The flag is cleared here, so only the first recorded edit after a user-added
                    // row carries bAddrow true.
                    m_bAddNewRow = false;
                }
                // 変更前の値に戻しておく
                m_dgvEditExecNoBuf = (string)dgvPrgList.SelectedRows[0].Cells[0].Value;
                // The buffers take the row as it stands now: it is the before-value of a next
                // edit in the same row, for which neither SelectionChanged nor RowEnter comes.
                m_dgvEditCmdBuf = (string)dgvPrgList.SelectedRows[0].Cells[1].Value;
                m_dgvEditPrmBuf = (string)dgvPrgList.SelectedRows[0].Cells[2].Value;
            }
            // タイトルバー処理
            UpdateTitle();
        }
        /// <summary>
        /// Records the entered row and column only when the command column is entered with the left
        /// mouse button down and SetExecCmdComboBox returns true.
        /// </summary>
        private void dgvPrgList_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Control.MouseButtons reads the live button state, so entering the cell with the
            // keyboard does not record a position.
            if((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
            {
                DataGridView dgv = (DataGridView)sender;
                if ((dgv.Columns[e.ColumnIndex].Name == "clmCmdStr")) 
		        {
                    if(dgv.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn
                        && SetExecCmdComboBox())
                    {
                        // 今のセルの位置を記録
                        m_nCellEnterRow = e.RowIndex;
        			    m_nCellEnterCol = e.ColumnIndex;
                    }
        		}
            }
        }
        //---------------------------------------
        // [機 能] dgvPrgListの選択行変更時の処理
        // [返却値] なし
        // [引 数] なし
        //---------------------------------------
        private void dgvPrgList_SelectionChanged(object sender, EventArgs e)
        {
            // With no selected row, the buffers keep the values of the row that was selected
            // before.
            if (dgvPrgList.SelectedRows.Count == 0)
            {
                return;
            }
            string strExecNo = (string)dgvPrgList.SelectedRows[0].Cells[0].Value;
            string strCmd = (string)dgvPrgList.SelectedRows[0].Cells[1].Value;
            string strPrm = (string)dgvPrgList.SelectedRows[0].Cells[2].Value;
            // 変更前の値を保存しておく
            m_dgvEditExecNoBuf = strExecNo;
            m_dgvEditCmdBuf = strCmd;
            m_dgvEditPrmBuf = strPrm;
            // The side panel is refreshed from the command text stored in the newly selected row.
            UpdateReference(strCmd);
        }

        private void dgvPrgList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A Ctrl+click normally toggles multi-selection. It is forced back to just the clicked
            // row, which keeps SelectedRows[0] meaningful for the single-row logic elsewhere. A
            // header cell (row index -1) has no row to select.
            if ((ModifierKeys & Keys.Control) == Keys.Control && e.RowIndex >= 0)
            {
                this.dgvPrgList.ClearSelection();
                this.dgvPrgList.Rows[e.RowIndex].Selected = true;
            }
        }
        /// <summary>
        /// The buffers are read through e.RowIndex rather than SelectedRows, so they hold the
        /// entered row's values whatever the selection is at this point.
        /// </summary>
        private void dgvPrgList_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            m_dgvEditExecNoBuf = (string)this.dgvPrgList.Rows[e.RowIndex].Cells[0].Value;
            m_dgvEditCmdBuf = (string)this.dgvPrgList.Rows[e.RowIndex].Cells[1].Value;
            m_dgvEditPrmBuf = (string)this.dgvPrgList.Rows[e.RowIndex].Cells[2].Value;
        }
        private void dgvPrgList_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // This flag is read by the next recorded edit in dgvPrgList_CellValueChanged, which
            // clears it. UpdateReference also checks it before blanking the execution number.
            m_bAddNewRow = true;
        }
        #endregion

        #region ツールボタン・メニュー選択
        private void tsBtnNew_Click(object sender, EventArgs e)
        {
            // Every toolbar and menu handler returns at once while bIsCmdExec is set, which
            // Connect does for the whole connection sequence.
            if (bIsCmdExec) return;
            NewFile(sender, e);
        }

        private void tsBtnOpen_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec) return;
            OpenFile(sender, e);
        }

        private void tsBtnSave_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec) return;
            // An empty strWorkFileName sends the save to SavePlrFile; a work file name that is
            // already set sends it to UpdateFile.
            if (strWorkFileName.Equals(""))
            {
                SavePlrFile(sender, e);
            }
            else
            {
                UpdateFile(sender, e);
            }
        }

        private void tsBtnInsert_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec) return;
            // GetRowCount with DataGridViewElementStates.Selected counts the selected rows. With
            // zero, an information box titled strAplname is shown instead of the action; Copy,
            // Paste, Delete, Up, Down and Setting follow the same pattern.
            if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
            {
                Insert();
            }
            else
            {
                MessageBox.Show("選択されていません。",
                    strAplname,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        private void tsBtnCopy_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec) return;
            if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
            {
                Copy();
            }
            else
            {
                MessageBox.Show("選択されていません。",
                    strAplname,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        private void tsBtnPaste_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec) return;
            if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
            {
                Paste();
            }
            else
            {
                MessageBox.Show("選択されていません。",
                    strAplname,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        private void tsBtnDelete_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec) return;
            if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
            {
                Delete();
            }
            else
            {
                MessageBox.Show("選択されていません。",
                    strAplname,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        private void tsBtnUp_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec) return;
            if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
            {
                Up();
            }
            else
            {
                MessageBox.Show("選択されていません。",
                    strAplname,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        private void tsBtnDown_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec) return;
            if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
            {
                Down();
            }
            else
            {
                MessageBox.Show("選択されていません。",
                    strAplname,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        private void tsBtnUndo_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec) return;
            // Undo and Redo need no selected row; only bIsCmdExec is checked.
            Undo();
        }

        private void tsBtnRedo_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec) return;
            Redo();
        }

        private void tsBtnSetting_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec) return;
            // Ending an open edit first commits any typed value, so its CellValueChanged history
            // entry is recorded before the dialog opens.
            if (this.dgvPrgList.EditingControl != null)
            {
                this.dgvPrgList.EndEdit();
            }
            if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
            {
                // The dialog is created with false, the active manager and the stored IP setting;
                // its result is not used.
                frmSettingDlg dlg = new frmSettingDlg(false, m_clsActiveManager, Properties.Settings.Default.strPalroIP);
                dlg.ShowDialog();
            }
            else
            {
                MessageBox.Show("選択されていません。",
                    strAplname,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        #endregion

        #region コンボボックス系

        private void dgvPrgList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right-click on a row that is not selected moves the current cell to it, so the
            // selection follows the click.
            if (e.Button == MouseButtons.Right)
            {
                // Row index -1 is the column header row, which has no row to select.
                if (e.RowIndex == -1)
                {
                    return;
                }
                // In the greyed-out state, where the command column holds a single item, the
                // selection is left unchanged.
                if (1 == this.clmCmdStr.Items.Count)
                {
                    // グレーアウトしているときは、選択を外さない
                    return;
                }
                if (dgvPrgList.Rows[e.RowIndex].Selected == false)
                {
                    dgvPrgList.CurrentCell = dgvPrgList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                }
            }
        }

        private void dgvPrgList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // For the command column's combo box, the SelectedIndexChanged handler refreshes the
            // side panel as soon as a different list entry is picked.
            if (e.Control is DataGridViewComboBoxEditingControl)
            {
                if(((DataGridView)sender).CurrentCell.OwningColumn.Name == "clmCmdStr")
                {
                    dgvcbCommand = (DataGridViewComboBoxEditingControl)e.Control;
                    // The combo editing control is reused between edits, so the handler is
                    // removed before it is attached again.
                    dgvcbCommand.SelectedIndexChanged -= new EventHandler(dataGridViewComboBox_SelectedIndexChanged);
                    dgvcbCommand.SelectedIndexChanged += new EventHandler(dataGridViewComboBox_SelectedIndexChanged);
                }
            }
            // Clipboard copy is disabled while a text cell is being edited.
            // dataGridViewTextBox_Validated turns it back on after the edit.
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                ((DataGridView)sender).ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                DataGridViewTextBoxEditingControl txtEdit = (DataGridViewTextBoxEditingControl)e.Control;
                // 入力後IMEモードになったときの挙動がおかしくなるので、ここはいったん抜いておく
                txtEdit.Validated -= dataGridViewTextBox_Validated;
                // Detaching before attaching keeps a single Validated handler on the reused text
                // editing control.
                txtEdit.Validated += dataGridViewTextBox_Validated;
            }
        }
        private void dataGridViewComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateReference(sender, e);
        }
        private void dataGridViewTextBox_Validated(object sender, EventArgs e)
        {
            // セルテキスト編集後ImeModeのON/OFFに影響されないために、編集後に戻しておきます
            dgvPrgList.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

            // After editing the number column the line info is refreshed with an empty command.
            // After editing the parameter column the conversation info is refreshed.
            if (dgvPrgList.CurrentCell.OwningColumn.Name == "clmNoStr")
            {
                UpdateLineInfo("");
            }
            else if (dgvPrgList.CurrentCell.OwningColumn.Name == "clmPrmStr")
            {
                UpdateCaiwaInfo();
            }
        }

        //---------------------------------------
        // [機 能] 参考表示を更新
        // [返却値] なし
        // [引 数] なし
        //---------------------------------------
        private void UpdateReference(object sender, EventArgs e)
        {
            // The combo's SelectedIndex is used directly as an arstrCommand index, so the combo
            // items and arstrCommand are taken to be in the same order.
            ComboBox combo = sender as ComboBox;
            UpdateReference(combo.SelectedIndex);
        }
        private void UpdateReference(string strCmd)
        {
            // A linear search for the command text. A null text, or one not found (the loop ends
            // with index equal to Length), becomes -1, which takes the "nothing selected" path in
            // UpdateReference(int).
            int index = -1;
            if (strCmd != null)
            {
                for (index = 0; index < arstrCommand.Length; index++)
                {
                    if (strCmd == arstrCommand[index])
                    {
                        break;
                    }
                }
                if (index >= arstrCommand.Length)
                {
                    index = -1;
                }
            }
            UpdateReference(index);
        }
        private void UpdateReference(int index)
        {
            // An index at or past the end of arstrCommand does nothing at all. Index -1 clears the
            // reference text and then takes the "nothing selected" branch at the end.
            if (index < arstrCommand.Count())
            {
                rtbReference.Clear();
                if (index != -1)
                {
                    // The target row is the first selected row or, with no selection, the current
                    // cell's row.
                    int nRow = 0;
                    if (0 < dgvPrgList.SelectedRows.Count)
                    {
                        nRow = dgvPrgList.SelectedRows[0].Index;
                    }
                    else
                    {
                        nRow = dgvPrgList.CurrentCell.RowIndex;
                    }
                    string strCmd = arstrCommand[index];
                    // An empty command string is the "no command" entry.
                    if (strCmd != "")
                    {
                        string strNo = (string)dgvPrgList.Rows[nRow].Cells[0].Value;
                        // A row with an empty execution number has no line info yet. IsSetCommand
                        // decides whether one may be created here. If CreateLineInfo goes over the
                        // limit reported by IsLimitCommand, the new info is deleted again. Both
                        // refusal paths show a message, reset the command column's ValueMember and
                        // return before any panel is shown.
                        if (strNo == null || strNo == "")
                        {
                            if (IsSetCommand())
                            {
                                CreateLineInfo(strCmd);
                                // 新規登録したときに登録できたかどうか判定する。
                                if(IsLimitCommand() == false)
                                {
                                    // できなかったときには、前に処理した情報を削除
                                    DeleteLineInfo(nRow);
                                    MessageBox.Show("これ以上「動き」を設定することはできません。",
                                        strAplname,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                                    ((DataGridViewComboBoxColumn)dgvPrgList.Columns[1]).ValueMember = "";
                                    return;
                                }

                            }
                            else
                            {
                                // ミスった時の処理
                                MessageBox.Show("行番号が連続しているため、ここに「動き」を設定することはできません。",
                                    strAplname,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                                ((DataGridViewComboBoxColumn)dgvPrgList.Columns[1]).ValueMember = "";
                                return;
                            }
                        }
                        else
                        {
                            // A row that already has an execution number keeps it and has its line
                            // info updated with the new command.
                            UpdateLineInfo(strCmd);
                        }
                    }
                    else
                    {// NOCOMMANDを選択した場合
                        if ("" == strCmd)
                        {
                            // The execution number is blanked only for rows that were not just
                            // added by the user.
                            if (m_bAddNewRow == false)
                            {
                                dgvPrgList.Rows[nRow].Cells[0].Value
                                    = String.Empty;
                            }
                            UpdateLineInfo("");
                            this.txtQuestion.Text = String.Empty;
                            this.txtYes.Text = String.Empty;
                            this.txtNo.Text = String.Empty;
                            this.txtYesJump.Text = String.Empty;
                            this.txtNoJump.Text = String.Empty;
                            this.txtTalk.Text = String.Empty;
                            this.txtGoto.Text = String.Empty;
                            this.txtListen.Text = String.Empty;
                        }
                    }
                    // The panel for the chosen command is shown before its controls are filled
                    // below.
                    VisibleCmdPanel(strCmd);
                    // m_line_info_list is keyed by grid row index, so each branch below looks up
                    // the target row directly.
                    if (m_line_info_list.ContainsKey(nRow)==true)
                    {
                        string strParam = m_line_info_list[nRow].strParam;
                        // The neck-speed parameter is expected as four comma-separated parts, the
                        // fourth being the speed. Example: "0,0,0,5" gives speed 5. An empty
                        // parameter, or any other number of parts, gives 0.
                        if (EXEC_CMD_NAME_NECKSP == strCmd)
                        {
                            int iSpeed = 0;
                            if (strParam != null && (string.Empty != strParam))
                            {
                                // 0,0,0,(ここがスピード)
                                string[] arg = strParam.Split(',');
                                if (arg.Length == 4)
                                {
                                    iSpeed = int.Parse(arg[3]);
                                }
                            }
                            InitMoveNeck(iSpeed);
                        }
                        // With an empty parameter, the picker grids lose their selection and
                        // scroll to the top. SetDispParam is then called with true and the row
                        // index, and strParam is read again afterwards so later steps see whatever
                        // that call stored for the row.
                        if (strParam == null || (string.Empty == strParam))
                        {
                            grdMotion.ClearSelection();
                            grdLed.ClearSelection();
                            grdSound.ClearSelection();
                            if (0 < grdMotion.RowCount)
                            {
                                this.grdMotion.FirstDisplayedScrollingRowIndex = 0;
                            }
                            if (0 < grdLed.RowCount)
                            {
                                this.grdLed.FirstDisplayedScrollingRowIndex = 0;
                            }
                            if (0 < grdSound.RowCount)
                            {
                                this.grdSound.FirstDisplayedScrollingRowIndex = 0;
                            }
                            if (0 < grdExecApp.RowCount)
                            {
                                this.grdExecApp.FirstDisplayedScrollingRowIndex = 0;
                            }
                            SetDispParam(strCmd, strParam, true, nRow);
                            strParam = m_line_info_list[nRow].strParam;
                        }
                        else
                        {
                            SetDispParam(strCmd, strParam, false, -1);
                        }

                        // For every command except the question, column 2 is rewritten with the
                        // display text that GetDispParam builds from the stored parameter.
                        if (strCmd != EXEC_CMD_NAME_QUESTION) /* 問いかけじゃなかったとき */
                        {
                            // コンボボックス以外のカラムは、Valueで値格納が行われないようにしている
                            // PALROコマンドとして格納しているセルは Cell.Valueで管理
                            string strParamDisp = String.Empty;
                            GetDispParam(false, strCmd, strParam, ref strParamDisp);
                            dgvPrgList.Rows[nRow].Cells[2].Value = strParamDisp;
                        }
                    }
                    if (strCmd == EXEC_CMD_NAME_QUESTION)
                    {
                        // For a question row, strQuestionJump holds "yes,no" jump targets.
                        // Example: "3,7" puts 3 in txtYesJump and 7 in txtNoJump; any other part
                        // count leaves both boxes as they were.
                        if (m_caiwa_info_list.ContainsKey(nRow)==true)
                        {
                            stCaiwaInfo info
                                 = m_caiwa_info_list[nRow];
                            txtQuestion.Text = info.strQuestion;
                            this.txtYes.Text = info.strYes;
                            txtNo.Text = info.strNo;
                            string[] strValue = info.strQuestionJump.Split(',');
                            if (2 == strValue.Length)
                            {
                                txtYesJump.Text = strValue[0];
                                txtNoJump.Text = strValue[1];
                            }
                        }
                        else
                        {
                            // When the row has no conversation info, the question boxes are
                            // blanked and a new empty info is created without redrawing the
                            // screen.
                            this.txtQuestion.Text = String.Empty;
                            this.txtYes.Text = String.Empty;
                            this.txtNo.Text = String.Empty;
                            this.txtYesJump.Text = String.Empty;
                            this.txtNoJump.Text = String.Empty;
                            // 問いかけ情報が消えてたときは再生成
                            // 問い掛けに戻っているとき
                            // 会話情報を作成
                            // ただし、画面更新しない
                            CreateCaiwaInfo("", false);
                        }
                    }
                    else if (strCmd == EXEC_CMD_NAME_MOTION)
                    {
                        // The motion grid row whose DataFile equals the stored parameter is
                        // selected and scrolled to. If none matches, the grid is left with no
                        // selection.
                        this.grdMotion.ClearSelection();
                        int nScrolIndex = -1;
                        if (m_line_info_list.ContainsKey(nRow))
                        {
                            stLineInfo info = m_line_info_list[nRow];
                            for (int i = 0; i < grdMotion.Rows.Count; i++)
                            {
                                CDataGridViewRow row = (CDataGridViewRow)grdMotion.Rows[i];
                                if (info.strParam == row.DataFile)
                                {
                                    nScrolIndex = row.Index;
                                    break;
                                }
                            }
                        }
                        if (0 < grdMotion.Rows.Count && -1 < nScrolIndex)
                        {
                            this.grdMotion.Rows[nScrolIndex].Selected = true;
                            this.grdMotion.FirstDisplayedScrollingRowIndex = nScrolIndex;
                        }
                    } 
                    else if (strCmd == EXEC_CMD_NAME_TALK_MOTION)
                    {
                        this.grdMotion.ClearSelection();
                        int nScrolIndex = -1;
                        if (m_line_info_list.ContainsKey(nRow))
                        {
                            // The talk-with-motion parameter is "text,file", and the motion is
                            // matched on the second part. Text containing a comma splits into more
                            // than two parts, so no motion is selected.
                            string[] arg = m_line_info_list[nRow].strParam.Split(new char[] { ',' });
                            if (2 == arg.Length)
                            {
                                txtTalk.Text = arg[0];
                                for (int i = 0; i < grdMotion.Rows.Count; i++)
                                {
                                    CDataGridViewRow dgvRow = (CDataGridViewRow)(grdMotion.Rows[i]);
                                    if (arg[1] == dgvRow.DataFile)
                                    {
                                        nScrolIndex = dgvRow.Index;
                                        break;
                                    }
                                }
                            }
                        }
                        if (0 < grdMotion.Rows.Count && -1 < nScrolIndex)
                        {
                            this.grdMotion.Rows[nScrolIndex].Selected = true;
                            this.grdMotion.FirstDisplayedScrollingRowIndex = nScrolIndex;
                        }
                    }
                    else if (strCmd == EXEC_CMD_NAME_STARTLED
                        || strCmd == EXEC_CMD_NAME_STARTLED_OLD)
                    {
                        // The current and the older LED command names are both matched by file
                        // against the LED grid.
                        this.grdLed.ClearSelection();
                        int nScrolIndex = -1;
                        if (m_line_info_list.ContainsKey(nRow))
                        {
                            stLineInfo info = m_line_info_list[nRow];
                            for (int i = 0; i < grdLed.Rows.Count; i++)
                            {
                                CDataGridViewRow row = (CDataGridViewRow)grdLed.Rows[i];
                                if (info.strParam == row.DataFile)
                                {
                                    nScrolIndex = row.Index;
                                    break;
                                }
                            }
                        }
                        if (0 < grdLed.Rows.Count && -1 < nScrolIndex)
                        {
                            this.grdLed.Rows[nScrolIndex].Selected = true;
                            this.grdLed.FirstDisplayedScrollingRowIndex = nScrolIndex;
                        }
                    }
                    else if (strCmd == EXEC_CMD_NAME_SOUND)
                    {
                        // The sound grid row is matched on DataFile against the stored parameter,
                        // in the same way as the motion grid.
                        this.grdSound.ClearSelection();
                        int nScrolIndex = -1;
                        if (m_line_info_list.ContainsKey(nRow))
                        {
                            stLineInfo info = m_line_info_list[nRow];
                            for (int i = 0; i < grdSound.Rows.Count; i++)
                            {
                                CDataGridViewRow row = (CDataGridViewRow)grdSound.Rows[i];
                                if (info.strParam == row.DataFile)
                                {
                                        nScrolIndex = row.Index;
                                    break;
                                }
                            }
                        }
                        if (0 < grdSound.Rows.Count && -1 < nScrolIndex)
                        {
                            this.grdSound.Rows[nScrolIndex].Selected = true;
                            this.grdSound.FirstDisplayedScrollingRowIndex = nScrolIndex;
                        }
                    }
                    else if (strCmd == EXEC_CMD_NAME_PHOTO)
                    {
                        // Only the picture box stored under the target row's key is made visible;
                        // every other one is hidden.
                        foreach (KeyValuePair<int, PictureBox> kvp in m_image_info_list)
                        {
                            PictureBox v = kvp.Value;
                            if (nRow == kvp.Key)
                            {
                                v.Visible = true;
                            }
                            else
                            {
                                v.Visible = false;
                            }
                        }
                    }
                    else if (strCmd == EXEC_CMD_NAME_EXEC_APP)
                    {
                        this.grdExecApp.ClearSelection();
                        int nScrolIndex = -1;
                        if (m_line_info_list.ContainsKey(nRow))
                        {
                            // For the app command, the first of two comma parts is compared with
                            // each grid row's DataId in string form.
                            string[] arg = m_line_info_list[nRow].strParam.Split(new char[] { ',' });
                            if (2 == arg.Length)
                            {
                                for (int i = 0; i < grdExecApp.Rows.Count; i++)
                                {
                                    CDataGridViewRow row = (CDataGridViewRow)grdExecApp.Rows[i];
                                    if (arg[0] == row.DataId.ToString())
                                    {
                                        nScrolIndex = row.Index;
                                        break;
                                    }
                                }
                            }
                        }
                        if (0 < grdExecApp.Rows.Count && -1 < nScrolIndex)
                        {
                            this.grdExecApp.Rows[nScrolIndex].Selected = true;
                            this.grdExecApp.FirstDisplayedScrollingRowIndex = nScrolIndex;
                            // これをしないと、満遍なくグリッドが表示されない
                            this.grdExecApp.FirstDisplayedScrollingRowIndex = 0;
                            this.grdExecApp.FirstDisplayedScrollingRowIndex = nScrolIndex;
                        }
                    }
                    // Any row that is not a question loses its conversation info, so switching a
                    // row away from the question command drops that data.
                    if (strCmd != EXEC_CMD_NAME_QUESTION)
                    {
                        // 選択中行の情報をクリア
                        DeleteCaiwaInfo(nRow, true);
                    }
                    // 会話するパレットだったとき
                    if (strCmd == EXEC_CMD_NAME_TALK)
                    {
                        if (m_line_info_list.ContainsKey(nRow))
                        {
                            // The stored talk text keeps line breaks as REPLACE_LF, which is
                            // turned back into CRLF for the text box.
                            this.txtTalk.Text
                                = m_line_info_list[nRow].strParam.Replace(REPLACE_LF, "\r\n");
                        }
                        else
                        {
                            this.txtTalk.Text = String.Empty;
                        }
                    }
                    else if (strCmd == EXEC_CMD_NAME_TALK_MOTION)
                    {
                        if (m_line_info_list.ContainsKey(nRow))
                        {
                            string[] arg = m_line_info_list[nRow].strParam.Split(new char[] { ',' });
                            if (2 == arg.Length)
                            {
                                this.txtTalk.Text = arg[0].Replace(REPLACE_LF, "\r\n");
                            }
                            else
                            {
                                this.txtTalk.Text = String.Empty;
                            }
                        }
                        else
                        {
                            this.txtTalk.Text = String.Empty;
                        }
                    }
                    // 聞くパレットだったとき
                    else if (strCmd == EXEC_CMD_NAME_LISTEN)
                    {
                        if (m_line_info_list.ContainsKey(nRow))
                        {
                            // For the listen command, only the first of the two comma-separated
                            // parts is shown. Any other part count shows an empty box.
                            string[] arg = m_line_info_list[nRow].strParam.Split(new char[] { ',' });
                            if (2 == arg.Length)
                            {
                                this.txtListen.Text = arg[0];
                            }
                            else
                            {
                                this.txtListen.Text = String.Empty;
                            }
                        }
                        else
                        {
                            this.txtListen.Text = String.Empty;
                        }
                    }
                    // どこかからとんでくるパレットだったとき
                    else if (strCmd == EXEC_CMD_NAME_GOTO)
                    {
                        if (m_line_info_list.ContainsKey(nRow))
                        {
                            // The jump parameter is shown as stored, with no splitting.
                            this.txtGoto.Text = m_line_info_list[nRow].strParam;
                        }
                        else
                        {
                            this.txtGoto.Text = String.Empty;
                        }
                    }
                }
                else
                {
                    // 未選択のとき
                    UpdateLineInfo("");
                    // With no command, the line info is updated with an empty command, the panel
                    // is set for an empty command, and every text box is blanked.
                    VisibleCmdPanel("");

                    // 問いかけ
                    this.txtQuestion.Text = String.Empty;
                    this.txtYes.Text = String.Empty;
                    this.txtNo.Text = String.Empty;
                    this.txtYesJump.Text = String.Empty;
                    this.txtNoJump.Text = String.Empty;

                    this.txtTalk.Text = String.Empty;
                    this.txtGoto.Text = String.Empty;
                    this.txtListen.Text = String.Empty;
                }
            }
        }
        private void ShowExecCmdParam(int nRow)
        {
        }
        private void dgvPrgList_KeyUp(object sender, KeyEventArgs e)
        {
        }
        #endregion

        #endregion

        #region ワーカースレッド系
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {

        }
        #endregion

        #region 接続確認系
        //--------------------------------------------------
        // [    機能   ] 接続ステータス表示を更新
        // [    引数   ] イベント
        // [    戻り値 ] なし
        //--------------------------------------------------
        private void tmConCheck_Tick(object sender, EventArgs e)
        {
            if (m_bConnect == true)
            {
                // The connected image is set only when the disconnected bitmap is the one shown,
                // compared by reference. The disconnected image is set on every tick where
                // m_bConnect is false.
                if (m_bmpDisconn == (Bitmap)picConState.Image)
                {
                    picConState.Image = m_bmpConnect;
                }
            }
            else
            {
                picConState.Image = m_bmpDisconn;
            }
        }
        //--------------------------------------------------
        // [    機能   ] 接続確認ボタンのタイマーイベント
        // [    引数   ] イベント
        // [    戻り値 ] なし
        //--------------------------------------------------
        private void tmHealthCheck_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Runs on each health-check timer tick and is skipped entirely while Connect is
            // setting up the connection.
            if (m_bInConnect == true)
            {
                return;
            }
            bool bSts = CHttpClient.ConnectCheckForStatus();
            // In preview mode m_bConnect is held true, and failed checks are counted, with the
            // count reset by any success. The link is treated as lost only at 10 failures while
            // m_bIsWalkFlg is set, or 3 otherwise. Example: three failures in a row outside walk
            // mode stop the timer and set m_bConnect false.
            if (m_bPreviewFlg == true)
            {
                m_bConnect = true;
                if (bSts == false)
                {
                    m_nPreviewDisconnectCnt++;
                    // プレビュー、説明のときは失敗回数がおおい方がおすすめ
                    // 説明のときは、モーションを再生することも多いので、もっと多くする必要あり。
                    if (m_bIsWalkFlg == true)  // モーションプレビューモードのときは、カウントを多く
                    {
                        if (10 <= m_nPreviewDisconnectCnt)
                        {
                            if (m_tmHealthCheck.Enabled == true)
                            {
                                m_tmHealthCheck.Stop();
                            }
                            m_bConnect = false;
                        }
                    }
                    else if (3 <= m_nPreviewDisconnectCnt)
                    {
                        if (m_tmHealthCheck.Enabled == true)
                        {
                            m_tmHealthCheck.Stop();
                        }
                        m_bConnect = false;
                    }
                }
                else
                {
                    m_nPreviewDisconnectCnt = 0;
                }
            }
            else
            {
                // Outside preview, a single failed check stops the timer and clears m_bConnect.
                // The disconnect dialog follows only when the recorded state is CONNECT.
                if (bSts == false && m_tmHealthCheck.Enabled == true)
                {
                    m_tmHealthCheck.Stop();
                }

                m_bConnect = bSts;

                // 切断確認では、切断ダイヤログを表示
                if (m_bConnect == false && m_connect_info == CONNECT_INFO.CONNECT )
                {
                    ShowDisconnect();
                }
            }
        }
        delegate void ShowDisconnectDelegate();
        /// <summary>
        /// Calls from other threads are passed to the UI thread with Invoke and re-enter this
        /// method there.
        /// </summary>
        public void ShowDisconnect()
        {
            try
            {
                /** 
                 *  別スレッドからフォームのコントロールにアクセスしようとした場合
                 *  例外が発生することがあります。
                 *  
                 *  そこで、InvokeRequiredプロパティを使って、呼び出し元のスレッドが
                 *  作成したスレッドかどうか調べます。
                 */
                if (this.InvokeRequired)
                {
                    this.Invoke(new ShowDisconnectDelegate(ShowDisconnect));
                }
                else
                {
                    /** 
                     *  このメソッドを作成スレッドから呼び出した場合の処理
                     */
                    if (m_dlgDisconnectMsgBox != null)
                    {
                        return;
                    }
                    // The state is set to DISCONNECT before the dialog opens, so health-check
                    // ticks that fail during the dialog do not call this method again.
                    m_connect_info = CONNECT_INFO.DISCONNECT;

                    DialogResult dlg = DialogResult.None;
                    // The using block disposes the dialog once ShowDialog returns; the finally
                    // block then clears the field.
                    using (m_dlgDisconnectMsgBox = new dlgDisconnectMsgBox(strAplname))
                    {
                        m_dlgDisconnectMsgBox.Owner = this;
                        m_dlgDisconnectMsgBox.StartPosition = FormStartPosition.CenterScreen;
                        dlg = m_dlgDisconnectMsgBox.ShowDialog();
                    }
                    // Each open transfer or editor window is closed with ForcedClose set, disposed
                    // and its field cleared.
                    if (m_frmDownloadMotion != null)
                    {
                        // 強制クローズフラグをオン
                        m_frmDownloadMotion.ForcedClose = true;
                        m_frmDownloadMotion.Close();
                        m_frmDownloadMotion.Dispose();
                        m_frmDownloadMotion = null;
                    }
                    if (m_frmCreateMotion != null)
                    {
                        // 強制クローズフラグをオン
                        m_frmCreateMotion.ForcedClose = true;
                        m_frmCreateMotion.Close();
                        m_frmCreateMotion.Dispose();
                        m_frmCreateMotion = null;
                    }
                    if (m_frmUploadTodo != null)
                    {
                        // 強制クローズフラグをオン
                        m_frmUploadTodo.ForcedClose = true;
                        m_frmUploadTodo.Close();
                        m_frmUploadTodo.Dispose();
                        m_frmUploadTodo = null;
                    }
                    // 閉じたデータを開くのでクローズ
                    if (m_frmDownloadTodo != null)
                    {
                        m_frmDownloadTodo.ForcedClose = true;
                        m_frmDownloadTodo.Close();
                        m_frmDownloadTodo.Dispose();
                        m_frmDownloadTodo = null;
                    }

                    // DoEvents lets the pending close and dispose messages run before
                    // reconnecting.
                    Application.DoEvents();
                    // Every dialog result except No leads to Connect(false).
                    if (dlg != DialogResult.No)
                    {
                        Connect(false);
                    }
                }
            }
            catch (Exception ee)
            {
                m_connect_info = CONNECT_INFO.DISCONNECT;
                string msg = ee.Message;
            }
            finally
            {
                // 切断確認メッセージ
                m_dlgDisconnectMsgBox = null;
            }
        }
        #endregion

        #region 実行コマンド確認系
        //--------------------------------------------------
        // [    機能   ] 実行コマンド確認ボタンのタイマーイベント
        // [    引数   ] イベント
        // [    戻り値 ] なし
        //--------------------------------------------------
        private void tmExec_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer is stopped while the request and grid update run, and restarted only if
            // preview is still on. This keeps ticks from overlapping and stops polling once
            // preview ends.
            m_tmExec.Stop();
            if (m_bPreviewFlg == true)
            {
                CHttpClient.CheckForPreviewStatus("ReqMode_SceLine");
                SelectPrgList();
                if (m_bPreviewFlg == true)
                    m_tmExec.Start();
            }
        }
        private void tmPhoto_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Uses the same stop, work, conditional restart pattern as tmExec_Elapsed, for the
            // image request and DrawImageData.
            m_tmPhoto.Stop();
            if (m_bPreviewFlg == true)
            {
                CHttpClient.CheckForPreviewStatus("ReqMode_Image");
                DrawImageData();
                if (m_bPreviewFlg == true)
                {
                    m_tmPhoto.Start();
                }
            }
        }
        #endregion

        #region ヘルプ確認系
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Process.Start hands the address to the shell, which opens the help document in the
            // default handler.
            System.Diagnostics.Process.Start("http://www.robot-garden.example/guide/CommanderGuide.pdf");
        }
        #endregion

        private void dgvPrgList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
        }
    }

}
