/*
 * Covers four areas of the form: the results of saving and deleting a scenario, the
 * question-ending dialog and the text box that tracks question endings, choosing which command
 * panel is shown, and the motion list with its upload and download. Every request to the robot
 * sets up the same way. It clears the HTTP result codes, fills m_strPostdata, registers a query on
 * m_clsActiveManager and calls StartCommunicat. It then pumps messages with Application.DoEvents
 * until WaitHttpResponseThread returns false. Public entry points that may run on worker threads
 * call themselves again on the UI thread through Invoke with callback delegates. Fields such as
 * m_strHttpRescodeError and m_strHttpRescodeWarning are read after the wait to decide what the
 * user sees. LoadDataList fills m_aylstQuestionEnd from the yes/no rows, and both question
 * handlers search that list for known endings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;

using TinyCommandClient.Properties;

using Ionic.Zip;
using TinyCommandClient;

namespace TinyCommandClient
{
    public partial class frmTinyCommand : Form
    {

        /// <summary>
        /// 動作の保存が終了したことをフォームに描画させます。
        /// </summary>
        internal void DrawSceSaveResult(int nRet)
        {
            // Clears the pending command and, unless the response carried warning code 1001,
            // confirms the save to the user and records it as the saved state.
            try
            {
                // 別のスレッド処理からの操作である場合には、一度DrawSceSaveResultを呼び出して、再度、別スレッドからのコントロールの操作である場合には、Invoke以降の処理を行わないようにします。
                // ここを Invoke で実行された場合、「Invoke 以降を行わない」のではなく単純に処理の終わりの場所に飛ぶだけ。
                if (this.InvokeRequired)
                {
                    this.Invoke(new DrawSceSaveResultCallback(DrawSceSaveResult), new object[] { nRet });
                }
                else
                {
                    // m_exec_cmd is cleared first, so the pending save command is gone even when
                    // the warning branch returns early.
                    m_exec_cmd = string.Empty;
                    string strMessage = string.Empty;

                    // Warning code 1001 ends the method with no message and leaves
                    // m_strSelSceTitle and m_org_action_info unchanged, so the form keeps its
                    // earlier saved state.
                    if ("1001" == m_strHttpRescodeWarning)
                    {
                        return;
                    }
                    else
                    {
                        // The title is read from the text box at this moment, so the message shows
                        // whatever the box holds when the result is drawn.
                        string title = txtSceTitle.Text;
                        MessageBox.Show(string.Format("「{0}」を覚えました。", title), strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        m_strSelSceTitle = txtSceTitle.Text;

                        // Makes the current action info the recorded saved state held in
                        // m_org_action_info.
                        m_org_action_info = m_action_info;
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// パロの動作を削除します。
        /// </summary>
        public bool DeleteSceData(int nSceId)
        {
            // Stays false for a non-positive ID, when not connected, or on an exception thrown
            // before StartCommunicat returns; otherwise it holds StartCommunicat's result.
            bool ret = false;
            try
            {
                // 別のスレッド処理からの操作である場合には、一度DeleteSceDataを呼び出して、再度、別スレッドからのコントロールの操作である場合には、Invoke以降の処理を行わないようにします。
                // ここを Invoke で実行された場合、「Invoke 以降を行わない」のではなく単純に処理の終わりの場所に飛ぶだけ。
                if (this.InvokeRequired)
                {
                    // When this is called from another thread, the work runs on the UI thread and
                    // this call returns its result.
                    ret = (bool)this.Invoke(new DeleteSceDataCallback(DeleteSceData), new object[] { nSceId });
                }
                else
                {
                    // Only positive IDs are sent. Zero or negative IDs return false without any
                    // request.
                    if( 0 < nSceId )
                    {
                        // The ID is kept in m_nDelSceId so the post data, the local list removal
                        // and the dialog notification below all use the same value.
                        m_nDelSceId = nSceId;

                        // パロに送信
                        m_exec_cmd = REQ_MODE_SCE_DELETE;
                        // Result codes are cleared before the post data and query are set up, the
                        // same order every request in this file uses.
                        ClearHttpRescode();
                        m_strPostdata = string.Empty;

                        // The delete query is registered while m_strPostdata is still empty; the
                        // ID parameter is filled in only after this call.
                        m_clsActiveManager.SetQuery(true, "ReqMode_SceDelete", "");

                        // Post data is the ID parameter followed by the number, e.g. ID 12 gives
                        // SCE_SAVE_PARAM_ID followed by "12".
                        m_strPostdata = SCE_SAVE_PARAM_ID;
                        m_strPostdata += m_nDelSceId.ToString();

                        if (m_bConnect)
                        {
                            // StartCommunicat starts the request, and the loop keeps the window
                            // responsive with DoEvents until WaitHttpResponseThread returns false.
                            ret = StartCommunicat();

                            while (WaitHttpResponseThread())
                            {
                                Application.DoEvents();
                            }
                            m_exec_cmd = string.Empty;

                            //ネットワーク上から検索のSCEリストには存在する場合があるので、自分のリストから除く
                            m_sce_info_list.Remove(m_nDelSceId);

                            //別ウインドウへ通知
                            if (m_dlgSceList != null)
                            {
                                // The scenario list dialog, when it is open, is given the deleted
                                // ID through AddDeleteSceId.
                                m_dlgSceList.AddDeleteSceId(m_nDelSceId);
                            }

                            m_clsHttpClient.SetStopHealthCheck(true);
                        }
                        // Cleared again here so the disconnected path also leaves no pending
                        // command.
                        m_exec_cmd = string.Empty;
                    }
                }

            }
            catch (Exception)
            {
            }

            return ret;
        }

        /// <summary>
        /// 動作の削除が終了したことをフォームに描画させます。
        /// </summary>
        internal void DrawSceDeleteResult(int nRet)
        {
            try
            {
                // 別のスレッド処理からの操作である場合には、一度DrawSceDeleteResultを呼び出して、再度、別スレッドからのコントロールの操作である場合には、Invoke以降の処理を行わないようにします。
                // ここを Invoke で実行された場合、「Invoke 以降を行わない」のではなく単純に処理の終わりの場所に飛ぶだけ。
                if (this.InvokeRequired)
                {
                    // Marshals the call onto the UI thread through the callback delegate.
                    this.Invoke(new DrawSceDeleteResultCallback(DrawSceDeleteResult), new object[] { nRet });
                }

            }
            catch (Exception)
            {
            }
        }

        #region イベント

        private void lblQuestionEnd_MouseClick(object sender, MouseEventArgs e)
        {
            // Left-button clicks and double clicks both open the question-ending dialog. Other
            // buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                ShowQuestionEndDlg();
            }
        }
        private void lblQuestionEnd_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ShowQuestionEndDlg();
            }
        }

        private void ShowQuestionEndDlg()
        {
            // Nothing happens when the program grid has no current cell.
            if (dgvPrgList.CurrentCell != null)
            {
                int nCurRow = 0;

                // A selected row takes priority over the current cell's row when deciding which
                // program line is edited.
                if (0 < dgvPrgList.SelectedRows.Count)
                {
                    nCurRow = dgvPrgList.SelectedRows[0].Index;
                }
                else
                {
                    nCurRow = dgvPrgList.CurrentCell.RowIndex;
                }

                string qString = string.Empty;
                // The dialog opens only for rows that have conversation info in m_caiwa_info_list,
                // and the row's stored question ending seeds it.
                if (m_caiwa_info_list.ContainsKey(nCurRow))
                {
                    qString = m_caiwa_info_list[nCurRow].strQuestionEndText;

                    DrawQuestionEndDlg(qString);
                }
            }
        }

        private void DrawQuestionEndDlg(string strQuestionEndText = "")
        {
            // The using block disposes the dialog when it closes, whatever the result.
            using (dlgQuestionEnd clsDlgQuestionEnd = new dlgQuestionEnd(strQuestionEndText))
            {
                clsDlgQuestionEnd.Owner = this;

                Size baseSize = clsDlgQuestionEnd.Size;
                clsDlgQuestionEnd.StartPosition = FormStartPosition.Manual;
                Point questionPoint = pnlQuestion.PointToScreen(new Point(0, 0));   // パネルの表示座標取得
                Point titlePoint = txtSceTitle.PointToScreen(new Point(0, 0));      // タイトル欄の座標取得
                // Places the dialog's right edge 20 pixels left of the question panel, e.g. panel
                // at screen X 600 and dialog width 300 give X 280.
                int nDispX = questionPoint.X - clsDlgQuestionEnd.Width - 20;        // 左揃えの座標を算出
                int nDispY = titlePoint.Y + 2;                                      // 上揃えの座標を算出
                

                clsDlgQuestionEnd.Location = new Point(nDispX, nDispY);
                // The designer size read above is kept in width and grown by 22 pixels in height.
                clsDlgQuestionEnd.Size = new Size(baseSize.Width, baseSize.Height + 22);
                // The dialog receives the yes/no and other answer rows that LoadDataList loaded.
                clsDlgQuestionEnd.YesNoList = m_aryRow;
                clsDlgQuestionEnd.YesNoOtherList = m_aryOtherRow;

                if (DialogResult.OK == clsDlgQuestionEnd.ShowDialog())
                {
                    string strWork = string.Empty;

                    // TrimEnd with an empty char array trims trailing white space, the same as
                    // TrimEnd().
                    strWork = txtQuestion.Text.TrimEnd(new char[] { });
                    // Select-all plus Cut empties the box before the new text is built. Cut also
                    // places the old text on the clipboard.
                    txtQuestion.SelectAll();
                    txtQuestion.Cut();
                    // Only a question ending in the full-width question mark has an old ending to
                    // strip.
                    if (strWork.EndsWith("？"))
                    {
                        int nEndcharidx = -1;
                        // Among entries whose first string is a suffix, the smallest start index
                        // is kept, which is the longest matching ending. E.g. for "あますか？" with
                        // entries "か？" and "ますか？", LastIndexOf gives 3 and 1, so 1 wins and the
                        // text is cut to "あ".
                        foreach (string[] strEnd in m_aylstQuestionEnd)
                        {
                            // Empty rows are skipped so strEnd[0] is never read from a zero-length
                            // array.
                            if (0 < strEnd.Count())
                            {
                                if (strWork.EndsWith(strEnd[0]))
                                {
                                    int nIdx = strWork.LastIndexOf(strEnd[0]);
                                    if (-1 < nIdx)
                                    {
                                        if (nIdx < nEndcharidx || -1 == nEndcharidx)
                                        {
                                            nEndcharidx = nIdx;
                                        }
                                    }
                                }
                            }
                        }
                        if (-1 < nEndcharidx)
                        {
                            // With no match the text stays whole, and the new ending is appended
                            // after the existing question mark.
                            strWork = strWork.Substring(0, nEndcharidx);
                        }
                    }
                    strWork += clsDlgQuestionEnd.QuestionEndText;
                    // The box was emptied by Cut, so appending here sets the whole text. This
                    // raises TextChanged, whose handler underlines the new ending.
                    txtQuestion.Text += strWork;
                }
            }
        }
 
        private void lblOldFileOpen_MouseClick(object sender, MouseEventArgs e)
        {
            // ファイル選択ダイアログの設定
            openFileDialog1.Title = "ファイル選択";
            // The shared openFileDialog1 is set up again for .plr files each time, and FileName is
            // cleared so an earlier choice is not offered.
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "プログラムファイル(plr)|*.plr|すべてのファイル|*.*";
            // ダイアログ表示
            openFileDialog1.ShowDialog();
        }

        /// <summary>
        /// テキストに入力があった場合
        /// </summary>
        private void txtQuestion_TextChanged(object sender, EventArgs e)
        {
            // -1 means no row. The method returns before using it if neither a selected row nor a
            // current cell exists.
            int nCurRow = -1;
            if (0 < dgvPrgList.SelectedRows.Count)
            {
                nCurRow = dgvPrgList.SelectedRows[0].Index;
            }
            else
            {
                if (null == dgvPrgList.CurrentCell)
                {
                    return;
                }
                nCurRow = dgvPrgList.CurrentCell.RowIndex;
            }

            // Trailing white space is dropped for the checks below, but the grid cell is written
            // from the untrimmed box text.
            string strQuestion = txtQuestion.Text.TrimEnd(new char[] { });
            // An empty question resets the row's conversation info and writes the empty text to
            // column 2.
            if (string.Empty == strQuestion)
            {
                CreateCaiwaInfo("", true);
                dgvPrgList.Rows[nCurRow].Cells[2].Value = txtQuestion.Text;
                return;
            }
            else if ("ここに質問を入力してください。" == strQuestion)
            {
                // ヒント文字だったら何もしない
                return;
            }

            // 使用可能な文字だけにする
            if (ReplaceInvalidString(sender, e, false))
            {
                return;
            }

            System.Drawing.Font clsChangeFont = null;
            int nCaretPos = 0;
            // The caret is taken as the end of the current selection and restored at the end, so
            // typing continues where it was after the text is rewritten.
            nCaretPos = txtQuestion.SelectionStart + txtQuestion.SelectionLength;

            if (strQuestion.EndsWith("？"))
            {
                // This is the same longest-suffix search as in DrawQuestionEndDlg, but strWork
                // also records which ending matched so CreateCaiwaInfo receives it.
                int nEndcharidx = -1;
                string strWork = string.Empty;
                foreach (string[] strEnd in m_aylstQuestionEnd)
                {
                    if (0 < strEnd.Count())
                    {
                        if (strQuestion.EndsWith(strEnd[0]))
                        {
                            int nIdx = strQuestion.LastIndexOf(strEnd[0]);
                            if (-1 < nIdx)
                            {
                                if (nIdx < nEndcharidx || -1 == nEndcharidx)
                                {
                                    nEndcharidx = nIdx;
                                    strWork = strEnd[0];
                                }
                            }
                        }
                    }
                }
                if (-1 < nEndcharidx)
                {
                    // Emptying the selection clears the box without touching the clipboard. It and
                    // the Text assignment both change the text, which raises TextChanged again.
                    txtQuestion.SelectAll();
                    // Rewriting the text removes the formatting of the old content before the
                    // ending is underlined again.
                    txtQuestion.SelectedText = string.Empty;
                    txtQuestion.Text = strQuestion;
                    // Selects from the ending's start onward and underlines it, e.g. "あますか？" gets
                    // "ますか？" underlined.
                    txtQuestion.Select(nEndcharidx, strQuestion.Length);
                    clsChangeFont = new Font(m_baseFont.FontFamily, m_baseFont.Size, m_baseFont.Style | FontStyle.Underline);
                    txtQuestion.SelectionFont = clsChangeFont;
                    clsChangeFont.Dispose();
                    // A recognised ending is stored as the question end with false as the second
                    // argument. No ending, or no question mark, passes an empty string with true.
                    CreateCaiwaInfo(strWork, false);
                }
                else
                {
                    CreateCaiwaInfo("", true);
                }
            }
            else
            {
                // Without a question mark the whole text is rewritten in the regular style,
                // removing any underline left from an earlier ending.
                txtQuestion.SelectAll();
                txtQuestion.SelectedText = string.Empty;
                txtQuestion.Text = strQuestion;
                txtQuestion.SelectionStart = txtQuestion.Text.Length;
                txtQuestion.SelectAll();
                clsChangeFont = new Font(m_baseFont.FontFamily, m_baseFont.Size, m_baseFont.Style | FontStyle.Regular);
                txtQuestion.SelectionFont = clsChangeFont;
                clsChangeFont.Dispose();
                CreateCaiwaInfo("", true);
            }
            // Resets the insertion style to the regular font and base colour with nothing
            // selected, so the next typed characters are not underlined.
            txtQuestion.DeselectAll();
            clsChangeFont = new Font(m_baseFont.FontFamily, m_baseFont.Size, m_baseFont.Style | FontStyle.Regular);
            txtQuestion.SelectionFont = clsChangeFont;
            clsChangeFont.Dispose();
            txtQuestion.SelectionColor = m_baseColor;
            txtQuestion.Select(nCaretPos, 0);

            if (-1 < nCurRow)
            {
                // The grid's column 2 mirrors the question text for the row.
                dgvPrgList.Rows[nCurRow].Cells[2].Value = txtQuestion.Text;
            }
        }

        /// <summary>
        /// プログラムコードに応じてコマンドの編集部分を表示する
        /// </summary>
        private void VisibleCmdPanel(string strCmd)
        {
            // Each flag maps to one editing panel. All start false, so a command name matching no
            // branch hides every panel.
            bool bIsQuestion = false;
            bool bIsMotion = false;
            bool bIsLed = false;
            bool bIsSound = false;
            bool bIsPhoto = false;
            bool bIsWalk = false;
            bool bIsTurn = false;
            bool bIsPause = false;
            bool bIsVolume = false;
            bool bIsTalk = false;
            bool bIsGoto = false;
            bool bIsNeck = false;
            bool bIsListen = false;
            bool bIsExecApp = false;

            if (EXEC_CMD_NAME_QUESTION == strCmd)
            {
                bIsQuestion = true;
            }
            else if (EXEC_CMD_NAME_MOTION == strCmd)
            {
                bIsMotion = true;
                // Plain motion commands place the motion panel exactly where the question panel
                // is, at its size.
                pnlMotion.Location = pnlQuestion.Location;
                pnlMotion.Size = pnlQuestion.Size;
            }
            else if (EXEC_CMD_NAME_TALK_MOTION == strCmd)
            {
                // Talk-with-motion shows both panels: a 166-pixel talk panel on top and the motion
                // panel filling the rest of the question panel's area below it.
                bIsMotion = true;
                bIsTalk = true;
                pnlTalk.Height = 166;
                // The text box fills the talk panel less its top offset and a 17-pixel margin,
                // e.g. top 40 gives 166 - 40 - 17 = 109.
                txtTalk.Height = pnlTalk.Height - txtTalk.Top - 17;
                lblLineTalk.Visible = true;
                // The motion panel is enabled in this branch only outside preview mode.
                if( false == m_bPreviewFlg )
                {
                    pnlMotion.Enabled = true;
                }
                int nWidth = 0;
                int nHeight = 0;
                Size sizeQuestion = pnlQuestion.Size;
                Size sizeTalk = pnlTalk.Size;
                nWidth = sizeQuestion.Width;
                // E.g. a question panel 400 high leaves 400 - 166 = 234 for the motion panel,
                // which is placed 166 pixels lower.
                nHeight = sizeQuestion.Height - sizeTalk.Height;
                pnlMotion.Size = new Size(nWidth, nHeight);
                pnlMotion.Location = new Point(pnlQuestion.Location.X, pnlQuestion.Location.Y + sizeTalk.Height);
            }
            else if (EXEC_CMD_NAME_STARTLED == strCmd || EXEC_CMD_NAME_STARTLED_OLD == strCmd)
            {
                // Both the current and the older LED command names open the LED panel.
                bIsLed = true;
            }
            else if (EXEC_CMD_NAME_PHOTO == strCmd )
            {
                bIsPhoto = true;
            }
            else if (EXEC_CMD_NAME_WALK == strCmd)
            {
                bIsWalk = true;
            }
            else if (EXEC_CMD_NAME_TURN == strCmd)
            {
                bIsTurn = true;
            }
            else if (EXEC_CMD_NAME_PAUSE == strCmd)
            {
                bIsPause = true;
            }
            else if (EXEC_CMD_NAME_VOLUME == strCmd)
            {
                bIsVolume = true;
            }
            else if (EXEC_CMD_NAME_TALK == strCmd)
            {
                bIsTalk = true;
                lblLineTalk.Visible = false;
                // Talk alone gives the talk panel the full question-panel height, with a 10-pixel
                // margin under the text box and the divider label hidden.
                pnlTalk.Height = pnlQuestion.Height;
                txtTalk.Height = pnlTalk.Height - txtTalk.Top - 10;
            }
            else if (EXEC_CMD_NAME_GOTO == strCmd)
            {
                bIsGoto = true;
            }
            else if (EXEC_CMD_NAME_NECKSP == strCmd)
            {
                bIsNeck = true;
            }
            else if (EXEC_CMD_NAME_LISTEN == strCmd)
            {
                bIsListen = true;
            }
            else if (EXEC_CMD_NAME_SOUND == strCmd)
            {
                bIsSound = true;
            }
            else if (EXEC_CMD_NAME_EXEC_APP == strCmd)
            {
                bIsExecApp = true;
            }

            pnlQuestion.Visible = bIsQuestion;


            pnlMotion.Visible = bIsMotion;
            if (bIsMotion)
            {
                // The new-motion and download-motion labels are shown only when m_bOldVersion is
                // false.
                if (m_bOldVersion)
                {
                    lblNewMotion.Visible = false;
                    lblDownloadMotion.Visible = false;
                }
                else
                {
                    lblNewMotion.Visible = true;
                    lblDownloadMotion.Visible = true;
                }
            }

            pnlLed.Visible = bIsLed;
            pnlPhoto.Visible = bIsPhoto;
            pnlWalk.Visible = bIsWalk;
            pnlTurn.Visible = bIsTurn;
            if (bIsTurn)
            {
                // The old and new turn sub-panels sit directly under label22, and m_bOldVersion
                // picks which one is shown. Both are hidden for any other command.
                if (m_bOldVersion)
                {
                    pnlTurnOld.Top = label22.Bottom;
                    pnlTurnOld.Visible = true;
                    pnlTurnNew.Visible = false;
                }
                else
                {
                    pnlTurnNew.Top = label22.Bottom;
                    pnlTurnOld.Visible = false;
                    pnlTurnNew.Visible = true;
                }
            }
            else
            {
                pnlTurnNew.Visible = false;
                pnlTurnOld.Visible = false;
            }
            pnlPause.Visible = bIsPause;
            pnlVolume.Visible = bIsVolume;
            pnlTalk.Visible = bIsTalk;
            pnlGoto.Visible = bIsGoto;
            pnlNeck.Visible = bIsNeck;
            pnlListen.Visible = bIsListen;
            pnlSound.Visible = bIsSound;
            pnlExecApp.Visible = bIsExecApp;
        }

        /// <summary>
        /// 指定したリストをTinyCommandPCから読込む
        /// </summary>
        public bool LoadDataList()
        {
            bool ret = false;
            try
            {
                // The wait cursor is restored in finally, even if a load throws.
                this.Cursor = Cursors.WaitCursor;
                // 別のスレッド処理からの操作である場合には、一度LoadDataListを呼び出して、再度、別スレッドからのコントロールの操作である場合には、Invoke以降の処理を行わないようにします。
                // ここを Invoke で実行された場合、「Invoke 以降を行わない」のではなく単純に処理の終わりの場所に飛ぶだけ。
                if (this.InvokeRequired)
                {
                    this.Invoke(new LoadDataListCallback(LoadDataList), new object[] { });
                }
                else
                {
                    // Every cached list is emptied first, so nothing from an earlier load remains
                    // in them before the requests below run.
                    m_motion_info_list.Clear();
                    m_led_info_list.Clear();
                    m_sound_info_list.Clear();
                    m_user_info_list.Clear();
                    m_sce_info_list.Clear();
                    m_download_motion_list.Clear();
                    m_exec_app_list.Clear();
                    m_todo_download_list.Clear();

                    // ハードウェア情報が先にないとOC版で動かない場合がある。

                    LoadList(REQ_MODE_GET_TOESENSOR);

                    // The remaining requests run one after another on this thread, each waiting
                    // for its response before the next starts.
                    LoadList(REQ_MODE_GET_SUPPORT_DOW);

                    LoadList(REQ_MODE_DOWNLOAD_TODO_LIST);
                    // ネットワーク接続は、1秒ぐらい掛かることがあるため一旦切り離す。
                    Task t = new Task(
                        () =>
                        {
                            SetDownloadTodoList();
                        }
                        );
                    // SetDownloadTodoList runs on a thread-pool task while the remaining lists
                    // load on this thread. t.Wait below joins it before the lists are finished.
                    t.Start();


                    LoadList(REQ_MODE_MOTION_LIST);

                    LoadList(REQ_MODE_LED_LIST);

                    LoadList(REQ_MODE_SOUND_LIST);

                    LoadList(REQ_MODE_USER_LIST);

                    LoadList(REQ_MODE_YESNO_LIST);

                    LoadList(REQ_MODE_YESNO_OTHER_LIST);

                    // m_exec_cmd is set only around the scenario list request and cleared right
                    // after it.
                    m_exec_cmd = REQ_MODE_SCE_LIST;
                    LoadList(REQ_MODE_SCE_LIST);
                    m_exec_cmd = string.Empty;

                    LoadList(REQ_MODE_DOWNLOAD_MOTION_LIST);

                    LoadList(REQ_MODE_RECORD_MOTION_TIME);

                    LoadList(REQ_MODE_EXEC_APP_LIST);

                    m_exec_cmd = string.Empty;
                    // The health check is stopped once, after the whole batch, rather than after
                    // each LoadList.
                    m_clsHttpClient.SetStopHealthCheck(true);

                    // Lists are drawn only after all requests have completed.
                    DrawMotionList();
                    DrawLedList();
                    DrawSoundList();
                    DrawExecList();

                    // The yes/no and other answer rows are appended to m_aylstQuestionEnd, the
                    // list of endings both question handlers search.
                    foreach( string[] Row in m_aryRow )
                    {
                        m_aylstQuestionEnd.Add(Row);
                    }
                    foreach (string[] Row in m_aryOtherRow)
                    {
                        m_aylstQuestionEnd.Add(Row);
                    }

                    // Wait rethrows a failure of the task as an AggregateException, which the
                    // catch below handles.
                    t.Wait();
                }

            }
            catch ( Exception e )
            {
                // Any exception, including one rethrown by t.Wait, only writes its message to the
                // console.
                Console.WriteLine("{0}", e.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            return ret;
        }

        /// <summary>
        /// 指定したリストをTinyCommandPCから読込む。
        /// </summary>
        public bool LoadList(string strCmd)
        {
            // Stays false when not connected or on an exception. Otherwise it holds
            // StartCommunicat's result.
            bool ret = false;
            try
            {
                // m_load_data names the list being requested for the duration of the call and is
                // cleared in finally, even if the request throws.
                m_load_data = strCmd;
                // 別のスレッド処理からの操作である場合には、一度LoadListを呼び出して、再度、別スレッドからのコントロールの操作である場合には、Invoke以降の処理を行わないようにします。
                // ここを Invoke で実行された場合、「Invoke 以降を行わない」のではなく単純に処理の終わりの場所に飛ぶだけ。
                if (this.InvokeRequired)
                {
                    // From another thread the load runs on the UI thread and this call returns
                    // its result.
                    ret = (bool)this.Invoke(new LoadListCallback(LoadList), new object[] { strCmd });
                }
                else
                {
                    ClearHttpRescode();
                    m_strPostdata = string.Empty;

                    // The query name is "ReqMode_" followed by the command constant's value.
                    m_clsActiveManager.SetQuery(true, "ReqMode_" + strCmd, "");

                    // When disconnected nothing is sent and the method returns false. Stopping the
                    // health check is left to callers.
                    if (m_bConnect)
                    {
                        ret = StartCommunicat();

                        while (WaitHttpResponseThread())
                        {
                            Application.DoEvents();
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                m_load_data = string.Empty;
            }

            return ret;
        }


        #endregion

        #region モーションリスト

        /// <summary>
        /// モーションリスト表示
        /// </summary>
        public void DrawMotionList()
        {
            int select_idx = -1;

            // The grid is rebuilt from scratch from m_motion_info_list on every call.
            grdMotion.Rows.Clear();

            // The user motion count is recomputed here. UpdateMotion and DownloadMotion compare it
            // with FILE_UPDATE_MAX_NUM.
            m_nCountUserMotion = 0;

            foreach (KeyValuePair<int, stDataInfo> info in m_motion_info_list)
            {
                CDataGridViewRow row = new CDataGridViewRow();

                // The row carries the motion's ID, title, file and type alongside its visible
                // cells.
                row.DataId = info.Key;
                row.DataTitle = info.Value.strTitle;
                row.DataFile = info.Value.strFile;
                row.DataType = info.Value.nDataType;

                // Cells must be created from the grid's columns before their values can be set.
                row.CreateCells(grdMotion);

                row.Cells[0].Value = info.Value.strTitle;

                // A non-zero data type marks a user motion. It shows an update date, a play button
                // and a delete button, and counts toward the limit. Type 0 rows get only play,
                // with a background image in the delete column.
                if (0 != row.DataType)
                {
                    row.Cells[1].Value = info.Value.strUpdate;
                    row.Cells[2].Value = Resources.item_play;
                    row.Cells[2].ToolTipText = "プレビュー";
                    row.Cells[3].Value = Resources.papientry_delete;
                    row.Cells[3].ToolTipText = "削除";

                    m_nCountUserMotion++;
                }
                else
                {
                    row.Cells[1].Value = "";
                    row.Cells[2].Value = Resources.item_play;
                    row.Cells[3].Value = Resources.default_backimage;
                    row.Cells[2].ToolTipText = "プレビュー";
                }

                row.Height = 32;

                grdMotion.Rows.Add(row);
            }

            grdMotion.Font = new Font("メイリオ", 9.75f);
            // Keeps the requested index if it still exists, otherwise falls back to the last row.
            // E.g. index 5 with 3 rows selects 2, index 0 with 4 rows selects 0, and index 0 with
            // no rows clears the selection.
            if (m_selected_index_motion < grdMotion.Rows.Count)
            {
                select_idx = m_selected_index_motion;
            }
            else if (0 != m_selected_index_motion && 0 < grdMotion.Rows.Count)
            {
                select_idx = grdMotion.Rows.Count - 1;
            }

            // A non-empty m_selected_file_motion clears every program line that uses that motion
            // file. The dictionary is copied first because m_line_info_list is rebuilt while
            // iterating.
            if (string.Empty != m_selected_file_motion)
            {
                SortedDictionary<int, stLineInfo> line_info = new SortedDictionary<int, stLineInfo>(m_line_info_list);

                m_line_info_list.Clear();
                foreach (KeyValuePair<int, stLineInfo> info in line_info)
                {
                    if (EXEC_CMD_NAME_MOTION == info.Value.strCmd)
                    {
                        // A motion line whose parameter equals the file gets its parameter and
                        // display text emptied, and its grid column 2 blanked.
                        if (m_selected_file_motion == info.Value.strParam)
                        {
                            stLineInfo line = info.Value;
                            line.strParam = string.Empty;
                            line.strDispText = string.Empty;
                            m_line_info_list.Add(info.Key, line);
                            dgvPrgList.Rows[info.Key].Cells[2].Value = string.Empty;
                        }
                        else
                        {
                            m_line_info_list.Add(info.Key, info.Value);
                        }
                    }
                    else if (EXEC_CMD_NAME_TALK_MOTION == info.Value.strCmd)
                    {
                        // Talk-with-motion parameters are "text,file". Only exactly two parts are
                        // checked, and a match keeps the text with a trailing comma, e.g.
                        // "hello,wave" becomes "hello,". Text containing another comma splits into
                        // more parts, and that line is kept as it is.
                        string[] strParam = info.Value.strParam.Split(new char[] { ',' });
                        if (2 == strParam.Length)
                        {
                            if (m_selected_file_motion == strParam[1])
                            {
                                stLineInfo line = info.Value;
                                line.strParam = strParam[0] + ",";
                                line.strDispText = string.Empty;
                                m_line_info_list.Add(info.Key, line);
                                dgvPrgList.Rows[info.Key].Cells[2].Value = string.Empty;
                            }
                            else
                            {
                                m_line_info_list.Add(info.Key, info.Value);
                            }
                        }
                        else
                        {
                            m_line_info_list.Add(info.Key, info.Value);
                        }
                    }
                    else
                    {
                        m_line_info_list.Add(info.Key, info.Value);
                    }
                }

            }

            // A valid index is selected and scrolled into view. Otherwise the grid has no
            // selection.
            if( 0 <= select_idx )
            {
                grdMotion.Rows[select_idx].Selected = true;
                grdMotion.FirstDisplayedScrollingRowIndex = select_idx;
            }
            else
            {
                grdMotion.ClearSelection();
            }

            // The selection index and file are one-shot inputs, reset after each draw so the next
            // redraw starts fresh.
            m_selected_index_motion = 0;
            m_selected_file_motion = string.Empty;
        }

        #endregion

        #region モーション

        /// <summary>
        /// モーション追加
        /// </summary>
        private void btnMotionUpload_Click(object sender, EventArgs e)
        {
            if (false == m_bConnect)
            {
                using (var dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    dlg.Owner = this;
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    dlg.ShowDialog();
                }
                return;
            }

            // Only a true result reloads the list. UpdateMotion returns false for a cancelled
            // dialog, a busy flag, the limit or a lost connection.
            if (true == UpdateMotion())
            {
                Cursor = Cursors.WaitCursor;
                // Controls are disabled while the motion list is reloaded and re-enabled before it
                // is drawn.
                EnabledControls(false);

                m_motion_info_list.Clear();
                LoadList(REQ_MODE_MOTION_LIST);

                EnabledControls(true);

                DrawMotionList();

                // The first row is selected after the redraw, replacing whatever selection
                // DrawMotionList restored.
                if (0 < grdMotion.RowCount)
                {
                    int idx = 0;
                    grdMotion.Rows[idx].Selected = true;
                    grdMotion.FirstDisplayedScrollingRowIndex = idx;
                }

                Cursor = Cursors.Default;
            }

            // bIsCmdExec is cleared after every click, including when UpdateMotion returned early,
            // so the next upload is not blocked.
            bIsCmdExec = false;
        }

        /// <summary>
        /// モーション登録
        /// </summary>
        public bool UpdateMotion()
        {
            //リスト変更中なら実行しない
            if (bIsCmdExec)
            {
                // A command already in progress makes this return false without showing a dialog.
                return false;
            }

            if (FILE_UPDATE_MAX_NUM <= m_nCountUserMotion)
            {
                string strError = "";
                strError = string.Format("ふやせる件数を超えています。削除してから、使用するモーションを登録してください。", m_strMotionTitle);
                MessageBox.Show(strError, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }

            // Marks a command as in progress. btnMotionUpload_Click clears the flag after this
            // returns.
            bIsCmdExec = true;

            string strFilePath = string.Empty;
            string strFileTitle = string.Empty;

            bool bValid = false;
            bool bExist = false;
            int nCheckMotionId = 0;
            stDataInfo motionInfo = new stDataInfo();
            bool ret = false;

            openFileDialog1.Title = "PALROモーションファイル選択";
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Filter = "PALROモーションファイル(*.act)|*.act";
            // The dialog loop repeats until a title is accepted or the dialog is cancelled. The
            // previous path is offered again each time.
            do
            {
                bExist = false;
                nCheckMotionId = 0;
                motionInfo = new stDataInfo();

                openFileDialog1.FileName = strFilePath;
                if (DialogResult.OK == openFileDialog1.ShowDialog())
                {
                    strFilePath = openFileDialog1.FileName;
                    strFileTitle = Path.GetFileNameWithoutExtension(strFilePath);

                    // There is no break, so if several entries share the title, the last one wins.
                    foreach (KeyValuePair<int, stDataInfo> info in m_motion_info_list)
                    {
                        if (strFileTitle == info.Value.strTitle)
                        {
                            bExist = true;
                            nCheckMotionId = info.Key;
                            motionInfo = info.Value;
                        }
                    }

                    if (true == bExist)
                    {
                        string strMsg = string.Empty;

                        // Type 0 (system) titles are rejected and the dialog reopens. Type 2 asks
                        // to overwrite, and No reopens it. Any other type leaves bValid false,
                        // which also reopens it.
                        switch (motionInfo.nDataType)
                        {
                            // パロのデフォルトデータの場合
                            case 0:
                                strMsg = string.Format("「{0}」はシステムデータとして既に存在します。\r\n他の名前を入力してください。", strFileTitle);
                                MessageBox.Show(strMsg, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                bValid = false;
                                strFileTitle = string.Empty;
                                break;

                            // パロのデータの場合
                            case 2:
                                strMsg = string.Format("「{0}」は既に存在します。\r\n上書きしますか？", strFileTitle);
                                if (DialogResult.Yes == MessageBox.Show(strMsg, strAplname, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                                {
                                    bValid = true;
                                }
                                else
                                {
                                    bValid = false;
                                }
                                break;

                            default:
                                break;
                        }
                    }
                    else
                    {
                        // 存在しない場合は正常に処理を進める
                        bValid = true;
                    }
                }
                else
                {
                    // Cancel leaves the loop with bValid false, so the method returns false.
                    bValid = false;
                    break;
                }
            }
            while (false == bValid);

            if (true == bValid)
            {
                // The connection is checked again after the dialogs. If it is lost, a message is
                // shown and false returned.
                if (false == m_bConnect)
                {
                    using (var dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                    {
                        SetDummyFocus();
                        dlg.Owner = this;
                        dlg.StartPosition = FormStartPosition.CenterScreen;
                        dlg.ShowDialog();
                    }
                    return false;
                }

                string strError = string.Empty;

                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    grdMotion.Enabled = false;
                    btnMotionUpload.Enabled = false;

                    m_strMotionTitle = strFileTitle;
                    string strSceFile = openFileDialog1.FileName;

                    ClearHttpRescode();
                    m_strPostdata = string.Empty;

                    m_clsActiveManager.SetQuery(true, "ReqMode_MotSave", "");

                    // The whole file is read into one byte array for the Base64 part of the post
                    // data.
                    FileStream fs = new FileStream(strSceFile, FileMode.Open, FileAccess.Read);
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, (int)fs.Length);
                    fs.Close();

                    //パロのデータの場合
                    m_strPostdata = SCE_SAVE_PARAM_ID;
                    m_strPostdata += nCheckMotionId.ToString();
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_TITLE;
                    m_strPostdata += Uri.EscapeDataString(strFileTitle);
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_FILE;
                    m_strPostdata += System.Convert.ToBase64String(bytes);

                    if (m_bConnect)
                    {
                        ret = StartCommunicat();

                        while (WaitHttpResponseThread())
                        {
                            Application.DoEvents();
                        }

                        m_clsHttpClient.SetStopHealthCheck(true);
                    }

                    // The grid and upload button are re-enabled on both the normal and the
                    // exception path, and the cursor in finally.
                    grdMotion.Enabled = true;
                    btnMotionUpload.Enabled = true;

                }
                catch (Exception)
                {
                    grdMotion.Enabled = true;
                    btnMotionUpload.Enabled = true;
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }

            return ret;
        }

        #endregion

        #region モーションダウンロード


        /// <summary>
        /// モーションダウンロードダイアログを表示
        /// </summary>
        private void lblMotionDownload_Click(object sender, EventArgs e)
        {
            if (false == m_bConnect)
            {
                using (var dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    dlg.Owner = this;
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    dlg.ShowDialog();
                }
                return;
            }

            // m_frmDownloadMotion holds the dialog only while it is shown and is set back to null
            // after disposal.
            using (m_frmDownloadMotion = new frmDownloadMotion())
            {
                // ダウンロードダイアログを表示
                m_bDownloadMotion = false;
                // m_bDownloadMotion was just reset. DrawDownloadMotionResult sets it on success,
                // so after the dialog closes it tells whether any download succeeded.
                m_frmDownloadMotion.Owner = this;
                m_frmDownloadMotion.StartPosition = FormStartPosition.CenterParent;
                m_frmDownloadMotion.ShowDialog();
            }
            m_frmDownloadMotion = null;
        }

        /// <summary>
        /// データベースからモーションをダウンロードする処理。
        /// </summary>
        public bool DownloadMotion( CDataGridViewRow row )
        {
            bool ret = false;

            try
            {
                // 別のスレッド処理からの操作である場合には、一度DownloadMotionを呼び出して、再度、別スレッドからのコントロールの操作である場合には、Invoke以降の処理を行わないようにします。
                // ここを Invoke で実行された場合、「Invoke 以降を行わない」のではなく単純に処理の終わりの場所に飛ぶだけ。
                if (this.InvokeRequired)
                {
                    ret = (bool)this.Invoke(new DownloadMotionCallback(DownloadMotion), new object[] { row });
                }
                else
                {
                    //リスト変更中なら実行しない
                    if (bIsCmdExec)
                    {
                        return false;
                    }

                    if (FILE_UPDATE_MAX_NUM <= m_nCountUserMotion)
                    {
                        string strError = "";
                        strError = string.Format("ふやせる件数を超えています。削除してから、モーションをダウンロードしてください。", m_strMotionTitle);
                        MessageBox.Show(strError, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    string strFileTitle = row.DataTitle;
                    bool bValid = false;
                    bool bExist = false;
                    int nCheckMotionId = 0;
                    stDataInfo motionInfo = new stDataInfo();

                    // The first entry with a matching title is used here, because of the break.
                    foreach (KeyValuePair<int, stDataInfo> info in m_motion_info_list)
                    {
                        if (strFileTitle == info.Value.strTitle)
                        {
                            bExist = true;
                            nCheckMotionId = info.Key;
                            motionInfo = info.Value;
                            break;
                        }
                    }

                    if (true == bExist)
                    {
                        string strMsg = string.Empty;

                        // An existing system motion (type 0) is refused silently with false. Any
                        // other existing type asks before overwriting under its existing ID.
                        switch (motionInfo.nDataType)
                        {
                            // パロのデフォルトデータの場合
                            case 0:
                                bValid = false;
                                break;

                            // パロのデータの場合
                            default:
                                strMsg = string.Format("「{0}」は既に存在します。\r\n上書きしますか？", strFileTitle);
                                if (DialogResult.Yes == MessageBox.Show(strMsg, strAplname, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                                {
                                    bValid = true;
                                }
                                else
                                {
                                    bValid = false;
                                }
                                break;
                        }
                    }
                    else
                    {
                        // 存在しない場合は正常に処理を進める
                        bValid = true;
                        // A new motion is requested under the ID from the download list row.
                        nCheckMotionId = row.DataId;
                    }

                    if (true == bValid)
                    {
                        if (false == m_bConnect)
                        {
                            using (var dlg = new dlgMsgBox3(strAplname, "PALRO と接続していません。"))
                            {
                                SetDummyFocus();
                                dlg.Owner = this;
                                dlg.StartPosition = FormStartPosition.CenterScreen;
                                dlg.ShowDialog();
                            }
                            return false;
                        }

                        try
                        {
                            this.Cursor = Cursors.WaitCursor;
                            grdMotion.Enabled = false;
                            btnMotionUpload.Enabled = false;

                            m_strMotionTitle = strFileTitle;

                            // m_exec_cmd marks the download save as the pending command.
                            // DrawDownloadMotionResult clears it.
                            m_exec_cmd = REQ_MODE_DOWNLOAD_MOTION_SAVE;
                            ClearHttpRescode();
                            m_strPostdata = string.Empty;

                            m_clsActiveManager.SetQuery(true, "ReqMode_DownloadMotSave", "");

                            //パロのデータの場合
                            m_strPostdata = SCE_SAVE_PARAM_ID;
                            m_strPostdata += nCheckMotionId.ToString();
                            m_strPostdata += "&";
                            m_strPostdata += SCE_SAVE_PARAM_TITLE;
                            m_strPostdata += Uri.EscapeDataString(strFileTitle);

                            if (m_bConnect)
                            {
                                ret = StartCommunicat();

                                while (WaitHttpResponseThread())
                                {
                                    Application.DoEvents();
                                }

                                m_clsHttpClient.SetStopHealthCheck(true);
                            }

                            grdMotion.Enabled = true;
                            btnMotionUpload.Enabled = true;

                            // The final result comes from the HTTP error code field being "200",
                            // replacing StartCommunicat's return value.
                            if ("200" == m_strHttpRescodeError)
                            {
                                ret = true;
                            }
                            else
                            {
                                ret = false;
                            }

                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            this.Cursor = Cursors.Default;
                        }
                    }
                }

            }
            catch (Exception)
            {
            }

            return ret;
        }

        /// <summary>
        /// モーションのダウンロードが終了したことをフォームに描画させます。
        /// </summary>
        internal void DrawDownloadMotionResult(int nRet)
        {
            try
            {
                // 別のスレッド処理からの操作である場合には、一度DrawDownloadMotionResultを呼び出して、再度、別スレッドからのコントロールの操作である場合には、Invoke以降の処理を行わないようにします。
                // ここを Invoke で実行された場合、「Invoke 以降を行わない」のではなく単純に処理の終わりの場所に飛ぶだけ。
                if (this.InvokeRequired)
                {
                    this.Invoke(new DrawDownloadMotionResultCallback(DrawDownloadMotionResult), new object[] { nRet });
                }
                else
                {
                    string strMessage = string.Empty;
                    // The pending download command is cleared whichever message follows.
                    m_exec_cmd = string.Empty;

                    // Code "200" sets m_bDownloadMotion, which lblMotionDownload_Click reset
                    // before the dialog opened. Any other code shows only the failure message.
                    if ("200" == m_strHttpRescodeError)
                    {
                        m_bDownloadMotion = true;
                        MessageBox.Show(string.Format("ダウンロードが終わりました。", m_strMotionTitle), strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        MessageBox.Show(string.Format("ダウンロードに失敗しました。", m_strMotionTitle), strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        #endregion

    }
}
