/*
 * Keeps each program line's stored parameter string in step with the parameter controls shown for
 * its command. When a combo box, radio button or text box changes, its handler builds a
 * comma-separated parameter string and calls DispParam. DispParam finds the line's command and
 * passes the string through SetDispParam to a per-command SetDispParamX method. That method maps
 * each field to a control index, sets the controls, and writes a normalized string back into
 * m_line_info_list. DispParam then renders that string into the program grid. The file also
 * handles key filtering, the settings dialog, the sound list refresh and a preview timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Watermark;
using System.Text.RegularExpressions;
using System.Net.Sockets;


namespace TinyCommandClient
{
    public partial class frmTinyCommand : Form
    {
        /// <summary>
        /// Applies strPrms to the program line that is selected, or else to the line holding the
        /// current cell, and refreshes that line's parameter column. Each control handler in this
        /// file ends by calling this method. If no row is selected and there is no current cell,
        /// nothing is changed. Nothing is changed either when m_line_info_list has no entry for the
        /// row index.
        /// </summary>
        private void DispParam(string strPrms)
        {
            // 行番号
            int iLines = 0;

            if (0 < dgvPrgList.SelectedRows.Count)
            {
                // With several rows selected, only the first entry of SelectedRows is used.
                iLines = dgvPrgList.SelectedRows[0].Index;
            }
            else if (null != dgvPrgList.CurrentCell)
            {
                iLines = dgvPrgList.CurrentCell.RowIndex;
            }
            else
            {
                return;
            }

            if (m_line_info_list.ContainsKey(iLines))
            {
                stLineInfo info = m_line_info_list[iLines];
                string strCmd   = info.strCmd;
                // Passing true makes SetDispParam resolve the same row again and store a
                // normalized strParam in m_line_info_list, not just set the controls.
                SetDispParam(strCmd, strPrms, true);
                // The entry is read again because SetDispParam has just stored a new value. The
                // copy taken before that call still holds the old strParam.
                info = m_line_info_list[iLines];
                string strParam = string.Empty;
                // Formats the freshly stored parameter into display text. The text goes into the
                // grid's third column (index 2), which holds the parameter text for each line.
                GetDispParam(false, strCmd, info.strParam, ref strParam);
                dgvPrgList.Rows[iLines].Cells[2].Value = strParam;
            }
        }

        /// <summary>
        /// Dispatches strPrms to the setter for strCmd. When bSetPrm is false, iLines stays -1, so
        /// the setters only position the controls and store nothing. When it is true, the target
        /// row is nTargetRow if one is given, else the first selected row, else the current cell's
        /// row. An empty command and the end, stand-up, sit-down, stop-LED, photo, record and
        /// playback commands take no parameters and return at once. Both the current and old
        /// start-LED names share one setter. A command name that matches no branch falls through
        /// and does nothing.
        /// </summary>
        private void SetDispParam(string strCmd, string strPrms, bool bSetPrm = false, int nTargetRow = -1)
        {
            // 行番号
            int iLines = -1;
            if (bSetPrm)
            {
                if (-1 != nTargetRow)
                {
                    iLines = nTargetRow;
                }
                else if (0 < dgvPrgList.SelectedRows.Count)
                {
                    iLines = dgvPrgList.SelectedRows[0].Index;
                }
                else
                {
                    // Last fallback, reached only when no explicit row was given and no row is
                    // selected.
                    iLines = dgvPrgList.CurrentCell.RowIndex;
                }
            }

            // コマンドによる分岐
            if (("" == strCmd)
            ||  (EXEC_CMD_NAME_END == strCmd)
            ||  (EXEC_CMD_NAME_STANDUP == strCmd)
            ||  (EXEC_CMD_NAME_SITDOWN == strCmd)
            ) return;
            else if (EXEC_CMD_NAME_WALK == strCmd)
                SetDispParamWalk(strPrms, iLines);
            else if (EXEC_CMD_NAME_TURN == strCmd)
                SetDispParamTurn(strPrms, iLines);
            else if (EXEC_CMD_NAME_NECKSP == strCmd)
                SetDispParamNeckSp(strPrms, iLines);
            else if (EXEC_CMD_NAME_PAUSE == strCmd)
                SetDispParamPause(strPrms, iLines);
            else if (EXEC_CMD_NAME_VOLUME == strCmd)
                SetDispParamVolume(strPrms, iLines);
            else if (EXEC_CMD_NAME_MOTION == strCmd)
                SetDispParamMotion(strPrms, iLines);
            else if (EXEC_CMD_NAME_TALK == strCmd)
                SetDispParamTalk(strPrms, iLines);
            else if (EXEC_CMD_NAME_TALK_MOTION == strCmd)
                SetDispParamTalkAndMotion(strPrms, iLines);
            else if (EXEC_CMD_NAME_QUESTION == strCmd)
                SetDispParamQuestion(strPrms, iLines);
            else if ((EXEC_CMD_NAME_STARTLED == strCmd) || (EXEC_CMD_NAME_STARTLED_OLD == strCmd))
                SetDispParamStartLed(strPrms, iLines);
            else if ((EXEC_CMD_NAME_STOPLED == strCmd) || (EXEC_CMD_NAME_STOPLED_OLD == strCmd)
                 ||  (EXEC_CMD_NAME_PHOTO == strCmd)
                 ||  (EXEC_CMD_NAME_RECORD == strCmd)
                 ||  (EXEC_CMD_NAME_PLAYBACK == strCmd))
                return;
            else if (EXEC_CMD_NAME_LISTEN == strCmd)
                SetDispParamListenWait(strPrms, iLines);
            else if (EXEC_CMD_NAME_SOUND == strCmd)
                SetDispParamSound(strPrms, iLines);
            else if (EXEC_CMD_NAME_GOTO == strCmd)
                SetDispParamGoto(strPrms, iLines);
            else if (EXEC_CMD_NAME_EXEC_APP == strCmd)
                SetDispParamExecApp(strPrms, iLines);
        }


        #region Walk

        /// <summary>
        /// Walk takes a single field. Any string containing a comma leaves index 0. The stored
        /// value is rebuilt from the chosen index, so whatever the lookup maps the index back to
        /// replaces the input text. Assigning cmbWalk.SelectedIndex can raise
        /// cmbWalk_SelectedIndexChanged when the index actually changes, which calls DispParam
        /// again.
        /// </summary>
        private void SetDispParamWalk(string strPrms, int nRow = -1)
        {
            int nIndexWalk = 0;
            string[] items = strPrms.Split(',');
            if (items.Length == 1)
            {
                // The lookup depends on m_bOldVersion, because the old and new versions use
                // different walk lists.
                nIndexWalk = m_combobox_list.SelectIndexWalk(items[0], m_bOldVersion);
            }
            cmbWalk.SelectedIndex = nIndexWalk;

            if (-1 < nRow)
            {
                stLineInfo info = m_line_info_list[nRow];
                info.strParam = m_combobox_list.SelectValueWalk(nIndexWalk, m_bOldVersion);
                m_line_info_list[nRow] = info;
            }
        }

        /// <summary>
        /// A negative SelectedIndex means the combo box has no selection, so nothing is sent.
        /// </summary>
        private void cmbWalk_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 <= cmbWalk.SelectedIndex)
            {
                string buffer = string.Empty;
                buffer = m_combobox_list.SelectValueWalk(cmbWalk.SelectedIndex, m_bOldVersion);
                DispParam(buffer);
            }
        }

        #endregion


        #region Turn

        /// <summary>
        /// Turn parameters are "direction,degree". The direction index picks the radio button: 0
        /// checks optRight and any other value checks optLeft. The combo boxes are only positioned
        /// in the old version. The stored value is rebuilt from both indexes as "direction,degree".
        /// </summary>
        private void SetDispParamTurn(string strPrms, int nRow = -1)
        {
            int nRightLeft = 0;
            int nDegree = 0;

            // 新版ならデフォルト値を設定
            if (!m_bOldVersion)
            {
                // Only the new version starts with 45 instead of 0. The value is used as-is as the
                // degree index whenever the input does not have exactly two fields.
                nDegree = 45;
            }

            string strRightLeftRet  = string.Empty;
            string strDegreeRet     = string.Empty;

            string[] items = strPrms.Split(',');
            if (items.Length == 2)
            {
                // The sign is dropped so the degree lookup goes by magnitude; direction comes only
                // from the first field. An empty or non-integer second field counts as 0.
                int nDegreeParam;
                int.TryParse(items[1], out nDegreeParam);
                // Example: "x,-90" parses to -90, and the degree lookup then receives "90".
                strDegreeRet = Math.Abs(nDegreeParam).ToString();
                nRightLeft  = m_combobox_list.SelectIndexTurn(items[0]);
                nDegree     = m_combobox_list.SelectIndexTurnDegree(strDegreeRet);
            }

            // 新旧版でコンボボックスの配列違い対応のため
            if (m_bOldVersion)
            {
                // The two versions lay out their combo boxes differently, so the indexes found
                // here only fit the old layout.
                cmbTurn.SelectedIndex = nRightLeft;
                cmbTurnDegree.SelectedIndex = nDegree;
            }

            // Setting Checked can raise the radio button's CheckedChanged handler, which calls
            // setTurnParam and therefore DispParam.
            if (nRightLeft == 0)
            {
                optRight.Checked = true;
            }
            else
            {
                optLeft.Checked = true;
            }

            if (-1 < nRow)
            {
                strRightLeftRet = m_combobox_list.SelectValueTurn(nRightLeft);
                strDegreeRet = m_combobox_list.SelectValueTurnDegree(nDegree);

                stLineInfo info = m_line_info_list[nRow];
                info.strParam  = strRightLeftRet;
                info.strParam += ",";
                info.strParam += strDegreeRet;
                m_line_info_list[nRow] = info;
            }
        }

        /// <summary>
        /// Builds "direction,degree" from both combo boxes. If no degree is selected, the string
        /// ends with a bare comma.
        /// </summary>
        private void cmbTurn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 <= cmbTurn.SelectedIndex)
            {
                string buffer = string.Empty;
                buffer = m_combobox_list.SelectValueTurn(cmbTurn.SelectedIndex);
                buffer += ",";
                if (0 <= cmbTurnDegree.SelectedIndex)
                {
                    buffer += m_combobox_list.SelectValueTurnDegree(cmbTurnDegree.SelectedIndex);
                }
                DispParam(buffer);
            }
        }

        /// <summary>
        /// Mirrors cmbTurn_SelectedIndexChanged. Here a missing direction selection leaves the
        /// first field empty.
        /// </summary>
        private void cmbTurnDegree_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 <= cmbTurnDegree.SelectedIndex)
            {
                string buffer = string.Empty;
                if (0 <= cmbTurn.SelectedIndex)
                {
                    buffer = m_combobox_list.SelectValueTurn(cmbTurn.SelectedIndex);
                }
                buffer += ",";
                buffer += m_combobox_list.SelectValueTurnDegree(cmbTurnDegree.SelectedIndex);
                DispParam(buffer);
            }
        }

        /// <summary>
        /// Only the button that becomes checked reports. The one that is unchecked at the same
        /// moment is ignored, so each switch produces a single update.
        /// </summary>
        private void optRight_CheckedChanged(object sender, EventArgs e)
        {
            if (optRight.Checked)
            {
                setTurnParam(0);
            }
        }

        private void optLeft_CheckedChanged(object sender, EventArgs e)
        {
            if (optLeft.Checked)
            {
                setTurnParam(1);
            }
        }

        /// <summary>
        /// index is 0 for right and 1 for left. In the old version the argument is ignored: the
        /// direction comes from cmbTurn and the degree from cmbTurnDegree. In the new version the
        /// direction comes from index, and the fixed degree index 45 is used.
        /// </summary>
        private void setTurnParam(int index)
        {
            string buffer = string.Empty;
            if (m_bOldVersion)
            {
                if (0 <= cmbTurn.SelectedIndex)
                {
                    buffer = m_combobox_list.SelectValueTurn(cmbTurn.SelectedIndex);
                }
                buffer += ",";
                // Unlike the combo handlers, this passes cmbTurnDegree.SelectedIndex through
                // without first checking that it is non-negative.
                buffer += m_combobox_list.SelectValueTurnDegree(cmbTurnDegree.SelectedIndex);
            }
            else
            {
                buffer = m_combobox_list.SelectValueTurn(index);
                buffer += ",";
                buffer += m_combobox_list.SelectValueTurnDegree(45);
            }

            DispParam(buffer);
        }

        #endregion


        #region NeckSp

        /// <summary>
        /// Each of the four neck handlers builds the same four-field string: up/down, right/left,
        /// move time and option. A field is left empty when its combo box has nothing selected, but
        /// all three commas are always written. The result therefore always splits into four
        /// fields, which SetDispParamNeckSp requires.
        /// </summary>
        private void cmbUpDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 <= cmbUpDown.SelectedIndex)
            {
                string buffer = string.Empty;
                if(0 <= cmbUpDown.SelectedIndex)
                {
                    // Option index 0 selects the first pair of value tables. Any other option
                    // index selects the _2 tables.
                    if (cmbNeckPos.SelectedIndex == 0)
                        buffer = m_combobox_list.SelectValueNeckUpDown(cmbUpDown.SelectedIndex);
                    else
                        buffer = m_combobox_list.SelectValueNeckUpDown_2(cmbUpDown.SelectedIndex);
                }
                buffer += ",";
                if (0 <= cmbRightLeft.SelectedIndex)
                {
                    if (cmbNeckPos.SelectedIndex == 0)
                        buffer += m_combobox_list.SelectValueNeckRightLeft(cmbRightLeft.SelectedIndex);
                    else
                        buffer += m_combobox_list.SelectValueNeckRightLeft_2(cmbRightLeft.SelectedIndex);
                }
                buffer += ",";
                if (0 <= cmbNeckMove.SelectedIndex)
                {
                    buffer += m_combobox_list.SelectValueNeckMoveTime(cmbNeckMove.SelectedIndex);
                }
                buffer += ",";
                if (0 <= cmbNeckPos.SelectedIndex)
                {
                    buffer += m_combobox_list.SelectValueNeckOption(cmbNeckPos.SelectedIndex);
                }
                
                DispParam(buffer);
            }
        }

        private void cmbRightLeft_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 <= cmbRightLeft.SelectedIndex)
            {
                string buffer = string.Empty;
                if(0 <= cmbUpDown.SelectedIndex)
                {
                    if (cmbNeckPos.SelectedIndex == 0)
                        buffer = m_combobox_list.SelectValueNeckUpDown(cmbUpDown.SelectedIndex);
                    else
                        buffer = m_combobox_list.SelectValueNeckUpDown_2(cmbUpDown.SelectedIndex);
                }
                buffer += ",";
                if(0 <= cmbRightLeft.SelectedIndex)
                {
                    if (cmbNeckPos.SelectedIndex == 0)
                        buffer += m_combobox_list.SelectValueNeckRightLeft(cmbRightLeft.SelectedIndex);
                    else
                        buffer += m_combobox_list.SelectValueNeckRightLeft_2(cmbRightLeft.SelectedIndex);
                }
                buffer += ",";
                if (0 <= cmbNeckMove.SelectedIndex)
                {
                    buffer += m_combobox_list.SelectValueNeckMoveTime(cmbNeckMove.SelectedIndex);
                }
                buffer += ",";
                if (0 <= cmbNeckPos.SelectedIndex)
                {
                    buffer += m_combobox_list.SelectValueNeckOption(cmbNeckPos.SelectedIndex);
                }
                DispParam(buffer);
            }
        }

        private void cmbNeckMove_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 <= cmbNeckMove.SelectedIndex)
            {
                string buffer = string.Empty;
                if(0 <= cmbUpDown.SelectedIndex)
                {
                    if (cmbNeckPos.SelectedIndex == 0)
                        buffer = m_combobox_list.SelectValueNeckUpDown(cmbUpDown.SelectedIndex);
                    else
                        buffer = m_combobox_list.SelectValueNeckUpDown_2(cmbUpDown.SelectedIndex);
                }
                buffer += ",";
                if(0 <= cmbRightLeft.SelectedIndex)
                {
                    if (cmbNeckPos.SelectedIndex == 0)
                        buffer += m_combobox_list.SelectValueNeckRightLeft(cmbRightLeft.SelectedIndex);
                    else
                        buffer += m_combobox_list.SelectValueNeckRightLeft_2(cmbRightLeft.SelectedIndex);
                }
                buffer += ",";
                if (0 <= cmbNeckMove.SelectedIndex)
                {
                    buffer += m_combobox_list.SelectValueNeckMoveTime(cmbNeckMove.SelectedIndex);
                }
                buffer += ",";
                if (0 <= cmbNeckPos.SelectedIndex)
                {
                    buffer += m_combobox_list.SelectValueNeckOption(cmbNeckPos.SelectedIndex);
                }
                DispParam(buffer);
            }
        }

        /// <summary>
        /// Handles a change of the option combo box, which decides which table pair the up/down and
        /// right/left indexes are read from.
        /// </summary>
        private void cmbNeckPos_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 <= cmbNeckPos.SelectedIndex)
            {
                // InitMoveNeck runs before the string is built, so the up/down and right/left
                // indexes read below are the ones current after it.
                InitMoveNeck(cmbNeckPos.SelectedIndex);

                string buffer = string.Empty;
                if (0 <= cmbUpDown.SelectedIndex)
                {
                    if (cmbNeckPos.SelectedIndex == 0)
                        buffer = m_combobox_list.SelectValueNeckUpDown(cmbUpDown.SelectedIndex);
                    else
                        buffer = m_combobox_list.SelectValueNeckUpDown_2(cmbUpDown.SelectedIndex);
                }
                buffer += ",";
                if (0 <= cmbRightLeft.SelectedIndex)
                {
                    if (cmbNeckPos.SelectedIndex == 0)
                        buffer += m_combobox_list.SelectValueNeckRightLeft(cmbRightLeft.SelectedIndex);
                    else
                        buffer += m_combobox_list.SelectValueNeckRightLeft_2(cmbRightLeft.SelectedIndex);
                }
                buffer += ",";
                if (0 <= cmbNeckMove.SelectedIndex)
                {
                    buffer += m_combobox_list.SelectValueNeckMoveTime(cmbNeckMove.SelectedIndex);
                }
                buffer += ",";
                if (0 <= cmbNeckPos.SelectedIndex)
                {
                    buffer += m_combobox_list.SelectValueNeckOption(cmbNeckPos.SelectedIndex);
                }
                DispParam(buffer);
            }
        }

        /// <summary>
        /// Needs exactly four fields. Any other count leaves every index at 0. The raw fourth field
        /// "0" picks the first lookup tables for reading. When storing, the table is picked by the
        /// resolved option index instead. cmbNeckPos is assigned before the other combo boxes.
        /// Their change handlers read cmbNeckPos.SelectedIndex to choose tables, so it must already
        /// hold the new option when they fire.
        /// </summary>
        private void SetDispParamNeckSp(string strPrms, int nRow = -1)
        {
            int nSelectUpDownIndex    = 0;
            int nSelectRightLeftIndex = 0;
            int nSelectMoveTimeIndex  = 0;
            int nSelectOpionIndex     = 0;

            string[] items = strPrms.Split(',');
            if (items.Length == 4)
            {
                // Only the exact text "0" counts as the first option here. Any other text,
                // including an empty string, uses the _2 lookups.
                if ("0" == items[3])
                {
                    nSelectUpDownIndex    = m_combobox_list.SelectIndexNeckUpDown(items[0]);
                    nSelectRightLeftIndex = m_combobox_list.SelectIndexNeckRightLeft(items[1]);
                }
                else
                {
                    nSelectUpDownIndex    = m_combobox_list.SelectIndexNeckUpDown_2(items[0]);
                    nSelectRightLeftIndex = m_combobox_list.SelectIndexNeckRightLeft_2(items[1]);
                }
                
                nSelectMoveTimeIndex  = m_combobox_list.SelectIndexNeckMoveTime(items[2]);
                nSelectOpionIndex     = m_combobox_list.SelectIndexNeckOption(items[3]);
            }

            // 追加、修正
            if(-1 < nRow)
            {
                stLineInfo info = m_line_info_list[nRow];
                // The stored string is rebuilt with tables chosen by this index, matching how the
                // four handlers above choose them.
                if(nSelectOpionIndex == 0)
                {
                    info.strParam  = m_combobox_list.SelectValueNeckUpDown(nSelectUpDownIndex);
                    info.strParam += ",";
                    info.strParam += m_combobox_list.SelectValueNeckRightLeft(nSelectRightLeftIndex);
                    info.strParam += ",";
                }
                else
                {
                    info.strParam  = m_combobox_list.SelectValueNeckUpDown_2(nSelectUpDownIndex);
                    info.strParam += ",";
                    info.strParam += m_combobox_list.SelectValueNeckRightLeft_2(nSelectRightLeftIndex);
                    info.strParam += ",";
                }
                info.strParam += m_combobox_list.SelectValueNeckMoveTime(nSelectMoveTimeIndex);
                info.strParam += ",";
                info.strParam += m_combobox_list.SelectValueNeckOption(nSelectOpionIndex);

                m_line_info_list[nRow] = info;
            }

            // 変更
            cmbNeckPos.SelectedIndex   = nSelectOpionIndex;
            // Each of these assignments can raise its change handler and call DispParam with a
            // string built from the controls set so far.
            cmbUpDown.SelectedIndex    = nSelectUpDownIndex;
            cmbRightLeft.SelectedIndex = nSelectRightLeftIndex;
            cmbNeckMove.SelectedIndex  = nSelectMoveTimeIndex;
        }
        #endregion


        #region Pause

        /// <summary>
        /// Pause takes one field. Input with a comma falls back to index 0, and the stored value is
        /// the one the chosen index maps back to.
        /// </summary>
        private void SetDispParamPause(string strPrms, int nRow = -1)
        {
            int nIndexPause = 0;

            string[] items = strPrms.Split(',');
            if (items.Length == 1)
            {
                nIndexPause = m_combobox_list.SelectIndexPause(items[0]);
            }

            cmbPause.SelectedIndex = nIndexPause;

            if (-1 < nRow)
            {
                stLineInfo info = m_line_info_list[nRow];
                info.strParam = m_combobox_list.SelectValuePause(nIndexPause);
                m_line_info_list[nRow] = info;
            }
        }

        private void cmbPause_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 <= cmbPause.SelectedIndex)
            {
                string buffer = string.Empty;
                buffer = m_combobox_list.SelectValuePause(cmbPause.SelectedIndex);
                DispParam(buffer);
            }
        }

        #endregion


        #region Volume

        /// <summary>
        /// Same single-field pattern as Pause, applied to the volume list.
        /// </summary>
        private void SetDispParamVolume(string strPrms, int nRow = -1)
        {
            int nIndexVolume = 0;

            string[] items = strPrms.Split(',');
            if (items.Length == 1)
            {
                nIndexVolume = m_combobox_list.SelectIndexVolume(items[0]);
            }

            cmbVolume.SelectedIndex = nIndexVolume;

            if (-1 < nRow)
            {
                stLineInfo info = m_line_info_list[nRow];
                info.strParam = m_combobox_list.SelectValueVolume(nIndexVolume);
                m_line_info_list[nRow] = info;
            }
        }

        private void cmbVolume_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 <= cmbVolume.SelectedIndex)
            {
                string buffer = string.Empty;
                buffer = m_combobox_list.SelectValueVolume(cmbVolume.SelectedIndex);
                DispParam(buffer);
            }
        }

        #endregion

        #region Goto

        /// <summary>
        /// Stores the first field exactly as given. It does not check whether it is a valid line
        /// reference, and it sets no control. Split always returns at least one element, so
        /// items[0] exists even for an empty string.
        /// </summary>
        private void SetDispParamGoto(string strPrms, int nRow = -1)
        {
            string[] items = strPrms.Split(',');

            if (-1 < nRow)
            {
                stLineInfo info = m_line_info_list[nRow];
                info.strParam = items[0];
                m_line_info_list[nRow] = info;
            }
        }

        /// <summary>
        /// Every keystroke in the goto box updates the current line's parameter.
        /// </summary>
        private void txtGoto_TextChanged(object sender, EventArgs e)
        {
            DispParam(txtGoto.Text);
        }
        #endregion


        #region Listen & Wait

        /// <summary>
        /// Builds "listen text,wait value". If no wait is selected, the string ends with a bare
        /// comma.
        /// </summary>
        private void txtListen_TextChanged(object sender, EventArgs e)
        {
            string buffer = string.Empty;

            // When ReplaceInvalidString reports true, this handler stops without updating the
            // line.
            if (ReplaceInvalidString(sender, e, false))
            {
                return;
            }

            buffer = txtListen.Text;
            buffer += ",";

            if (0 <= cmbListenWait.SelectedIndex)
            {
                buffer += m_combobox_list.SelectValueListenWait(cmbListenWait.SelectedIndex);
            }
            DispParam(buffer);
        }

        /// <summary>
        /// Keeps the listen text already stored on the line and replaces only the wait value.
        /// </summary>
        private void cmbListenWait_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 <= cmbListenWait.SelectedIndex)
            {
                string buffer = string.Empty;
                string strListen = string.Empty;

                strListen = GetLineInfo().strParam;

                // If strParam is null, no split happens. Concatenating null with "," in C# yields
                // just ",", so the listen text becomes empty.
                if (null != strListen)
                {
                    string[] items = strListen.Split(',');
                    // With any field count other than two, the whole stored string is kept as the
                    // listen text.
                    if (2 == items.Length)
                    {
                        strListen = items[0];
                    }
                }
                buffer = strListen;
                buffer += ",";
                buffer += m_combobox_list.SelectValueListenWait(cmbListenWait.SelectedIndex);
                DispParam(buffer);
            }
        }

        /// <summary>
        /// Rejects a text change unless every character lies in the Unicode Katakana block. An
        /// empty string matches because of the * quantifier, so clearing the box is allowed.
        /// </summary>
        private void txtListen_TextChanging(object sender, TextChangingEventArgs e)
        {
            if (!Regex.IsMatch(e.ChangedText, @"^\p{IsKatakana}*$"))
            {
                e.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// The wait index comes from the second field only when there are exactly two fields.
        /// Otherwise index 0 is used and the whole input becomes the listen text. Example: "abc" is
        /// stored as "abc," followed by the value for wait index 0.
        /// </summary>
        private void SetDispParamListenWait(string strPrms, int nRow = -1)
        {
            int nListenWaitTime = 0;

            string[] items = strPrms.Split(',');
            if (2 == items.Length)
            {
                nListenWaitTime = m_combobox_list.SelectIndexListenWait(items[1]);
            }

            cmbListenWait.SelectedIndex = nListenWaitTime;

            if (-1 < nRow)
            {
                stLineInfo info = m_line_info_list[nRow];
                info.strParam = items[0];
                info.strParam += ",";
                info.strParam += m_combobox_list.SelectValueListenWait(nListenWaitTime);
                m_line_info_list[nRow] = info;
            }
        }

        #endregion

        #region Talk

        /// <summary>
        /// Both the jump text boxes rebuild the conversation data on every text change and again
        /// when focus leaves.
        /// </summary>
        private void txtYesJump_TextChanged(object sender, EventArgs e)
        {
            CreateCaiwaInfo();
        }
        /// <summary>
        /// Entering either jump box clears m_bQuestionEnd.
        /// </summary>
        private void txtYesJump_Enter(object sender, EventArgs e)
        {
            m_bQuestionEnd = false;
        }

        private void txtYesJump_Leave(object sender, EventArgs e)
        {
            CreateCaiwaInfo();
        }

        private void txtNoJump_TextChanged(object sender, EventArgs e)
        {
            CreateCaiwaInfo();
        }

        private void txtNoJump_Enter(object sender, EventArgs e)
        {
            m_bQuestionEnd = false;
        }

        private void txtNoJump_Leave(object sender, EventArgs e)
        {
            CreateCaiwaInfo();
        }

        /// <summary>
        /// Sends the edited talk text to DispParam. For a talk-and-motion line, the stored motion
        /// field is appended so that editing the text does not drop it.
        /// </summary>
        private void txtTalk_TextChanged(object sender, EventArgs e)
        {
            string strTalk = string.Empty;

            // phase1 check Input String
            strTalk = txtTalk.Text;
            if (ReplaceInvalidString(sender, e))
            {
                return;
            }


            // Resolves the row the same way DispParam does, so the line inspected here is the one
            // that will be updated.
            int nRow = -1;
            if (0 < dgvPrgList.SelectedRows.Count)
            {
                nRow = dgvPrgList.SelectedRows[0].Index;
            }
            else if (null != dgvPrgList.CurrentCell)
            {
                nRow = dgvPrgList.CurrentCell.RowIndex;
            }

            if (m_line_info_list.ContainsKey(nRow))
            {
                stLineInfo info = m_line_info_list[nRow];
                if(EXEC_CMD_NAME_TALK_MOTION == info.strCmd)
                {
                    string[] items = info.strParam.Split(',');
                    // A stored value that does not split into exactly two fields has no motion
                    // appended. In that case SetDispParamTalkAndMotion receives a single field and
                    // falls back to reading the motion grid.
                    if(2==items.Length)
                    {
                        strTalk += ",";
                        strTalk += items[1];
                    }
                }
            }

            DispParam(strTalk);
        }

        /// <summary>
        /// Runs one preview through btnRun_Click. The timer is stopped first so no further tick
        /// arrives while the run is in progress. m_exec_cmd holds REQ_MODE_PREVIEW only for the
        /// duration of that call and is emptied afterwards.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Stop();

            this.Cursor = Cursors.WaitCursor;

            m_exec_cmd = REQ_MODE_PREVIEW;
            btnRun_Click(sender, e);
            m_exec_cmd = string.Empty;

            this.Cursor = Cursors.Default;

            // タイマースタート
            this.timer1.Start();
        }

        /// <summary>
        /// Blocks any character found in m_arstrInvalidKey. Unlike CheckKey, it lets Enter through,
        /// so the talk box accepts line breaks. SetDispParamTalk later replaces those with
        /// REPLACE_LF.
        /// </summary>
        private void txtTalk_KeyPress(object sender, KeyPressEventArgs e)
        {
            foreach (char s in m_arstrInvalidKey)
            {
                if (e.KeyChar == s)
                {
                    e.Handled = true;
                    return;
                }
            }
            //エラーにならない場合
            return;
        }

        /// <summary>
        /// The question, yes, no and title boxes all share CheckKey, which blocks Enter as well as
        /// the invalid characters.
        /// </summary>
        private void txtQuestion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CheckKey(e))
            {
                e.Handled = true;
            }
        }

        private void txtYes_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CheckKey(e))
            {
                e.Handled = true;
            }
        }

        private void txtNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CheckKey(e))
            {
                e.Handled = true;
            }
        }

        private void txtSceTitle_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CheckKey(e))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies CheckKey first. It then lets only control characters, such as backspace, and
        /// characters accepted by IsFullwidthKatakana through.
        /// </summary>
        private void txtListen_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CheckKey(e))
            {
                e.Handled = true;
                return;
            }

            if (!Char.IsControl(e.KeyChar) && !IsFullwidthKatakana(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns false for Enter or for any character in m_arstrInvalidKey, and true otherwise.
        /// Callers mark the key as handled when this returns false, so it never reaches the box.
        /// </summary>
        private bool CheckKey(KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                return false;
            }

            foreach (char s in m_arstrInvalidKey)
            {
                if (e.KeyChar == s)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region Setting
        /// <summary>
        /// Ignored while bIsCmdExec is set, so the dialog cannot open during a command run.
        /// </summary>
        private void lblSetting_MouseClick(object sender, MouseEventArgs e)
        {
            if (bIsCmdExec)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;

            ShowSetting();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows the settings dialog modally. StartGradation runs before it and EndGradation after
        /// it, and the colour captured by the first call is handed to the second.
        /// </summary>
        private void ShowSetting()
        {
            this.Cursor = Cursors.WaitCursor;

            // 背景画像
            Color startColor = new Color();
            StartGradation(ref startColor);

            using (dlgSetting form = new dlgSetting())
            {
                form.Owner = this;
                Size size = form.Size;
                form.StartPosition = FormStartPosition.Manual;
                Point point = lblSetting.PointToScreen(new Point(0, 0));
                // Places the dialog to the left of the label, with its bottom edge 12 px below the
                // label's top. Example: label at screen (800,600) with a 300x200 dialog gives
                // (800-310, 600-188) = (490,412).
                int nX = point.X - (size.Width + 10);
                int nY = point.Y - (size.Height + -12);
                form.Location = new Point(nX, nY);
                form.Size = new Size(size.Width, size.Height);

                form.ShowDialog();
            }

            // 背景画像
            EndGradation(startColor);

            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Sound
        /// <summary>
        /// Stores the sound reference only when the input is a single field and a row is given. It
        /// sets no control.
        /// </summary>
        private void SetDispParamSound(string strPrms, int nRow = -1)
        {
            string[] items = strPrms.Split(',');
            if (1 == items.Length && -1 < nRow)
            {
                stLineInfo info = m_line_info_list[nRow];
                info.strParam = items[0];
                m_line_info_list[nRow] = info;
            }
        }

        /// <summary>
        /// Rebuilds grdSound from m_sound_info_list and restores the saved selection. It then
        /// clears every program line that used the sound file recorded in m_selected_file_sound.
        /// Both saved values are reset at the end. m_nCountUserSound ends up as the number of
        /// user-type sounds listed.
        /// </summary>
        public void DrawSoundList()
        {
            grdSound.Rows.Clear();

            m_nCountUserSound = 0;

            // 取得データ解析
            foreach (var item in m_sound_info_list)
            {
                CDataGridViewRow row = new CDataGridViewRow();

                row.DataId      = item.Key;
                row.DataTitle   = item.Value.strTitle;
                row.DataFile    = item.Value.strFile;
                row.DataType    = item.Value.nDataType;

                //行を作成 引数にはDataGridViewを与える
                row.CreateCells(grdSound);

                //格納データ作成
                row.Cells[0].Value = item.Value.strTitle;

                // Only user sounds show an update time and a delete icon with a tooltip. All other
                // rows get an empty time and the default image.
                if (DataType.User == row.DataType)
                {
                    row.Cells[1].Value = item.Value.strUpdate;
                    row.Cells[2].Value = Properties.Resources.papientry_delete;
                    row.Cells[2].ToolTipText = "削除";
                    m_nCountUserSound++;
                }
                else
                {
                    row.Cells[1].Value = "";
                    row.Cells[2].Value = Properties.Resources.default_backimage;
                }

                row.Height = 32;

                //行追加
                grdSound.Rows.Add(row);
            }

            grdSound.Font = new Font("メイリオ", 9.75f);

            // If the saved index still exists, that row is reselected and scrolled to. If it is
            // now past the end, which can happen when the last row was removed, the last row is
            // chosen instead. Example: saved index 5 with 5 rows selects row 4. A saved index of 0
            // with no rows clears the selection.
            if (m_selected_index_sound < grdSound.Rows.Count)
            {
                // 行選択
                grdSound.Rows[m_selected_index_sound].Selected = true;

                // 先頭行移動
                grdSound.FirstDisplayedScrollingRowIndex = m_selected_index_sound;
            }
            else if((m_selected_index_sound != 0) && (0 < grdSound.Rows.Count))
            {
                // 行選択
                grdSound.Rows[grdSound.Rows.Count - 1].Selected = true;

                // 先頭行移動
                grdSound.FirstDisplayedScrollingRowIndex = grdSound.Rows.Count - 1;
            }
            else
            {
                grdSound.ClearSelection();
            }

            // 削除対象があるか判定
            if (string.Empty != m_selected_file_sound)
            {
                // プログラムリストから削除対象データを空行に変更
                SortedDictionary<int, stLineInfo> selected_info_list = new SortedDictionary<int, stLineInfo>(m_line_info_list);
                // The entries are copied first because a dictionary cannot be changed while it is
                // being enumerated. Clearing and re-adding from the copy keeps every key and
                // replaces only the matching entries.
                m_line_info_list.Clear();
                foreach (var selected_info_item in selected_info_list)
                {
                    // A line matches only when its command is the sound command and its whole
                    // stored parameter equals the file name.
                    if ((EXEC_CMD_NAME_SOUND == selected_info_item.Value.strCmd) && (m_selected_file_sound == selected_info_item.Value.strParam))
                    {
                        // 削除対象データ
                        var tmpinfo = selected_info_item.Value;
                        tmpinfo.strParam = string.Empty;
                        tmpinfo.strDispText = string.Empty;
                        m_line_info_list.Add(selected_info_item.Key, tmpinfo);
                        dgvPrgList.Rows[selected_info_item.Key].Cells[2].Value = string.Empty;
                    }
                    else
                    {
                        // そのまま格納
                        m_line_info_list.Add(selected_info_item.Key, selected_info_item.Value);
                    }
                }
            }
            // 保持情報削除
            m_selected_index_sound = 0;
            m_selected_file_sound = string.Empty;

        }

        /// <summary>
        /// Uploads sound data and then reloads the sound list. With no connection it shows a
        /// message and returns before bIsCmdExec is reset. After a successful upload, the list is
        /// cleared, reloaded, redrawn and the first row is selected. On failure, only the controls
        /// are re-enabled.
        /// </summary>
        private void lblSoundUpload_Click(object sender, EventArgs e)
        {
            // 未接続チェック
            if (!m_bConnect)
            {
                using (dlgMsgBox2 form = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    form.Owner = this;
                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.ShowDialog();
                }
                return;
            }

            // 音声データ登録実施
            if (UpdateSound() == true)
            {
                this.Cursor = Cursors.WaitCursor;

                // コントロール制限
                EnabledControls(false);

                // 格納情報初期化
                m_sound_info_list.Clear();

                // 一覧取得
                LoadList(REQ_MODE_SOUND_LIST);

                // コントロール制限解除
                EnabledControls(true);

                // 取得情報とりまとめ
                DrawSoundList();

                // 選択行移動
                if (0 < grdSound.RowCount)
                {
                    // This runs after DrawSoundList and replaces whatever selection it restored
                    // with the first row.
                    int selectdIndex = 0;
                    grdSound.Rows[selectdIndex].Selected = true;
                    grdSound.FirstDisplayedScrollingRowIndex = selectdIndex;
                }

                this.Cursor = Cursors.Default;
            }
            else
            {
                // コントロール制限解除
                EnabledControls(true);
                this.Cursor = Cursors.Default;
            }

            bIsCmdExec = false;
        }

        #endregion
        #region Talk and Motion

        /// <summary>
        /// Stores the talk text from the first field with line breaks encoded as REPLACE_LF. When
        /// withMotion is true, a comma and the motion are appended. The comma is added even for an
        /// empty motion, so the value still splits into two fields.
        /// </summary>
        private void SetDispParamTalk(string strPrms, int nRow = -1, string strMotion = "", bool withMotion = false)
        {
            string[] items = strPrms.Split(',');

            if (-1 < nRow)
            {
                stLineInfo info = m_line_info_list[nRow];
                // Environment.NewLine is replaced first, then lone "\r" and "\n". This way a CRLF
                // pair becomes one REPLACE_LF, not two.
                info.strParam = items[0].Replace(System.Environment.NewLine, REPLACE_LF).Replace("\r", REPLACE_LF).Replace("\n", REPLACE_LF);
                if (withMotion)
                {
                    info.strParam += ",";
                    if (string.Empty != strMotion)
                    {
                        info.strParam += strMotion;
                    }
                }
                m_line_info_list[nRow] = info;
            }
        }

        /// <summary>
        /// Exactly two fields are treated as "talk,motion". Any other count, for example talk text
        /// that contains a comma, falls back to the text in txtTalk and the file of the first
        /// selected row in grdMotion. The motion is left empty when no row is selected there.
        /// </summary>
        private void SetDispParamTalkAndMotion(string strPrms, int nRow = -1)
        {
            string[] items = strPrms.Split(',');
            if (2 == items.Length)
            {
                SetDispParamTalk(items[0], nRow, items[1], true);
                return;
            }

            //  修正時
            if (-1 < nRow)
            {
                stLineInfo info = m_line_info_list[nRow];
                info.strParam = txtTalk.Text;
                string dataFile = string.Empty;
                if (0 < grdMotion.SelectedRows.Count)
                {
                    // The cast assumes that grdMotion's rows are CDataGridViewRow objects, which
                    // carry the motion's file name.
                    dataFile = ((CDataGridViewRow)(grdMotion.SelectedRows[0])).DataFile;
                }
                info.strParam += ",";
                info.strParam += dataFile;
                m_line_info_list[nRow] = info;
            }
        }
        #endregion
        #region Motion

        /// <summary>
        /// Stores a single motion field as given when a row is provided. Input with a comma is
        /// ignored.
        /// </summary>
        private void SetDispParamMotion(string strPrms, int nRow = -1)
        {
            string[] items = strPrms.Split(',');

            if (1 == items.Length && -1 < nRow)
            {
                stLineInfo info = m_line_info_list[nRow];
                info.strParam = items[0];
                m_line_info_list[nRow] = info;
            }
        }
        #endregion

        #region Question
        private void SetDispParamQuestion(string strPrms, int nRow = -1)
        {
        }
        #endregion
        #region ExecApp
        /// <summary>
        /// Requires exactly "first,second" and stores both fields unchanged. Input with any other
        /// field count leaves the line as it was.
        /// </summary>
        private void SetDispParamExecApp(string strPrms, int nRow = -1)
        {
            string[] items = strPrms.Split(',');
            if (2 == items.Length)
            {
                if (-1 < nRow)
                {
                    stLineInfo info = m_line_info_list[nRow];
                    info.strParam = items[0];
                    info.strParam += ",";
                    info.strParam += items[1];
                    m_line_info_list[nRow] = info;
                }
            }
        }

        #endregion

        #region StartLed
        /// <summary>
        /// Stores a single field as given when a row is provided. Both the current and the old
        /// start-LED command names arrive here.
        /// </summary>
        private void SetDispParamStartLed(string strPrms, int nRow = -1)
        {
            string[] items = strPrms.Split(',');

            if (1 == items.Length && -1 < nRow)
            {
                stLineInfo info = m_line_info_list[nRow];
                info.strParam = items[0];
                m_line_info_list[nRow] = info;
            }
        }
        #endregion
    }
}
