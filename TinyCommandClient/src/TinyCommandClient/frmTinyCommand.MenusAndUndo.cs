/*
 * Saves the step list shown in dgvPrgList to a tab-separated work file, replays undo and redo over
 * the history list, and handles the main form's menu, context-menu and closing events. Most menu
 * handlers do nothing while bIsCmdExec is set; otherwise they call edit routines such as Insert,
 * Copy, Paste and Delete. UpdateFile writes one text line per step and expands a question step
 * into talk, goto and end lines. It also fills m_preview_line_list, which maps each written line
 * number to its grid row, and DrawImageData later uses that map with m_imgline to put a received
 * photo into that row's preview box. Undo and Redo move iHistPosML through listHitoryML and apply
 * each entry to both the grid rows and the per-row data, while iSavePosML records the history
 * position that matches the saved file so that closing can ask about unsaved edits. The public
 * communication methods forward to m_clsHttpClient and use Invoke to move calls made from other
 * threads onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TinyCommandClient.Properties;

namespace TinyCommandClient
{
    //----------------------------------------------------------------------
    // メインフォーム
    //----------------------------------------------------------------------
    public partial class frmTinyCommand : Form
    {
        //----------------------------------------------------------------------
        // プログラムを保存
        //----------------------------------------------------------------------
        private void UpdateFile(object sender, EventArgs e)
        {
            // The writer starts as null so the finally block writes and closes only when the
            // StreamWriter was actually created; if the constructor throws, nothing is written and
            // UpdateTitle is not reached.
            StreamWriter objWriter = null;
            // The photo flag is cleared here and set again below as soon as any written step is
            // the photo command.
            m_bPhotoFlg = false;
            // This method never writes the key -1 into m_preview_line_list, because keys come from
            // a pre-incremented counter that starts at 0, so the first line written gets key 1.
            m_imgline = -1;
            try
            {
                int i;                 // 行のカウント
                // Counts the lines actually written, not the grid rows, so a question row that
                // expands into several lines moves this counter by several while a skipped row
                // does not move it.
                int iLineNum = 0;      // 行う
                string strExecNo;      // 行番号
                string strTmpLine;     // 行内容
                int nExecNo = 0;
                bool bSkip = false;

                // The file is overwritten, not appended to, and is written as UTF-8 without a byte
                // order mark.
                objWriter = new StreamWriter(strWorkFileName, false, new UTF8Encoding(false));
                for (i = 0; i < dgvPrgList.Rows.Count; i++)
                {
                    bSkip = false;
                    // The grid's new-row placeholder is always the last row, so reaching it means
                    // every real step has been handled.
                    if (true == dgvPrgList.Rows[i].IsNewRow)
                    {
                        // 最終行の場合はループを抜ける
                        break;
                    }
                    // Rows whose column 1 is empty or not a key of m_command_info_list write
                    // nothing and get no preview entry, so the written line numbers skip over
                    // them.
                    string strCmdStr = (string)dgvPrgList.Rows[i].Cells[1].Value;
                    if ((strCmdStr == null) || (string.Empty == strCmdStr))
                    {
                        // コマンド文字列が無かった場合

                    }
                    else if (!m_command_info_list.ContainsKey(strCmdStr))
                    {
                        // コマンド文字列が存在しなかった場合

                    }
                    else
                    {
                        // 実行コマンド
                        nExecNo = int.Parse((string)dgvPrgList.Rows[i].Cells[0].Value);
                        // Column 0 has just been parsed as an int, so the text is normalised (for
                        // example "007" becomes "7"); text that is not a number throws and ends
                        // the save, with the finally block still closing the file.
                        strExecNo = nExecNo.ToString();
                        strExecNo += "\t";
                        //
                        strTmpLine = m_command_info_list[strCmdStr];	// 実行パラメータ。
                        string strPrmStr = (string)dgvPrgList.Rows[i].Cells[2].Value;
                        // A row whose stored parameter ends in "1" writes EXEC_CMD_NECK in place
                        // of EXEC_CMD_NECKSP; for example a stored parameter "30,1" switches the
                        // command and "30,0" keeps it.
                        if ((EXEC_CMD_NECKSP == strTmpLine) && (true == m_line_info_list.ContainsKey(i)))
                        {
                            //  m_line_info_list[i].strParamが 1 で終わる場合は頭以外にする
                            if (true == m_line_info_list[i].strParam.EndsWith("1"))
                            {
                                strTmpLine = EXEC_CMD_NECK;
                            }
                        }
                        // Each written line starts as the execution number, a tab, the command and
                        // a tab, and the parameter text or question body follows.
                        strExecNo += strTmpLine;            // コマンドを付加
                        strExecNo += "\t";

                        // A question row is expanded only when m_caiwa_info_list has data for it;
                        // without that data the line ends after the command and tab, and no
                        // parameter is added because the parameter branch below is not taken.
                        if (EXEC_CMD_QUESTION == strTmpLine)
                        {
                            if (true == m_caiwa_info_list.ContainsKey(i))
                            {
                                // The question branch ends its own lines and records its own
                                // preview entry, so this flag stops the common tail from adding a
                                // second newline and preview entry.
                                bSkip = true;                   // 後続の処理をする場合はスキップしたことを記憶させる
                                stCaiwaInfo stCaiwaData = m_caiwa_info_list[i];
                                // The jump text must split into exactly two parts; for example
                                // "12,20" gives a yes target of 12 and a no target of 20, while
                                // "12" or "" leaves both empty and the next-row fallback below is
                                // used.
                                string[] strWkSplits = stCaiwaData.strQuestionJump.Split(',');
                                string strWkMsg = string.Empty;
                                string strQuestionJumpYes = string.Empty;
                                string strQuestionJumpNo = string.Empty;
                                if (strWkSplits.Count() == 2)
                                {
                                    // ２つある場合は１つ目と２つ目
                                    strQuestionJumpYes = strWkSplits[0];
                                    strQuestionJumpNo = strWkSplits[1];
                                }

                                // 質問
                                if (stCaiwaData.strQuestionEndText.Length == 0)
                                {
                                    strExecNo += stCaiwaData.strQuestion;
                                }
                                else
                                {
                                    // The last occurrence of the end text is cut off and replaced;
                                    // for example with the question "ABCxy" and the end text "xy",
                                    // nEndPos is 3, "ABC" is kept, and the second element of the
                                    // first matching m_aylstQuestionEnd entry is appended.
                                    int nEndPos = stCaiwaData.strQuestion.LastIndexOf(stCaiwaData.strQuestionEndText);
                                    if (0 != nEndPos)
                                    {
                                        string strWkQst = stCaiwaData.strQuestion.Substring(0, nEndPos);
                                        strExecNo += strWkQst;

                                        // Entries are checked in list order, the first one whose
                                        // first element equals the end text wins, and entries with
                                        // no elements are passed over; if none match, only the
                                        // shortened question is written.
                                        foreach(string[] arstrQuestionEnd in m_aylstQuestionEnd)
                                        {
                                            if (0 < arstrQuestionEnd.Count())
                                            {
                                                if (stCaiwaData.strQuestionEndText == arstrQuestionEnd[0])
                                                {
                                                    strExecNo += arstrQuestionEnd[1];
                                                    break;
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // When the end text sits at position 0 the whole question
                                        // is written unchanged.
                                        strExecNo += stCaiwaData.strQuestion;
                                    }
                                    
                                }
                                
                                // The question line ends with the yes and no target line numbers,
                                // for example "Q,101,105" for yes 101 and no 105.
                                strExecNo += ",";
                                strExecNo += stCaiwaData.nYesJumpLine.ToString();
                                strExecNo += ",";
                                strExecNo += stCaiwaData.nNoJumpLine.ToString();
                                strExecNo += "\n";

                                //  プレビュー位置
                                m_preview_line_list[++iLineNum] = i;

                                // The yes answer becomes a talk line numbered nYesJumpLine; the
                                // counter moves but gets no preview entry, so only the question
                                // line maps back to row i.
                                strExecNo += stCaiwaData.nYesJumpLine.ToString();
                                strExecNo += "\t";
                                strExecNo += EXEC_CMD_TALK;
                                strExecNo += "\t";
                                strExecNo += stCaiwaData.strYes;
                                strExecNo += "\n";
                                ++iLineNum;

                                // ジャンプ
                                if (string.Empty != strQuestionJumpYes)
                                {
                                    strExecNo += (stCaiwaData.nYesJumpLine + 1).ToString();
                                    strExecNo += "\t";
                                    strExecNo += EXEC_CMD_GOTO;
                                    strExecNo += "\t";
                                    strExecNo += strQuestionJumpYes;
                                    strExecNo += "\n";
                                    ++iLineNum;
                                }
                                else if (i + 1 < dgvPrgList.Rows.Count)
                                {
                                    // Without an explicit target the goto aims at the next grid
                                    // row's execution number, and the next row may be the new-row
                                    // placeholder.
                                    strExecNo += (stCaiwaData.nYesJumpLine + 1).ToString();
                                    strExecNo += "\t";
                                    strExecNo += EXEC_CMD_GOTO;
                                    strExecNo += "\t";
                                    strWkMsg = (string)dgvPrgList.Rows[i + 1].Cells[0].Value;
                                    if ((strWkMsg == null) || (string.Empty == strWkMsg))
                                    {
                                        strWkMsg = (stCaiwaData.nYesJumpLine + 2).ToString();
                                        strExecNo += strWkMsg;
                                    }
                                    else
                                    {
                                        strExecNo += strWkMsg;
                                        // Clearing the text here is what tells the check below not
                                        // to write the end line.
                                        strWkMsg = string.Empty;
                                    }
                                    strExecNo += "\n";
                                    ++iLineNum;

                                    // The end line is written only in the fallback case where the
                                    // next row had no number.
                                    if (strWkMsg != string.Empty)
                                    {
                                        strExecNo += strWkMsg;
                                        strExecNo += "\t";
                                        strExecNo += EXEC_CMD_END;
                                        strExecNo += "\t";
                                        strExecNo += "\n";
                                        ++iLineNum;
                                    }
                                }

                                // The no answer repeats the yes pattern with nNoJumpLine: a talk
                                // line, then a goto line at +1, and an end line at +2 when needed.
                                strExecNo += stCaiwaData.nNoJumpLine.ToString();
                                strExecNo += "\t";
                                strExecNo += EXEC_CMD_TALK;
                                strExecNo += "\t";
                                strExecNo += stCaiwaData.strNo;
                                strExecNo += "\n";
                                ++iLineNum;

                                // ジャンプ
                                if (string.Empty != strQuestionJumpNo)
                                {
                                    // The explicit no target comes from the second part of
                                    // strQuestionJump.
                                    strExecNo += (stCaiwaData.nNoJumpLine + 1).ToString();
                                    strExecNo += "\t";
                                    strExecNo += EXEC_CMD_GOTO;
                                    strExecNo += "\t";
                                    strExecNo += strQuestionJumpNo;
                                    strExecNo += "\n";
                                    ++iLineNum;
                                }
                                else if (i + 1 < dgvPrgList.Rows.Count)
                                {
                                    strExecNo += (stCaiwaData.nNoJumpLine + 1).ToString();
                                    strExecNo += "\t";
                                    strExecNo += EXEC_CMD_GOTO;
                                    strExecNo += "\t";
                                    // The same next row is read again, so the yes and no fallbacks
                                    // always agree on their target.
                                    strWkMsg = (string)dgvPrgList.Rows[i + 1].Cells[0].Value;
                                    if ((strWkMsg == null) || (string.Empty == strWkMsg))
                                    {
                                        strWkMsg = (stCaiwaData.nNoJumpLine + 2).ToString();
                                        strExecNo += strWkMsg;
                                    }
                                    else
                                    {
                                        strExecNo += strWkMsg;
                                        strWkMsg = string.Empty;
                                    }
                                    strExecNo += "\n";
                                    ++iLineNum;

                                    if (strWkMsg != string.Empty)
                                    {
                                        strExecNo += strWkMsg;
                                        strExecNo += "\t";
                                        strExecNo += EXEC_CMD_END;
                                        strExecNo += "\t";
                                        strExecNo += "\n";
                                        ++iLineNum;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // パラメータが設定されている場合
                            if (true == m_line_info_list.ContainsKey(i))
                            {
                                // The parameter comes from the row's stored data in
                                // m_line_info_list, not from the text in grid column 2; rows
                                // without stored data end right after the command and tab.
                                strExecNo += m_line_info_list[i].strParam;
                            }

                            // 写真フラグを更新（写真フラグが１つでもあれば、プレビューを更新する）
                            if (EXEC_CMD_PHOTO == strTmpLine)
                            {
                                // One photo step anywhere in the list is enough to set the flag.
                                m_bPhotoFlg = true;
                            }
                        }
                        // Every other row ends its single line here and maps that line number to
                        // its grid row.
                        if(bSkip == false)
                        {
                            strExecNo += "\n";

                            //  プレビュー位置
                            m_preview_line_list[++iLineNum] = i;
                        }
                        // Each row's text is written as soon as it is built, so an exception on a
                        // later row leaves the earlier rows in the file.
                        objWriter.Write(strExecNo);
                    }
                }
                objWriter.Flush();
            }
            finally
            {
                if (objWriter != null)
                {
                    // The trailing newline is also written when the loop was left by an exception,
                    // so even a partial file ends with a newline.
                    objWriter.Write("\n");
                    objWriter.Close();
                    // During the close-time save (REQ_MODE_SCE_SAVE) the current history position
                    // is marked as saved, which is the same step SavePlrFile does after a save
                    // with the dialog.
                    if (REQ_MODE_SCE_SAVE == m_exec_cmd)
                    {
                        iSavePosML = iHistPosML;
                    }
                    UpdateTitle();
                }
            }
        }

        //----------------------------------------------------------------------
        // 名前を付けて保存
        //----------------------------------------------------------------------
        private void 名前を付けて保存AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // While a command run is active, menu-bar handlers return without acting; the same
            // guard appears in each handler below.
            if (bIsCmdExec)
            {
                return;
            }
            // The dialog result is ignored here; SavePlrFile returns it for callers that need to
            // know about a cancel.
            SavePlrFile(sender, e);
        }

        //----------------------------------------------------------------------
        // plrファイル保存処理
        //----------------------------------------------------------------------
        private DialogResult SavePlrFile(object sender, EventArgs e)
        {
            // The file name is cleared so the dialog opens without a name filled in from an
            // earlier save.
            saveFileDialog1.Title = "ファイル保存";
            saveFileDialog1.FileName = "";
            saveFileDialog1.Filter 
                = "プログラムファイル(plr)|*.plr|すべてのファイル|*.*";
            DialogResult enmResult = saveFileDialog1.ShowDialog();
            if (DialogResult.OK == enmResult)
            {
                // The chosen path becomes the work file, so later UpdateFile calls without the
                // dialog write to it.
                strWorkFileName = saveFileDialog1.FileName;
                UpdateFile(sender, e);
                // This line is reached only when UpdateFile returns normally; an exception from
                // the write leaves the saved position unchanged and reaches the caller.
                iSavePosML = iHistPosML;
            }

            return enmResult;
        }

        //----------------------------------------------------------------------
        // 終了
        //----------------------------------------------------------------------
        private void 終了XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec)
            {
                return;
            }
            // Close raises FormClosing, which asks about unsaved edits and may still cancel the
            // close.
            Close();
        }

        //----------------------------------------------------------------------
        // 元に戻す
        //----------------------------------------------------------------------
        private void 元に戻すUToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec)
            {
                return;
            }
            // Undo repeats the same guard and also commits any cell edit before it acts.
            Undo();
        }
        //----------------------------------------------------------------------
        // やり直し
        //----------------------------------------------------------------------
        private void やり直しRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec)
            {
                return;
            }
            Redo();
        }

        //----------------------------------------------------------------------
        // 空行挿入
        //----------------------------------------------------------------------
        private void 空行挿入IToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec)
            {
                return;
            }
            // Insert does the work, and the context menu's insert item calls the same routine.
            Insert();
        }
        //----------------------------------------------------------------------
        // コピー
        //----------------------------------------------------------------------
        private void コピーCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec)
            {
                return;
            }
            Copy();
        }

        //----------------------------------------------------------------------
        // 貼り付け
        //----------------------------------------------------------------------
        private void 貼り付けPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec)
            {
                return;
            }
            Paste();
        }

        //----------------------------------------------------------------------
        // 削除
        //----------------------------------------------------------------------
        private void 削除DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec)
            {
                return;
            }
            Delete();
        }

        //----------------------------------------------------------------------
        // 元に戻す
        //----------------------------------------------------------------------
        private void Undo()
        {
            // The menu handler already checks this guard; checking it here covers any other caller
            // of Undo.
            if(bIsCmdExec)
            {
                return;
            }
            // 編集中の場合確定する
            if (dgvPrgList.EditingControl != null) dgvPrgList.EndEdit();

            // iHistPosML points at the last history entry that has been applied, and -1 means
            // there is nothing to undo; the entry there is reversed and the position then moves
            // down by one.
            if (iHistPosML >= 0)
            {
                // Marks grid changes made during the replay as coming from history until the
                // switch ends and the flag is cleared.
                m_bInHistry = true;
                switch (listHitoryML[iHistPosML].ope)
                {
                    case eOperation.add:                    // 追加
                        // As in Up and Down, the selection's handler waits for the row data.
                        dgvPrgList.SelectionChanged -= dgvPrgList_SelectionChanged;
                        // 追加された行を削除
                        for (int i = listHitoryML[iHistPosML].liAftPrgLine.Count - 1; i >= 0; i--)
                        {
                            // Rows are removed from the bottom up so that earlier indexes do not
                            // shift; for example 3 rows added at index 4 are removed as 6, 5 and
                            // then 4.
                            dgvPrgList.Rows.RemoveAt(listHitoryML[iHistPosML].iAftIndex + i);
                        }
                        // The steps' row data goes with the rows, one slot a row, as Delete does it.
                        DeleteRowInfo(listHitoryML[iHistPosML].iAftIndex, listHitoryML[iHistPosML].liAftPrgLine.Count);
                        // The handler is attached again only after the rows and their stored data
                        // agree once more.
                        dgvPrgList.SelectionChanged += dgvPrgList_SelectionChanged;
                        dgvPrgList.ClearSelection();
                        // The current column is kept, and the current row becomes whatever now
                        // sits at the first removed index, which is the row after the block or the
                        // new-row placeholder.
                        dgvPrgList.CurrentCell = dgvPrgList.Rows[listHitoryML[iHistPosML].iAftIndex].Cells[dgvPrgList.CurrentCell.ColumnIndex];
                        dgvPrgList.Rows[listHitoryML[iHistPosML].iAftIndex].Selected = true;
                        break;
                    case eOperation.del:                    // 削除
                        dgvPrgList.SelectionChanged -= dgvPrgList_SelectionChanged;
                        // The steps' row data makes room for the rows, one slot a row, and each
                        // row gets back the row data that it took along when it was deleted.
                        InsertRowInfo(listHitoryML[iHistPosML].iPreIndex, listHitoryML[iHistPosML].liPrePrgLine.Count);
                        // 削除された行を挿入
                        for (int i = 0; i < listHitoryML[iHistPosML].liPrePrgLine.Count; i++)
                        {
                            // Rows go back top-down at iPreIndex + i, so they return in their
                            // original order.
                            dgvPrgList.Rows.Insert(listHitoryML[iHistPosML].iPreIndex + i,
                                new object[] { listHitoryML[iHistPosML].liPrePrgLine[i].strExecNo, listHitoryML[iHistPosML].liPrePrgLine[i].strCmd,
                                             listHitoryML[iHistPosML].liPrePrgLine[i].strPrm} );
                            SetRowInfo(listHitoryML[iHistPosML].iPreIndex + i, listHitoryML[iHistPosML].liPrePrgLine[i]);
                            // Selecting rows while inserting is undone by ClearSelection and the
                            // CurrentCell change below, so the selection is set again afterwards.
                            dgvPrgList.Rows[listHitoryML[iHistPosML].iPreIndex + i].Selected = true;
                        }
                        dgvPrgList.SelectionChanged += dgvPrgList_SelectionChanged;
                        dgvPrgList.ClearSelection();
                        dgvPrgList.CurrentCell = dgvPrgList.Rows[listHitoryML[iHistPosML].iPreIndex].Cells[dgvPrgList.CurrentCell.ColumnIndex];

                        // 選択再設定
                        for (int i = 0; i < listHitoryML[iHistPosML].liPrePrgLine.Count; i++)
                        {
                            // The whole restored block is selected again so that it is visible as
                            // the result of the undo.
                            dgvPrgList.Rows[listHitoryML[iHistPosML].iPreIndex + i].Selected = true;
                        }
                        break;
                    case eOperation.mod:                    // 修正
                        // 値を無理やり変更
                        dgvPrgList.Rows[listHitoryML[iHistPosML].iPreIndex].Cells[0].Value = listHitoryML[iHistPosML].liPrePrgLine[0].strExecNo;
                        dgvPrgList.Rows[listHitoryML[iHistPosML].iPreIndex].Cells[1].Value = listHitoryML[iHistPosML].liPrePrgLine[0].strCmd;
                        dgvPrgList.Rows[listHitoryML[iHistPosML].iPreIndex].Cells[2].Value = listHitoryML[iHistPosML].liPrePrgLine[0].strPrm;
                        // The step's row data goes back too; selected again, the step's panel shows it.
                        SetRowInfo(listHitoryML[iHistPosML].iPreIndex, listHitoryML[iHistPosML].liPrePrgLine[0]);
                        // 新規行追加していたら削除
                        if (true == listHitoryML[iHistPosML].bAddrow)
                        {
                            // When the modification had created a new row, that row is removed
                            // after the old values have been written into it.
                            dgvPrgList.Rows.RemoveAt(listHitoryML[iHistPosML].iPreIndex);
                        }
                        dgvPrgList.ClearSelection();
                        // The SelectionChanged handler stays attached in this case, so setting
                        // CurrentCell can raise it right away.
                        dgvPrgList.CurrentCell = dgvPrgList.Rows[listHitoryML[iHistPosML].iPreIndex].Cells[dgvPrgList.CurrentCell.ColumnIndex];
                        dgvPrgList.Rows[listHitoryML[iHistPosML].iPreIndex].Selected = true;
                        break;
                    case eOperation.move:                   // 移動
                        // As in Up and Down, the selection's handler waits for the row data.
                        dgvPrgList.SelectionChanged -= dgvPrgList_SelectionChanged;
                        // 移動した行を削除
                        for (int i = listHitoryML[iHistPosML].liPrePrgLine.Count - 1; i >= 0; i--)
                        {
                            // The moved block is removed from its new place from the bottom up;
                            // for example 2 rows moved to index 5 are removed as 6 and then 5.
                            dgvPrgList.Rows.RemoveAt(listHitoryML[iHistPosML].iAftIndex + i);
                        }
                        // The steps' row data moves back before the rows are inserted and selected,
                        // as Up and Down swap it.
                        MoveRowInfo(listHitoryML[iHistPosML].iAftIndex, listHitoryML[iHistPosML].iPreIndex, listHitoryML[iHistPosML].liPrePrgLine.Count);

                        // 移動された行を挿入
                        for (int i = 0; i < listHitoryML[iHistPosML].liPrePrgLine.Count; i++)
                        {
                            // The saved pre-move lines are inserted top-down at the original
                            // index.
                            dgvPrgList.Rows.Insert(listHitoryML[iHistPosML].iPreIndex + i,
                                new object[] { listHitoryML[iHistPosML].liPrePrgLine[i].strExecNo, listHitoryML[iHistPosML].liPrePrgLine[i].strCmd,
                                             listHitoryML[iHistPosML].liPrePrgLine[i].strPrm } );
                            dgvPrgList.Rows[listHitoryML[iHistPosML].iPreIndex + i].Selected = true;
                        }
                        dgvPrgList.SelectionChanged += dgvPrgList_SelectionChanged;
                        dgvPrgList.ClearSelection();
                        dgvPrgList.CurrentCell = dgvPrgList.Rows[listHitoryML[iHistPosML].iPreIndex].Cells[dgvPrgList.CurrentCell.ColumnIndex];

                        //　選択再設定
                        for (int i = 0; i < listHitoryML[iHistPosML].liPrePrgLine.Count; i++)
                        {
                            dgvPrgList.Rows[listHitoryML[iHistPosML].iPreIndex + i].Selected = true;
                        }
                        break;
                }

                // Decrementing only after the replay keeps iHistPosML pointing at the last applied
                // entry.
                iHistPosML--;
                m_bInHistry = false;
            }
            // The title is refreshed whether or not an entry was undone.
            UpdateTitle();
        }

        //----------------------------------------------------------------------
        // やり直し
        //----------------------------------------------------------------------
        private void Redo()
        {
            if (bIsCmdExec)
            {
                return;
            }
            // 編集中の場合確定する
            if (dgvPrgList.EditingControl != null) dgvPrgList.EndEdit();

            // Redo applies the entry just after iHistPosML when one exists, using the after-state
            // recorded in it, and moves the position up by one.
            if (iHistPosML < (listHitoryML.Count - 1))
            {
                m_bInHistry = true;
                switch (listHitoryML[iHistPosML + 1].ope)
                {
                    case eOperation.add:                    // 追加
                        dgvPrgList.SelectionChanged -= dgvPrgList_SelectionChanged;
                        // Room for the stored row data is made first so that SetRowInfo has a slot
                        // for each inserted row.
                        InsertRowInfo(listHitoryML[iHistPosML + 1].iAftIndex, listHitoryML[iHistPosML + 1].liAftPrgLine.Count);
                        // 行挿入　リバースにしているので上から挿入
                        for (int i = 0; i < listHitoryML[iHistPosML + 1].liAftPrgLine.Count; i++)
                        {
                            // The added lines are inserted top-down at iAftIndex, which restores
                            // their recorded order.
                            dgvPrgList.Rows.Insert(listHitoryML[iHistPosML + 1].iAftIndex + i,
                                new object[] { listHitoryML[iHistPosML + 1].liAftPrgLine[i].strExecNo, listHitoryML[iHistPosML + 1].liAftPrgLine[i].strCmd,
                                             listHitoryML[iHistPosML + 1].liAftPrgLine[i].strPrm} );
                            // Each re-added row gets back the stored data recorded for it.
                            SetRowInfo(listHitoryML[iHistPosML + 1].iAftIndex + i, listHitoryML[iHistPosML + 1].liAftPrgLine[i]);
                        }
                        dgvPrgList.SelectionChanged += dgvPrgList_SelectionChanged;
                        dgvPrgList.ClearSelection();
                        dgvPrgList.CurrentCell = dgvPrgList.Rows[listHitoryML[iHistPosML + 1].iAftIndex].Cells[dgvPrgList.CurrentCell.ColumnIndex];
                        // 選択再設定
                        for (int i = 0; i < listHitoryML[iHistPosML + 1].liAftPrgLine.Count; i++)
                        {
                            dgvPrgList.Rows[listHitoryML[iHistPosML + 1].iAftIndex + i].Selected = true;
                        }
                        break;
                    case eOperation.del:                    // 削除
                        dgvPrgList.SelectionChanged -= dgvPrgList_SelectionChanged;
                        // 削除　リバースにしているので下から消していく
                        for (int i = listHitoryML[iHistPosML + 1].liPrePrgLine.Count - 1; i >= 0; i--)
                        {
                            // The deleted block is removed from the bottom up, starting at
                            // iPreIndex + count - 1.
                            dgvPrgList.Rows.RemoveAt(listHitoryML[iHistPosML + 1].iPreIndex + i);
                        }
                        // The stored row data is removed for the same range after the grid rows
                        // are gone.
                        DeleteRowInfo(listHitoryML[iHistPosML + 1].iPreIndex, listHitoryML[iHistPosML + 1].liPrePrgLine.Count);
                        dgvPrgList.SelectionChanged += dgvPrgList_SelectionChanged;
                        dgvPrgList.ClearSelection();
                        // The row now at iPreIndex, the one after the deleted block, becomes
                        // current and selected.
                        dgvPrgList.CurrentCell = dgvPrgList.Rows[listHitoryML[iHistPosML + 1].iPreIndex].Cells[dgvPrgList.CurrentCell.ColumnIndex];
                        dgvPrgList.Rows[listHitoryML[iHistPosML + 1].iPreIndex].Selected = true;
                        break;
                    case eOperation.mod:                    // 修正
                        // 入力場所が存在しなければ追加
                        if (true == listHitoryML[iHistPosML + 1].bAddrow)
                        {
                            // When the original edit had created a row, a row is added again
                            // before the recorded values are written at iAftIndex.
                            dgvPrgList.Rows.Add();
                        }
                        // 値を無理やり変更
                        dgvPrgList.Rows[listHitoryML[iHistPosML + 1].iAftIndex].Cells[0].Value = listHitoryML[iHistPosML + 1].liAftPrgLine[0].strExecNo;
                        dgvPrgList.Rows[listHitoryML[iHistPosML + 1].iAftIndex].Cells[1].Value = listHitoryML[iHistPosML + 1].liAftPrgLine[0].strCmd;
                        dgvPrgList.Rows[listHitoryML[iHistPosML + 1].iAftIndex].Cells[2].Value = listHitoryML[iHistPosML + 1].liAftPrgLine[0].strPrm;
                        // The stored data follows the cell values, so the row's panel shows the
                        // modified state when selected.
                        SetRowInfo(listHitoryML[iHistPosML + 1].iAftIndex, listHitoryML[iHistPosML + 1].liAftPrgLine[0]);

                        dgvPrgList.ClearSelection();
                        dgvPrgList.CurrentCell = dgvPrgList.Rows[listHitoryML[iHistPosML + 1].iAftIndex].Cells[dgvPrgList.CurrentCell.ColumnIndex];
                        dgvPrgList.Rows[listHitoryML[iHistPosML + 1].iAftIndex].Selected = true;
                        break;
                    case eOperation.move:                   // 移動
                        dgvPrgList.SelectionChanged -= dgvPrgList_SelectionChanged;
                        // 移動の取り消し
                        // 移動前の行を削除
                        for (int i = listHitoryML[iHistPosML + 1].liAftPrgLine.Count - 1; i >= 0; i--)
                        {
                            // The block is taken out of its original place from the bottom up,
                            // starting at iPreIndex + count - 1.
                            dgvPrgList.Rows.RemoveAt(listHitoryML[iHistPosML + 1].iPreIndex + i);
                        }
                        // The stored data moves from the original index to the target index before
                        // the rows are inserted there.
                        MoveRowInfo(listHitoryML[iHistPosML + 1].iPreIndex, listHitoryML[iHistPosML + 1].iAftIndex, listHitoryML[iHistPosML + 1].liAftPrgLine.Count);
                        // 移動後の行を挿入
                        for (int i = 0; i < listHitoryML[iHistPosML + 1].liAftPrgLine.Count; i++)
                        {
                            // The after-move lines go in top-down at iAftIndex, and the whole
                            // block is selected again below.
                            dgvPrgList.Rows.Insert(listHitoryML[iHistPosML + 1].iAftIndex + i,
                                new object[] { listHitoryML[iHistPosML + 1].liAftPrgLine[i].strExecNo, listHitoryML[iHistPosML + 1].liAftPrgLine[i].strCmd,
                                             listHitoryML[iHistPosML + 1].liAftPrgLine[i].strPrm } );
                        }
                        dgvPrgList.SelectionChanged += dgvPrgList_SelectionChanged;
                        dgvPrgList.ClearSelection();
                        dgvPrgList.CurrentCell = dgvPrgList.Rows[listHitoryML[iHistPosML + 1].iAftIndex].Cells[dgvPrgList.CurrentCell.ColumnIndex];

                        // 選択再設定
                        for (int i = 0; i < listHitoryML[iHistPosML + 1].liAftPrgLine.Count; i++)
                        {
                            dgvPrgList.Rows[listHitoryML[iHistPosML + 1].iAftIndex + i].Selected = true;
                        }
                        break;
                }

                // The position moves up only after the entry has been applied.
                iHistPosML++;
                m_bInHistry = false;
            }
            UpdateTitle();
        }

        //----------------------------------------------------------------------
        // タイトルバーの再構築
        //----------------------------------------------------------------------
        private void UpdateTitle()
        {
            if ("" == strWorkFileName)
            {
                return;
            }
        }

       
        //----------------------------------------------------------------------
        //  パフォーマンスのデバイス情報を取得
        //----------------------------------------------------------------------
        public bool StartCommunicat()
        {
            // Returns whatever the client's health-check start reports.
            return (m_clsHttpClient.StartHealthCheck());
        }

        //----------------------------------------------------------------------
        //  接続状況(表示信号の受け皿)
        //----------------------------------------------------------------------
        public void SetConnStatus(bool bStatus, string strMsg)
        {
            // A call from another thread is run again on the UI thread with the same arguments,
            // and Invoke blocks the caller until that call returns.
            if (this.InvokeRequired == true)
            {
                this.Invoke(new SetConnStatusCallback(SetConnStatus), new object[] { bStatus, strMsg });
            }
        }

        //----------------------------------------------------------------------
        //  通信ファイナライズ
        //----------------------------------------------------------------------
        public void FinalizeCommunicat()
        {
            // Connection shutdown is passed straight to the HTTP client.
            m_clsHttpClient.FinalizeConnect();
        }

        //----------------------------------------------------------------------
        //  スレッド比較処理施術
        //----------------------------------------------------------------------
        public bool WaitFinThread()
        {
            // Returns the client's result unchanged.
            return m_clsHttpClient.WaitFinThread();
        }

        //----------------------------------------------------------------------
        //  スレッド比較処理施術
        //----------------------------------------------------------------------
        public bool WaitHttpResponseThread()
        {
            // Stays false when the call throws, which ends the monitor loop below.
            bool bRet = false;

            try
            {
                if (this.InvokeRequired == true)
                {
                    // From a worker thread this same method runs on the UI thread, where the else
                    // branch calls the client, and Invoke returns that bool to the caller.
                    bRet = (bool)this.Invoke(new WaitHttpResponseThreadCallback(WaitHttpResponseThread), null);
                }
                else
                {
                    // This branch runs only on the UI thread, so the client's wait runs there too.
                    bRet = m_clsHttpClient.WaitHttpResponseThread();
                }
            }
            catch (Exception ex)
            {

            }
            return bRet;
        }

        //----------------------
        //  スレッド監視
        //----------------------
        private void LoopWaitHttpResponseThread()
        {
            //----------------------
            //  監視ループ
            //----------------------
            do
            {
                // Repeats until the response wait reports false.
                if (WaitHttpResponseThread() == false)
                {
                    // The loop adds no delay of its own; each pass lasts as long as one client
                    // wait, and the first false ends it.
                    break;
                }
            } while (true);
        }

        //----------------------------------------------------------------------
        //  通信中のチェック
        //----------------------------------------------------------------------
        public bool IsConnecting()
        {
            // Forwards to the HTTP client's connecting check.
            return m_clsHttpClient.IsConnecting();
        }

        //----------------------------------------------------------------------
        //  通信処理中のチェック
        //----------------------------------------------------------------------
        public bool IsProcRunning()
        {
            // Forwards to the HTTP client's processing check.
            return m_clsHttpClient.IsProcRunning();
        }

        //----------------------------------------------------------------------
        // 設定
        //----------------------------------------------------------------------
        private void 設定SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec)
            {
                return;
            }

            // The dialog gets false, the active manager and the saved robot IP from the settings,
            // and its result is not used here.
            frmSettingDlg dlgSetting = new frmSettingDlg(false,
                                        m_clsActiveManager,
                                        Settings.Default.strPalroIP);
            dlgSetting.ShowDialog();
        }

        //----------------------------------------------------------------------
        // 終了
        //----------------------------------------------------------------------
        private void frmTinyCommand_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while a command run is active.
            if (bIsCmdExec)
            {
                e.Cancel = true;
                return;
            }

            // Function controls are switched before the prompt, and each path that cancels the
            // close switches them back with false.
            EnabledFunctionCtrl(true);

            // Unsaved work means the history position differs from the saved one or
            // CheckChangeValue reports a change; for example, saved at 3 and then two edits make
            // it 5 and the prompt appears, while undoing both returns it to 3.
            if ((iSavePosML != iHistPosML) || (CheckChangeValue()))
            {
                //==============================
                // 編集後状態の場合
                //==============================
                DialogResult enmChk = MessageBox.Show("作成中のToDoを覚えますか？",
                                    strAplname,
                                    MessageBoxButtons.YesNoCancel,
                                    MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button1);
                // Cancel keeps the form open and leaves all work as it is.
                if (enmChk == DialogResult.Cancel)
                {
                    EnabledFunctionCtrl(false);
                    //-----------
                    // 戻る
                    //-----------
                    e.Cancel = true;
                    return;
                }
                else if (enmChk == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The save mode is set around SaveSceData so that an UpdateFile call made
                    // during it records iSavePosML, and the mode is cleared right after.
                    m_exec_cmd = REQ_MODE_SCE_SAVE;
                    bool bRet = SaveSceData();
                    m_exec_cmd = string.Empty;
                    // A failed save keeps the form open so the work is not lost; answering No
                    // falls through and closes without saving.
                    if (!bRet)
                    {
                        EnabledFunctionCtrl(false);
                        this.Cursor = Cursors.Default;
                        //-----------
                        // 戻る
                        //-----------
                        e.Cancel = true;
                        return;
                    }
                }

            }
            this.Cursor = Cursors.WaitCursor;

            // 写真
            try
            {
                // The temporary photo and sound files are deleted and then their folders; a folder
                // delete fails if anything else is still in it, and the catch then skips the
                // remaining steps of this block.
                if (File.Exists(m_strImgFile))
                {
                    File.Delete(m_strImgFile);
                }
                if (File.Exists(m_strSndFile))
                {
                    File.Delete(m_strSndFile);
                }

                if (Directory.Exists(Path.GetDirectoryName(m_strImgFile)))
                {
                    Directory.Delete(Path.GetDirectoryName(m_strImgFile));
                }
                if (Directory.Exists(Path.GetDirectoryName(m_strSndFile)))
                {
                    Directory.Delete(Path.GetDirectoryName(m_strSndFile));
                }
            }
            catch (Exception exImgFile)
            {
            }

            // バージョンチェックスレッドが動いていたら終了させる
            if (thrdCheckVersion != null)
            {
                // The version-check thread is aborted and its reference cleared before the form
                // goes away.
                thrdCheckVersion.Abort();
                thrdCheckVersion = null;
            }
            if (m_bConnect == true)
            {
                // An open robot connection is closed as part of closing.
                Disconnect();
            }
            this.Cursor = Cursors.Default;
        }

        //----------------------------------------------------------------------
        // 画像表示
        //----------------------------------------------------------------------
        internal void DrawImageData()
        {
            try
            {
                // A call from a worker thread is moved to the UI thread, because it updates
                // picture boxes.
                if (this.InvokeRequired == true)
                {
                    this.Invoke(new DrawImageDataCallback(DrawImageData));
                }
                else
                {
                    //プレビューONの場合
                    if ((m_bPreviewFlg == true) && (File.Exists(m_strImgFile)))
                    {
                        // This stream is used only to check whether the file is empty.
                        FileStream imgStream = new FileStream(m_strImgFile, FileMode.Open, FileAccess.Read);
                        if (0 < imgStream.Length)
                        {
                            // The image keeps its own copy of the bytes, which it reads while it lives.
                            pbPhoto.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(m_strImgFile)));
                            if (m_preview_line_list.ContainsKey(m_imgline))
                            {
                                int nPreivewLine = m_preview_line_list[m_imgline];
                                if (m_image_info_list.ContainsKey(nPreivewLine))
                                {
                                    PictureBox picPrevBox;
                                    picPrevBox = m_image_info_list[nPreivewLine];
                                    // The row's box gets its own clone, so the main photo box and
                                    // the row preview do not share one Image object.
                                    picPrevBox.Image = (Image)pbPhoto.Image.Clone();
                                    m_image_info_list[nPreivewLine] = picPrevBox;
                                }
                            }
                        }
                        imgStream.Close();
                        // The photo file is deleted after it is shown, even when it was empty, so
                        // the same file is not shown twice.
                        File.Delete(m_strImgFile);
                    }
                }
            }
            catch (Exception e2)
            {
            }
        }

        //----------------------------------------------------------------------
        // サウンドを保存
        //----------------------------------------------------------------------
        internal void EnableWavPlayBtn()
        {
            try
            {
                if (this.InvokeRequired == true)
                {
                    this.Invoke(new EnableWavPlayBtnCallback(EnableWavPlayBtn));
                }
                else if (true == File.Exists(m_strSndFile))
                {
                    // Play and stop are enabled only for a non-empty sound file; this method never
                    // disables them.
                    FileStream sndStream = new FileStream(m_strSndFile, FileMode.Open, FileAccess.Read);
                    if (0 < sndStream.Length)
                    {
                        btnPlay.Enabled = true;
                        btnStop.Enabled = true;
                    }
                    sndStream.Close();
                }
            }
            catch (Exception e2)
            {
            }
        }

        //----------------------------------------------------------------------
        // 画像を保存
        //----------------------------------------------------------------------
        private void 画像を保存IToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec)
            {
                return;
            }

            // SaveImgFile checks for the photo file itself and reports when there is none.
            SaveImgFile(sender, e);
        }

        //----------------------------------------------------------------------
        // imgファイル保存処理
        //----------------------------------------------------------------------
        private void SaveImgFile(object sender, EventArgs e)
        {
            // The temporary photo file exists only until DrawImageData has shown it while preview
            // is on, so this message can appear after a photo was seen.
            if (true != File.Exists(m_strImgFile))
            {
                // 存在しない場合は保存できるものがない旨を通知する
                MessageBox.Show("保存できる画像がありません。",
                            strAplname,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                return;
            }

            saveFileDialog1.Title = "画像を保存";
            saveFileDialog1.FileName = "PHOTO.jpg";
            saveFileDialog1.Filter
                = "画像ファイル (*.jpg)|*.jpg";
            DialogResult enmResult = saveFileDialog1.ShowDialog();
            if (DialogResult.OK == enmResult)
            {
                // The copy overwrites an existing file at the chosen path.
                File.Copy(m_strImgFile, saveFileDialog1.FileName, true);
            }
        }

        //----------------------------------------------------------------------
        // 音声を保存
        //----------------------------------------------------------------------
        private void 音声を保存WToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec)
            {
                return;
            }

            // SaveSndFile checks for the sound file itself and reports when there is none.
            SaveSndFile(sender, e);
        }

        //----------------------------------------------------------------------
        // 音声保存
        //----------------------------------------------------------------------
        private void SaveSndFile(object sender, EventArgs e)
        {
            if (true != File.Exists(m_strSndFile))
            {
                // 存在しない場合は保存できるものがない旨を通知する
                MessageBox.Show("保存できる音声がありません。",
                            strAplname,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                return;
            }

            saveFileDialog1.Title = "音声を保存";
            // The dialog suggests a fixed default name and offers only .wav files.
            saveFileDialog1.FileName = "SOUND.wav";
            saveFileDialog1.Filter
                = "音声ファイル (*.wav)|*.wav";
            DialogResult enmResult = saveFileDialog1.ShowDialog();
            if (DialogResult.OK == enmResult)
            {
                // The sound copy also overwrites an existing file.
                File.Copy(m_strSndFile, saveFileDialog1.FileName, true);
            }
        }

        //----------------------------------------------------------------------
        // コンテキストメニュー
        //----------------------------------------------------------------------
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The context menu is refused while a command runs, when no row is selected, or when
            // the command column offers only one choice.
            if (bIsCmdExec)
            {
                e.Cancel = true;
                return;
            }
            // 選択中の行がない場合は表示しない
            if (0 == dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected))
            {
                e.Cancel = true;
                return;
            }
            // 命令に選択肢がない場合は表示しない
            if (1 == clmCmdStr.Items.Count)
            {
                e.Cancel = true;
                return;
            }

            // 編集中は編集を確定する
            dgvPrgList.EndEdit();

            // コンテキストメニュー表示座標を取得する
            Point Pos = MousePosition;
            // The screen mouse position is converted to the source control's client coordinates
            // and then hit-tested on the grid.
            Point ClientPos = contextMenuStrip1.SourceControl.PointToClient(Pos);

            DataGridView.HitTestInfo hti = dgvPrgList.HitTest(ClientPos.X, ClientPos.Y);

            // 行が未選択なら
            if (hti.RowIndex == -1)
            {
                // 表示しない
                e.Cancel = true;
                // A click outside any row, such as on the column headers, shows no menu.
                return;
            }

            // 行全体を選択する
            if (false == dgvPrgList.Rows[hti.RowIndex].Selected)
            {
                dgvPrgList.ClearSelection();
                dgvPrgList.Rows[hti.RowIndex].Selected = true;
            }
            dgvPrgList.CurrentCell = dgvPrgList.Rows[hti.RowIndex].Cells[hti.ColumnIndex];

            string strParam;
            strParam = string.Empty;
            if (hti.RowIndex < dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Visible))
            {
                strParam = (string)dgvPrgList.Rows[hti.RowIndex].Cells[1].Value;
            }

            // コンテクストメニューを構成する
            contextMenuStrip1.Items.Clear();
            // 行の挿入
            ToolStripMenuItem Menu1 = new ToolStripMenuItem("行の挿入(&I)");
            // コピー
            ToolStripMenuItem Menu2 = new ToolStripMenuItem("コピー(&C)");
            // 貼り付け
            ToolStripMenuItem Menu3 = new ToolStripMenuItem("貼り付け(&P)");
            // 削除
            ToolStripMenuItem Menu4 = new ToolStripMenuItem("削除(&D)");
            // 表示処理
            contextMenuStrip1.Items.AddRange(new
                ToolStripItem[] { Menu1, Menu2, Menu3, Menu4 });

            // イベントハンドラ
            Menu1.Click += new System.EventHandler(空行挿入IToolStripMenuItem1_Click);
            // The menu items are made again on every opening, so each set of items gets its
            // handlers only once.
            Menu2.Click += new System.EventHandler(コピーCToolStripMenuItem1_Click);
            Menu3.Click += new System.EventHandler(貼り付けPToolStripMenuItem1_Click);
            Menu4.Click += new System.EventHandler(削除DToolStripMenuItem1_Click);
            // Copy and paste are created and wired but hidden, so only insert and delete are
            // shown.
            Menu2.Visible = false;
            Menu3.Visible = false;
        }

        //----------------------------------------------------------------------
        // コンテキストメニューアイテム選択
        //----------------------------------------------------------------------
        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // TAGにパラメータ文字列が設定されていたら変更する
            if (e.ClickedItem.Tag != null)
            {
                // Only items that carry a stContextTag write its parameter into column 2 of the
                // tagged row; the four items built in the opening handler have no Tag, so clicking
                // them does nothing here.
                stContextTag contextTag = new stContextTag();
                contextTag = (stContextTag)e.ClickedItem.Tag;
                dgvPrgList.Rows[contextTag.rowindex].Cells[2].Value = contextTag.param;
            }
        }

        //----------------------------------------------------------------------
        // コピー
        //----------------------------------------------------------------------
        private void コピーCToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // No run guard here; the context menu is already refused from opening while a command
            // runs.
            Copy();
        }

        //----------------------------------------------------------------------
        // 貼り付け
        //----------------------------------------------------------------------
        private void 貼り付けPToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Paste();
        }

        //----------------------------------------------------------------------
        // 削除
        //----------------------------------------------------------------------
        private void 削除DToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Delete();
        }

        //----------------------------------------------------------------------
        // 行の挿入
        //----------------------------------------------------------------------
        private void 空行挿入IToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Insert();
        }

        //----------------------------------------------------------------------
        // 上へ移動
        //----------------------------------------------------------------------
        private void 上へ移動ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Up does the move and the handling of the stored row data.
            Up();
        }

        //----------------------------------------------------------------------
        // 下へ移動
        //----------------------------------------------------------------------
        private void 下へ移動ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Down();
        }

        //----------------------------------------------------------------------
        // パルロと接続する
        //----------------------------------------------------------------------
        private void pALROと接続するToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A second connect is ignored while connected or while a connection is being made.
            if ((m_bConnect == true) || (m_bInConnect == true))
            {
                return;
            }

            Connect();
        }

        //----------------------------------------------------------------------
        // パルロと切断する
        //----------------------------------------------------------------------
        private void pALROと切断するToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Disconnect is called without a check of the connection flags.
            Disconnect();
        }

        //----------------------------------------------------------------------
        // バージョン情報
        //----------------------------------------------------------------------
        private void バージョン情報AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec)
            {
                return;
            }
            // The About box is shown modally and its result is ignored.
            AboutBox dlgAbout = new AboutBox();
            dlgAbout.ShowDialog();
        }

        private void frmTinyCommand_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void 編集EToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
        }

        private void ファイルFToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Enabled states are worked out each time the menu opens, because the photo and sound
            // files come and go; the photo file is deleted once it has been shown in preview.
            画像を保存IToolStripMenuItem.Enabled = (File.Exists(m_strImgFile) == true);
            音声を保存WToolStripMenuItem.Enabled = (File.Exists(m_strSndFile) == true);
        }

        private void dgvPrgList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the column header row do nothing.
            if (e.RowIndex == -1)
            {
                return;
            }

            //---------------------------
            // パラメータに対する処理
            //---------------------------
            if (e.ColumnIndex == clmPrmStr.Index)
            {
                // 編集開始
                dgvPrgList.BeginEdit(false);
            }
            //---------------------------
            // コマンドに対する処理
            //---------------------------
            else if (e.ColumnIndex == clmCmdStr.Index)
            {
                // 編集開始
                dgvPrgList.BeginEdit(false);
                // DataGridViewComboBoxEditingControlの取得
                DataGridViewComboBoxEditingControl cb = dgvPrgList.EditingControl as DataGridViewComboBoxEditingControl;
                // Opening the list on the first double-click saves a further click to choose a
                // command; the cast gives null for other editing controls, so nothing happens
                // then.
                if (cb != null)
                {
                    // リストを下ろして表示する状態にする
                    cb.DroppedDown = true;
                }
            }
        }
    }
}
