/*
 * Sends requests to a connected device and updates this window's scene, question, command-panel
 * and motion controls from the results. Request methods that can run on a worker thread first
 * re-enter themselves on the UI thread through Invoke. Each request then clears the response
 * codes, sets a query on m_clsActiveManager and builds m_strPostdata. It calls StartCommunicat and
 * keeps pumping Application.DoEvents while WaitHttpResponseThread returns true. m_exec_cmd and
 * m_load_data mark the request in flight and are cleared afterwards, and result methods read
 * m_strHttpRescodeError or m_strHttpRescodeWarning to choose the message. LoadDataList fills the
 * lists that DrawMotionList and the question-ending editor later read, and UpdateMotion and
 * DownloadMotion share bIsCmdExec and the m_nCountUserMotion limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using Ionic.Zip;
using System.Net.Sockets;
using System.Drawing;
using PalroSelector;
using System.Net.NetworkInformation;
using Microsoft.VisualBasic;

namespace TinyCommandClient
{
    public partial class frmTinyCommand : Form
    {
        /// <summary>
        /// シーンを覚えた結果を描画
        /// </summary>
        /// <param name="nRet"></param>
        internal void DrawSceSaveResult(int nRet)
        {
            string title = string.Empty;
            string message = string.Empty;
            try
            {
                // When called from a worker thread the method re-enters itself through Invoke, so
                // the else branch below always runs on the thread that owns the controls.
                if (this.InvokeRequired)
                {
                    this.Invoke(new DrawSceSaveResultCallback(DrawSceSaveResult), new object[] { nRet });
                }
                else
                {
                    // Clears the in-flight command marker so the save request no longer counts as
                    // the running command.
                    m_exec_cmd = string.Empty;
                    // A warning code of "1001" only sets the title: no message is shown, and
                    // m_strSelSceTitle and m_org_action_info keep their previous values.
                    if ("1001" == m_strHttpRescodeWarning)
                    {
                        title = strAplname;
                    }
                    else
                    {
                        title = strAplname;
                        //メッセージを表示する
                        message = string.Format("「{0}」を覚えました。", txtSceTitle.Text);
                        MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // After a successful save, the text box title becomes the selected scene
                        // title, and the current m_action_info is stored as the reference action
                        // info.
                        m_strSelSceTitle = txtSceTitle.Text;
                        m_org_action_info = m_action_info;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// シーンを削除
        /// </summary>
        /// <param name="nSceId"></param>
        /// <returns></returns>
        public bool DeleteSceData(int nSceId)
        {
            bool bRet = false;
            try
            {
                if (this.InvokeRequired)
                {
                    // Invoke returns object, so the UI-thread result is cast back to bool and
                    // becomes this call's result.
                    bRet = (bool)this.Invoke(new DeleteSceDataCallback(DeleteSceData), new object[] { nSceId });
                }
                else
                {
                    // Ids of zero or below send nothing, and the method returns false.
                    if (0 < nSceId)
                    {
                        // The id is kept in a field because the list removal and the scene-list
                        // dialog below both read it after the response wait.
                        m_nDelSceId = nSceId;
                        m_exec_cmd = REQ_MODE_SCE_DELETE;

                        // Response codes are cleared before sending, so the codes read afterwards
                        // belong to this request.
                        ClearHttpRescode();

                        m_strPostdata = string.Empty;
                        m_clsActiveManager.SetQuery(true, "ReqMode_SceDelete", "");

                        // The post body is the id parameter name followed by the decimal id, for
                        // example SCE_SAVE_PARAM_ID + "12" for scene 12.
                        m_strPostdata += SCE_SAVE_PARAM_ID;
                        m_strPostdata += m_nDelSceId.ToString();

                        // Without a connection nothing is sent and bRet stays false, but
                        // m_exec_cmd is still cleared below.
                        if (m_bConnect)
                        {
                            bRet = StartCommunicat();

                            // The UI thread waits here while still processing window messages
                            // through DoEvents, so other event handlers can run during the wait.
                            while (WaitHttpResponseThread())
                            {
                                Application.DoEvents();
                            }
                            m_exec_cmd = string.Empty;

                            //削除したシーンをリストから削除
                            m_sce_info_list.Remove(m_nDelSceId);

                            //シーン変更画面を表示している場合、削除したシーン名を渡す
                            if (m_dlgSceList != null)
                            {
                                // If the scene change dialog is open, it is told which id was
                                // deleted so it can reflect the change.
                                m_dlgSceList.AddDeleteSceId(m_nDelSceId);
                            }

                            // Health checking is stopped after each command exchange, as in the
                            // other request methods here.
                            m_clsHttpClient.SetStopHealthCheck(true);
                        }
                        // This reset also covers the not-connected path, where the clear inside
                        // the connected branch never ran.
                        m_exec_cmd = string.Empty;
                    }
                }
            }
            catch (Exception)
            {
            }
            // The result is false for a non-positive id, for no connection, or when an exception
            // was swallowed; otherwise it is what StartCommunicat returned.
            return bRet;
        }

        /// <summary>
        /// シーン削除を描画
        /// </summary>
        /// <param name="nRet"></param>
        internal void DrawSceDeleteResult(int nRet)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Only forwards calls that come from worker threads to the UI thread through
                    // Invoke.
                    this.Invoke(new DrawSceDeleteResultCallback(DrawSceDeleteResult), new object[] { nRet });
                }
            }
            catch (Exception)
            {
            }
        }

        private void lblQuestionEnd_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button opens the ending dialog; right and middle clicks are ignored.
            if (e.Button == MouseButtons.Left)
            {
                //クリックを離した場合の動作
                ShowQuestionEndDlg();
            }
        }

        private void lblQuestionEnd_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A left double click opens the same dialog as a single click.
            if (e.Button == MouseButtons.Left)
            {
                //ダブルクリックの場合の動作
                ShowQuestionEndDlg();
            }
        }

        /// <summary>
        /// 質問の終了文言の候補を表示
        /// </summary>
        private void ShowQuestionEndDlg()
        {
            //終了処理の視線文言選択ダイアログを表示する
            if (dgvPrgList.CurrentCell != null)
            {
                // The row comes from the first selected full row when one exists, otherwise from
                // the current cell's row.
                int nCaiwaIndex = 0;
                // 選択セルが存在する場合

                // 選択行を取得する
                if (0 < dgvPrgList.SelectedRows.Count)
                {
                    // 行選択の場合
                    nCaiwaIndex = dgvPrgList.SelectedRows[0].Index;
                }
                else
                {
                    // 選択セルの場合
                    // クリックされたセルの行取得
                    nCaiwaIndex = dgvPrgList.CurrentCell.RowIndex;
                }

                string strCaiwaInfo = string.Empty;
                // The dialog opens only for rows that have an entry in m_caiwa_info_list, and that
                // row's stored ending text is passed to it.
                if (m_caiwa_info_list.ContainsKey(nCaiwaIndex))
                {
                    strCaiwaInfo = m_caiwa_info_list[nCaiwaIndex].strQuestionEndText;
                    DrawQuestionEndDlg(strCaiwaInfo);//終了処理の候補文言ダイアログを表示する
                }
            }
        }

        /// <summary>
        /// 質問の終了処理の候補文言ダイアログを表示する
        /// </summary>
        private void DrawQuestionEndDlg(string strQuestionEndText = "")
        {
            //終了処理の視線文言選択ダイアログを表示する
            using (dlgQuestionEnd dlgQuestion = new dlgQuestionEnd(strQuestionEndText))
            {
                // Setting Owner keeps the dialog above this form.
                dlgQuestion.Owner = this;

                // The designed size is read before moving the dialog, because the height is
                // enlarged from it below.
                Size sz = dlgQuestion.Size;

                // ダイアログのスタートアップ位置を手動
                dlgQuestion.StartPosition = System.Windows.Forms.FormStartPosition.Manual;

                // Screen coordinates are used because the dialog is positioned in screen space
                // with StartPosition Manual.
                Point pntQuestionControl = pnlQuestion.PointToScreen(new Point(0, 0));
                Point pntSceTitleControl = txtSceTitle.PointToScreen(new Point(0, 0));

                //ダイアログの表示位置を決定する
                int left = pntQuestionControl.X - dlgQuestion.Width - 20;
                // The dialog's right edge sits 20 px left of the question panel and its top 2 px
                // below the scene title box. For example, a panel at x=800 and a dialog width of
                // 300 give left=480.
                int top = pntSceTitleControl.Y + 2;

                dlgQuestion.Location = new Point(left, top);
                // Width is kept and height grows by 22 px from the designed size.
                dlgQuestion.Size = new Size(sz.Width, sz.Height + 22);

                //終了処理の候補文言リストをセット
                dlgQuestion.YesNoList = m_aryRow;
                //終了処理の候補文言その他リストをセット
                dlgQuestion.YesNoOtherList = m_aryOtherRow;

                // The question text changes only when the dialog closes with OK.
                if (System.Windows.Forms.DialogResult.OK == dlgQuestion.ShowDialog())
                {
                    //入力エリアの文言を取得
                    string strVal = string.Empty;
                    // Trailing whitespace is trimmed before checking the ending, so "…か？ " still
                    // matches.
                    strVal = txtQuestion.Text.TrimEnd();

                    // Select all plus Cut empties the box, and Cut also puts the old text on the
                    // clipboard; the += at the end therefore writes into an empty box.
                    txtQuestion.SelectAll();
                    txtQuestion.Cut();

                    #region 文頭の末尾を削除
                    // The old ending is stripped only when the text ends with a full-width
                    // question mark.
                    if (strVal.EndsWith("？"))
                    {
                        // -1 means no known ending has been found yet.
                        int nMinEndIndex = -1;
                        //終了文言のリストを取得する
                        foreach (string[] arySubRow in m_aylstQuestionEnd)
                        {
                            // Empty rows are skipped, and only rows whose first element is a
                            // suffix of the text count.
                            if (0 < arySubRow.Count() && strVal.EndsWith(arySubRow[0]))
                            {
                                //入力文書の中に終了文言があるか
                                int nEndIndex = strVal.LastIndexOf(arySubRow[0]);
                                // For a suffix, LastIndexOf returns its start, so the smallest
                                // index belongs to the longest matching ending. With "行きますか？" and
                                // endings "か？" and "ますか？", the indices are 4 and 2, and 2 wins.
                                if (-1 < nEndIndex)
                                {
                                    if (nEndIndex < nMinEndIndex || -1 == nMinEndIndex)
                                    {
                                        nMinEndIndex = nEndIndex;
                                    }
                                }
                            }
                        }

                        //終了文言の位置が見つかったら、みつかった場所以降の文字列を削除する
                        if (-1 < nMinEndIndex)
                        {
                            // Cuts the text before the longest ending, so "行きますか？" becomes "行き".
                            strVal = strVal.Substring(0, nMinEndIndex);
                        }
                    }
                    // The ending chosen in the dialog replaces the removed one, for example "行き" +
                    // "ませんか？".
                    strVal += dlgQuestion.QuestionEndText;
                    #endregion 文頭の末尾を削除
                    // Because the box was emptied by Cut, this assignment sets the whole new text
                    // and raises TextChanged.
                    txtQuestion.Text += strVal;
                }
            }
        }

        /// <summary>
        /// 過去のプログラムを開くアイコンの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblOldFileOpen_MouseClick(object sender, MouseEventArgs e)
        {
            //過去のファイルを読み込む処理
            openFileDialog1.Title = "ファイル選択";
            // openFileDialog1 is shared with UpdateMotion, which sets its own title and filter, so
            // this handler sets all of them itself.
            openFileDialog1.CheckFileExists = true;
            // FileName is reset so that no earlier path is preselected.
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "プログラムファイル(plr)|*.plr|すべてのファイル|*.*";
            openFileDialog1.ShowDialog();
        }

        /// <summary>
        /// 声かけ文言の変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtQuestion_TextChanged(object sender, EventArgs e)
        {
            // -1 means no row has been resolved yet.
            int nSelRow = -1;

            // 行を取得する
            if (0 < dgvPrgList.SelectedRows.Count)
            {
                // 行選択の場合
                nSelRow = dgvPrgList.SelectedRows[0].Index;
            }
            else
            {
                // 選択セルの行を取得する
                if (dgvPrgList.CurrentCell == null)
                {
                    // With neither a selected row nor a current cell there is no row to update, so
                    // the handler stops.
                    return;
                }
                nSelRow = dgvPrgList.CurrentCell.RowIndex;
            }

            //文言コントロールの内容が置き換わった場合はなにもしない
            string strVal = txtQuestion.Text.TrimEnd();
            // Text that is empty or only whitespace clears the question ending info and mirrors
            // the raw, untrimmed text into the row's display cell.
            if (strVal == string.Empty)
            {
                // 末尾の疑問符を削除
                CreateCaiwaInfo("", true);

                dgvPrgList.Rows[nSelRow].Cells[(int)LISTNUM.INDEX_DISP].Value = txtQuestion.Text;

                //早期リターン
                return;
            }
            // The placeholder prompt text is not treated as a question and changes nothing.
            if (strVal == "ここに質問を入力してください。")
            {
                return;
            }

            // 入力文字列の禁止文字を削除する
            if (ReplaceInvalidString(sender, e, false))
            {
                // When ReplaceInvalidString reports true, the handler stops before any formatting.
                return;
            }

            Font fnt = null;
            int nSelStart = 0;
            // The caret position is taken as the end of the current selection, before the text is
            // rewritten, and is restored at the end of the handler.
            nSelStart = txtQuestion.SelectionStart + txtQuestion.SelectionLength;

            // Ending detection uses the same longest-suffix search as DrawQuestionEndDlg, but it
            // also keeps the matched ending in strKey.
            if (strVal.EndsWith("？"))
            {
                // 文末に？が存在した場合、終了文言の始点から下線を付ける
                int nMinEndIndex = -1;
                string strKey = string.Empty;
                //終了文言のリストを取得する
                foreach (string[] arySubRow in m_aylstQuestionEnd)
                {
                    if (0 < arySubRow.Count() && strVal.EndsWith(arySubRow[0]))
                    {
                        //入力文書の中に終了文言があるか
                        int nEndIndex = strVal.LastIndexOf(arySubRow[0]);
                        if (-1 < nEndIndex)
                        {
                            if (nEndIndex < nMinEndIndex || -1 == nMinEndIndex)
                            {
                                nMinEndIndex = nEndIndex;
                                // strKey always holds the ending that gave the current smallest
                                // index, which is the longest matching ending.
                                strKey = arySubRow[0];
                            }
                        }
                    }
                }

                //試行錯誤の末、結局これが一番確実に動作することが分かった
                if (-1 < nMinEndIndex)
                {
                    //文末の条件にマッチする終了文言の始点から下線を付ける。
                    txtQuestion.SelectAll();
                    // The box is emptied and refilled with the trimmed text, then the span from
                    // the ending's start to the end is selected, so only the ending gets the
                    // underline.
                    txtQuestion.SelectedText = string.Empty;
                    txtQuestion.Text = strVal;
                    txtQuestion.Select(nMinEndIndex, strVal.Length);

                    // The underline is added to the base style, so bold or italic in m_baseFont is
                    // kept.
                    fnt = new Font(m_baseFont.FontFamily, m_baseFont.Size, m_baseFont.Style | System.Drawing.FontStyle.Underline);

                    txtQuestion.SelectionFont = fnt;

                    fnt.Dispose();

                    // 声掛けのオブジェクトを作成する
                    CreateCaiwaInfo(strKey, false);
                }
                else
                {
                    // 末尾の疑問符を削除
                    CreateCaiwaInfo("", true);
                }
            }
            else
            {
                // Without a trailing "？", the whole trimmed text is rewritten and selected so that
                // any earlier underline is removed.
                txtQuestion.SelectAll();
                txtQuestion.SelectedText = string.Empty;
                txtQuestion.Text = strVal;
                txtQuestion.SelectionStart = txtQuestion.Text.Length;
                txtQuestion.SelectAll();

                // FontStyle.Regular has the value 0, so OR-ing it leaves the base style unchanged
                // and drops only the underline.
                fnt = new Font(m_baseFont.FontFamily, m_baseFont.Size, m_baseFont.Style | System.Drawing.FontStyle.Regular);

                txtQuestion.SelectionFont = fnt;
                fnt.Dispose();

                // 末尾の疑問符を削除
                CreateCaiwaInfo("", true);
            }

            // 選択解除してからフォント設定（本来は全体に。でないとおかしくなる）
            txtQuestion.DeselectAll();
            fnt = new Font(m_baseFont.FontFamily, m_baseFont.Size, m_baseFont.Style | System.Drawing.FontStyle.Regular);

            txtQuestion.SelectionFont = fnt;
            fnt.Dispose();

            txtQuestion.SelectionColor = m_baseColor;
            // Puts the caret back at the position captured before the rewrite.
            txtQuestion.Select(nSelStart, 0);

            if (-1 < nSelRow)
            {
                // The row's display column mirrors the box text, including trailing whitespace.
                dgvPrgList.Rows[nSelRow].Cells[(int)LISTNUM.INDEX_DISP].Value = txtQuestion.Text;
            }
        }

        /// <summary>
        /// Chooses which command panels show for a command name, and sizes the talk and motion
        /// panels when they share the question panel's area.
        /// </summary>
        private void VisibleCmdPanel(string strCmd)
        {
            // Every flag starts false, so a command name that matches no branch hides every panel.
            bool bVisibleQuestion = false;
            bool bVisibleMotion = false;
            bool bVisibleLed = false;
            bool bVisiblePhoto = false;
            bool bVisibleWalk = false;
            bool bVisibleTurn = false;
            bool bVisiblePause = false;
            bool bVisibleVolume = false;
            bool bVisibleTalk = false;
            bool bVisibleGoto = false;
            bool bVisibleNeck = false;
            bool bVisibleListen = false;
            bool bVisibleSound = false;
            bool bVisibleExecApp = false;


            //パネルの表示切り替え
            #region パネルの表示切り替え
            if (EXEC_CMD_NAME_QUESTION == strCmd)
            {
                bVisibleQuestion = true;
            }
            else if (EXEC_CMD_NAME_MOTION == strCmd)
            {
                bVisibleMotion = true;
                // On its own, the motion panel takes the question panel's position and size.
                pnlMotion.Location = pnlQuestion.Location;
                pnlMotion.Size = pnlQuestion.Size;
            }
            else if (EXEC_CMD_NAME_TALK_MOTION == strCmd)
            {
                bVisibleMotion = true;
                bVisibleTalk = true;

                //パネルのサイズ変更
                pnlTalk.Height = 130 + 12 + 24;
                // In talk-plus-motion mode the talk panel is fixed at 166 px (130+12+24), and the
                // text box ends 17 px above its bottom. A text box top of 30 gives a height of
                // 166-30-17=119.
                txtTalk.Height = pnlTalk.Height - txtTalk.Top - 17;
                lblLineTalk.Visible = true;

                // The motion panel is enabled here only when not in preview; in preview its
                // Enabled state is left as it was.
                if (!m_bPreviewFlg)
                {
                    pnlMotion.Enabled = true;
                }

                //モーションパネルの高さを調整
                int nPnlMotionHeight = 0;
                int nPnlMotionWidth = 0;
                Size pnlQuestionSize = pnlQuestion.Size;
                Size pnlTalkSize = pnlTalk.Size;

                nPnlMotionWidth = pnlQuestionSize.Width;
                // The motion panel fills the rest of the question area below the talk panel. A 400
                // px question panel gives 400-166=234 px, placed 166 px lower.
                nPnlMotionHeight = pnlQuestionSize.Height - pnlTalkSize.Height;
                pnlMotion.Size = new Size(nPnlMotionWidth, nPnlMotionHeight);
                //位置の調整
                pnlMotion.Location = new Point(pnlQuestion.Location.X, pnlQuestion.Location.Y + pnlTalkSize.Height);
            }
            else if (EXEC_CMD_NAME_STARTLED == strCmd || EXEC_CMD_NAME_STARTLED_OLD == strCmd)
            {
                // The current and the old LED command names share one panel.
                bVisibleLed = true;
            }
            else if (EXEC_CMD_NAME_PHOTO == strCmd)
            {
                bVisiblePhoto = true;
            }
            else if (EXEC_CMD_NAME_WALK == strCmd)
            {
                bVisibleWalk = true;
            }
            else if (EXEC_CMD_NAME_TURN == strCmd)
            {
                bVisibleTurn = true;
            }
            else if (EXEC_CMD_NAME_PAUSE == strCmd)
            {
                bVisiblePause = true;
            }
            else if (EXEC_CMD_NAME_VOLUME == strCmd)
            {
                bVisibleVolume = true;
            }
            else if (EXEC_CMD_NAME_TALK == strCmd)
            {
                bVisibleTalk = true;
                //パネルのサイズ変更
                lblLineTalk.Visible = false;
                // Talk alone fills the full question panel height, hides the separator line, and
                // ends the text box 10 px above the bottom.
                pnlTalk.Height = pnlQuestion.Height;
                txtTalk.Height = pnlTalk.Height - txtTalk.Top - 10;
            }
            else if (EXEC_CMD_NAME_GOTO == strCmd)
            {
                bVisibleGoto = true;
            }
            else if (EXEC_CMD_NAME_NECKSP == strCmd)
            {
                bVisibleNeck = true;
            }
            else if (EXEC_CMD_NAME_LISTEN == strCmd)
            {
                bVisibleListen = true;
            }
            else if (EXEC_CMD_NAME_SOUND == strCmd)
            {
                bVisibleSound = true;
            }
            else if (EXEC_CMD_NAME_EXEC_APP == strCmd)
            {
                bVisibleExecApp = true;
            }
            #endregion

            // Visibility is applied only after the chain, so at most one group shows, or talk and
            // motion together.
            pnlQuestion.Visible = bVisibleQuestion;
            pnlMotion.Visible = bVisibleMotion;
            // The new-motion and download labels are changed only while the motion panel shows; in
            // old-version mode both are hidden.
            if (bVisibleMotion)
            {
                //旧バージョンの場合、新規動作とダウンロードは非表示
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
            pnlLed.Visible = bVisibleLed;
            pnlPhoto.Visible = bVisiblePhoto;
            pnlWalk.Visible = bVisibleWalk;
            //旧、新でパネル切り替え
            pnlTurn.Visible = bVisibleTurn;
            // The turn container shows with exactly one inner panel, old or new, picked by
            // m_bOldVersion; when turn is hidden, both inner panels are hidden too.
            if (!bVisibleTurn)
            {
                pnlTurnNew.Visible = false;
                pnlTurnOld.Visible = false;
            }
            else
            {
                if (true == m_bOldVersion)
                {
                    pnlTurnOld.Visible = true;
                    pnlTurnNew.Visible = false;
                }
                else
                {
                    pnlTurnOld.Visible = false;
                    pnlTurnNew.Visible = true;
                }
            }
            pnlPause.Visible = bVisiblePause;
            pnlVolume.Visible = bVisibleVolume;
            pnlTalk.Visible = bVisibleTalk;
            pnlGoto.Visible = bVisibleGoto;
            pnlNeck.Visible = bVisibleNeck;
            pnlListen.Visible = bVisibleListen;
            pnlSound.Visible = bVisibleSound;
            pnlExecApp.Visible = bVisibleExecApp;
            
        }


        /// <summary>
        /// データのリストを取得する
        /// </summary>
        /// <returns></returns>
        public bool LoadDataList()
        {
            bool bRet = false;

            try
            {
                // The wait cursor is restored in finally, even when an exception is caught.
                Cursor = Cursors.WaitCursor;
                if (this.InvokeRequired)
                {
                    // A call from a worker thread runs the whole load on the UI thread through
                    // Invoke.
                    this.Invoke(new LoadDataListCallback(LoadDataList));
                }
                else
                {
                    // 動作・LED・音楽を全てバージョンあがった時の為に動作をクリア
                    m_motion_info_list.Clear();
                    // Every cached list is emptied before the requests, so no entries from an
                    // earlier load remain.
                    m_led_info_list.Clear();
                    m_sound_info_list.Clear();
                    m_user_info_list.Clear();
                    m_sce_info_list.Clear();
                    m_download_motion_list.Clear();
                    m_exec_app_list.Clear();
                    m_todo_download_list.Clear();

                    //センサ状態取得
                    LoadList(REQ_MODE_GET_TOESENSOR);
                    //ダウンロド機能有＆取得可能モーションファイル取得
                    LoadList(REQ_MODE_GET_SUPPORT_DOW);
                    //やること情報リスト取得
                    LoadList(REQ_MODE_DOWNLOAD_TODO_LIST);

                    // やること情報リストを取得終了後にセットしに行く
                    Task tsk = new Task(() => 
                    {
                        // SetDownloadTodoList runs on a thread-pool task while the remaining
                        // LoadList calls go on. It is waited on only at the end, after the drawing
                        // and the ending list are done.
                        SetDownloadTodoList();
                    });
                    tsk.Start();

                    //動作リスト取得
                    LoadList(REQ_MODE_MOTION_LIST);

                    //LED色リスト取得
                    LoadList(REQ_MODE_LED_LIST);

                    //音楽リスト取得
                    LoadList(REQ_MODE_SOUND_LIST);

                    //ユーザーリスト取得
                    LoadList(REQ_MODE_USER_LIST);

                    //声かけ終了パターンリスト取得
                    LoadList(REQ_MODE_YESNO_LIST);

                    //声かけその他終了パターンリスト取得
                    LoadList(REQ_MODE_YESNO_OTHER_LIST);

                    //ダウンロードモーションリスト取得
                    LoadList(REQ_MODE_DOWNLOAD_MOTION_LIST);

                    //モーション実時間リスト取得
                    LoadList(REQ_MODE_RECORD_MOTION_TIME);

                    //実行アプリリスト取得
                    LoadList(REQ_MODE_EXEC_APP_LIST);

                    // No command is marked as running once all list requests have finished.
                    m_exec_cmd = string.Empty;

                    // Health checking is stopped once, after the whole series of list requests.
                    m_clsHttpClient.SetStopHealthCheck(true);

                    // The lists are drawn only after every request has completed, so each grid
                    // shows the full set.
                    DrawMotionList();
                    DrawLedList();
                    DrawSoundList();
                    DrawExecList();

                    //終了処理の覚える候補文言を取得する。
                    foreach (string[] arySubRow in m_aryRow)
                    {
                        // The rows of both ending lists are appended to m_aylstQuestionEnd, which
                        // the question editor searches for suffixes. This method appends to it and
                        // never clears it.
                        m_aylstQuestionEnd.Add(arySubRow);
                    }
                    foreach (string[] arySubRow in m_aryOtherRow)
                    {
                        m_aylstQuestionEnd.Add(arySubRow);
                    }

                    //Task完了を待つ
                    tsk.Wait();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only written to the console, and the method still returns
                // normally.
                Console.WriteLine("{0}", ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // bRet keeps its initial false value on every path.
            return bRet;
        }

        /// <summary>
        /// 各種リストの取得
        /// </summary>
        /// <param name="strCmd"></param>
        /// <returns></returns>
        public bool LoadList(string strCmd)
        {
            bool bRet = false;

            try
            {
                // m_load_data is set before the thread check, so it names the list being loaded
                // during the request, and finally clears it on every path.
                m_load_data = strCmd;
                if (this.InvokeRequired)
                {
                    // The UI-thread call's bool result is passed back to the worker-thread caller.
                    bRet = (bool)this.Invoke(new LoadListCallback(LoadList), new object[] { strCmd });
                }
                else
                {
                    // Old response codes are cleared, so the handling of this response does not
                    // see values from the previous list.
                    ClearHttpRescode();

                    // リクエストデータクリア
                    m_strPostdata = string.Empty;
                    // The query name is "ReqMode_" followed by the command string, so each list
                    // request needs a matching query name.
                    m_clsActiveManager.SetQuery(true, "ReqMode_" + strCmd, "");
                    // Without a connection nothing is sent and the result is false.
                    if (m_bConnect)
                    {
                        bRet = StartCommunicat();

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
                // Clearing in finally means an exception never leaves m_load_data pointing at a
                // finished request.
                m_load_data = string.Empty;
            }
            return bRet;
        }

        /// <summary>
        /// データリストの描画
        /// 【画面クリアして、再描画】
        /// </summary>
        public void DrawMotionList()
        {
            // -1 means no row will be selected after the rebuild.
            int nSetRow = -1;

            // The grid and the user-motion counter are rebuilt from scratch; UpdateMotion and
            // DownloadMotion check the counter against FILE_UPDATE_MAX_NUM.
            grdMotion.Rows.Clear();
            m_nCountUserMotion = 0;
            foreach (KeyValuePair<int, stDataInfo> kvp in m_motion_info_list)
            {
                //行分扱いのオブジェクトを作成
                CDataGridViewRow row = new CDataGridViewRow();
                row.DataId = kvp.Key;
                row.DataTitle = kvp.Value.strTitle;
                row.DataFile = kvp.Value.strFile;
                row.DataType = kvp.Value.nDataType;

                //rowにセルを作成
                row.CreateCells(this.grdMotion);
                row.Cells[(int)LISTNUM.INDEX_LIST_TITLE].Value = kvp.Value.strTitle;
                // Rows whose DataType is 0 get no update date and a placeholder image instead of
                // the delete icon. Every other type counts toward m_nCountUserMotion.
                if (row.DataType != 0)// 0 システムファイルの場合は値でなく、画像リソース
                {
                    row.Cells[(int)LISTNUM.INDEX_LIST_UPDATE].Value = kvp.Value.strUpdate;

                    row.Cells[(int)LISTNUM.INDEX_LIST_PREVIEW].Value = Properties.Resources.item_play;
                    row.Cells[(int)LISTNUM.INDEX_LIST_PREVIEW].ToolTipText = "プレビュー";

                    row.Cells[(int)LISTNUM.INDEX_LIST_DELETE].Value = Properties.Resources.papientry_delete;
                    row.Cells[(int)LISTNUM.INDEX_LIST_DELETE].ToolTipText = "削除";

                    m_nCountUserMotion++;
                }
                else
                {
                    row.Cells[(int)LISTNUM.INDEX_LIST_UPDATE].Value = "";

                    row.Cells[(int)LISTNUM.INDEX_LIST_PREVIEW].Value = Properties.Resources.item_play;
                    row.Cells[(int)LISTNUM.INDEX_LIST_DELETE].Value = Properties.Resources.default_backimage;
                    row.Cells[(int)LISTNUM.INDEX_LIST_PREVIEW].ToolTipText = "プレビュー";
                }

                // Rows are 32 px high to fit the icon cells.
                row.Height = 32;

                //DataGridViewに追加
                this.grdMotion.Rows.Add(row);
            }

            this.grdMotion.Font = new System.Drawing.Font("メイリオ", 9.75f);

            // The saved index is reused when it is still in range. Otherwise a non-zero saved
            // index falls back to the last row: a saved index of 10 with 7 rows selects row 6, and
            // 0 rows give -1.
            if (m_selected_index_motion < grdMotion.Rows.Count)
            {
                nSetRow = m_selected_index_motion;
            }
            else
            {
                if (0 != m_selected_index_motion && 0 < grdMotion.Rows.Count)
                {
                    nSetRow = grdMotion.Rows.Count - 1;
                }
            }

            // When m_selected_file_motion names a motion file, every program line that uses that
            // file loses its motion reference.
            if (string.Empty != m_selected_file_motion)
            {
                // ソートする
                SortedDictionary<int, stLineInfo> tmpsordic = new SortedDictionary<int, stLineInfo>(m_line_info_list);
                // The lines are copied into a SortedDictionary first, so the rebuild walks the
                // keys in ascending order after the original is cleared.
                m_line_info_list.Clear();

                // ソートした結果を行情報へセットする
                foreach (KeyValuePair<int, stLineInfo> kvp in tmpsordic)
                {
                    // A plain motion line that uses the file gets its parameter and display text
                    // emptied, and its grid row, whose index is the dictionary key, is blanked.
                    if (EXEC_CMD_NAME_MOTION == kvp.Value.strCmd)
                    {
                        if (m_selected_file_motion == kvp.Value.strParam)
                        {
                            stLineInfo lineinfo = kvp.Value;
                            lineinfo.strParam = string.Empty;
                            lineinfo.strDispText = string.Empty;
                            //辞書を更新する
                            m_line_info_list.Add(kvp.Key, lineinfo);
                            dgvPrgList.Rows[kvp.Key].Cells[(int)LISTNUM.INDEX_DISP].Value = string.Empty;
                        }
                        else
                        {
                            m_line_info_list.Add(kvp.Key, kvp.Value);
                        }
                    }
                    else if (EXEC_CMD_NAME_TALK_MOTION == kvp.Value.strCmd)
                    {
                        // A talk-motion parameter has the form "text,file". For file "wave",
                        // "hello,wave" becomes "hello,", keeping the talk text.
                        string[] ary = kvp.Value.strParam.Split(',');
                        // A parameter that does not split into exactly two parts, for example text
                        // that contains a comma, is kept unchanged.
                        if (2 == ary.Length)
                        {
                            if (m_selected_file_motion == ary[1])
                            {
                                stLineInfo lineinfo = kvp.Value;
                                lineinfo.strParam = ary[0] + ",";
                                lineinfo.strDispText = string.Empty;
                                //辞書を更新する
                                m_line_info_list.Add(kvp.Key, lineinfo);
                                dgvPrgList.Rows[kvp.Key].Cells[(int)LISTNUM.INDEX_DISP].Value = string.Empty;
                            }
                            else
                            {
                                m_line_info_list.Add(kvp.Key, kvp.Value);
                            }
                        }
                        else
                        {
                            m_line_info_list.Add(kvp.Key, kvp.Value);
                        }
                    }
                    else
                    {
                        m_line_info_list.Add(kvp.Key, kvp.Value);
                    }
                }
            }

            // A row is selected and scrolled into view only when a valid index was resolved;
            // otherwise the grid shows no selection.
            if (0 <= nSetRow)
            {
                grdMotion.Rows[nSetRow].Selected = true;
                grdMotion.FirstDisplayedScrollingRowIndex = nSetRow;
            }
            else
            {
                grdMotion.ClearSelection();
            }
            // The saved index and file name are reset, so they affect only the next rebuild.
            m_selected_index_motion = 0;
            m_selected_file_motion = string.Empty;
        }

        /// <summary>
        /// 動作のインポートボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMotionUpload_Click(object sender, EventArgs e)
        {
            //PALROに接続がないとき
            if (!m_bConnect)
            {
                // Without a connection only a message is shown, and UpdateMotion is never called.
                using (dlgMsgBox2 dlgMsgBox = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    dlgMsgBox.Owner = this;                    
                    dlgMsgBox.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                    dlgMsgBox.ShowDialog();
                }
                return;
            }
            // 保存処理（復帰（true）した場合は、リスト再描画処理を行う）
            if (UpdateMotion())
            {
                // The motion list is reloaded only when UpdateMotion returned true. bIsCmdExec is
                // cleared after this block on every path past the connection check.
                this.Cursor = Cursors.WaitCursor;

                //一覧取得ボタン無効化
                this.EnabledControls(false);
                // Only the motion list is cleared and requested again, not the other lists.
                m_motion_info_list.Clear();
                //「アップロード」をした場合、動作リスト取得
                LoadList(REQ_MODE_MOTION_LIST);
                this.EnabledControls(true);
                //一覧を取得した情報を描画する
                DrawMotionList();
                // After an upload the first row is selected and scrolled to, replacing any
                // selection kept by DrawMotionList.
                if (0 < this.grdMotion.RowCount)
                {
                    // 先頭の位置にスクロールする
                    int n = 0;
                    grdMotion.Rows[n].Selected = true;
                    this.grdMotion.FirstDisplayedScrollingRowIndex = n;
                }
                this.Cursor = Cursors.Default;
            }

            // 解除
            bIsCmdExec = false;
        }

        /// <summary>
        /// 動作を登録する
        /// </summary>
        /// <returns></returns>
        public bool UpdateMotion()
        {
            // bIsCmdExec blocks a second import while one is running, since DoEvents lets clicks
            // through during the wait. It is set below and cleared by btnMotionUpload_Click.
            if (bIsCmdExec)
            {
                return false;
            }

            //ユーザーファイル数の上限以下であれば
            if (FILE_UPDATE_MAX_NUM <= m_nCountUserMotion)
            {
                // At or above FILE_UPDATE_MAX_NUM user motions, a message is shown and false is
                // returned before bIsCmdExec is set.
                string title = string.Empty;
                title = strAplname;

                //メッセージを表示する
                string message = string.Empty;
                message = string.Format("ふやせる件数を超えています。削除してから、使用するモーションを登録してください。");
                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }

            // 制御有効化
            bIsCmdExec = true;

            string strFileName = "";
            string strMotionTitle = "";
            bool bProg = false;
            bool blnFind = false;
            int nKey = 0;
            stDataInfo dataInfo = new stDataInfo();
            bool bRet = false;

            //モーションインポートダイアログを表示する。

            #region モーションインポートダイアログ選択ループ
            openFileDialog1.Title = "PALROモーションファイル選択";
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Filter = "PALROモーションファイル(*.act)|*.act";

            // The file dialog repeats until a usable title is accepted or the user cancels.
            do
            {
                blnFind = false;
                nKey = 0;
                dataInfo = new stDataInfo();
                // After a rejected name, the dialog opens again on the previously chosen path.
                openFileDialog1.FileName = strFileName;
                //ファイルを選択して、OKボタンの場合
                if (DialogResult.OK == openFileDialog1.ShowDialog())
                {
                    strFileName = openFileDialog1.FileName;
                    // The motion title is the file name without its extension, so "…\wave.act"
                    // gives "wave".
                    strMotionTitle = Path.GetFileNameWithoutExtension(strFileName);

                    //　暫定。同じ名前をみつるけとid を紐づける
                    foreach (KeyValuePair<int, stDataInfo> kvp in m_motion_info_list)
                    {
                        //同じタイトルを見つけた場合
                        if (strMotionTitle == kvp.Value.strTitle)
                        {
                            // The loop has no break, so when several entries share the title, the
                            // last one's key and data win.
                            blnFind = true;
                            nKey = kvp.Key;
                            dataInfo = kvp.Value;
                        }
                    }

                    //メッセージの文言を分ける。「システムデータです」か「既にあります」。
                    //見つからなかったら、公開してOKで返す
                    //システムデータだったら、編集不可、フォーカスをアレする
                    //次のモーションファイル名入力に進む

                    string title = string.Empty;
                    //見つかった場合
                    if (blnFind)
                    {
                        title = strAplname;

                        //メッセージを表示する
                        string message = string.Empty;

                        //システムデータファイルの場合
                        if (0 == dataInfo.nDataType)
                        {
                            // A title that belongs to a type 0 entry is refused, and the dialog is
                            // shown again.
                            message = string.Format("「{0}」はシステムデータとして既に存在します。\r\n他の名前を入力してください。", strMotionTitle);
                            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            bProg = false;//ループを続ける
                            strMotionTitle = string.Empty;
                        }
                        //ユーザーデータファイルの場合
                        else if (2 == dataInfo.nDataType)
                        {

                            // A title that belongs to a type 2 entry may be overwritten after a
                            // Yes; a No shows the dialog again.
                            message = string.Format("「{0}」は既に存在します。\r\n上書きしますか？", strMotionTitle);
                            if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                            {
                                bProg = true;
                            }
                            else
                            {
                                bProg = false;//ループを続ける
                            }
                        }
                    }
                    //見つからなかった場合
                    else
                    {
                        // A new title is accepted with key 0. A title matching any type other than
                        // 0 or 2 reopens the dialog without a message, because bProg is still
                        // false.
                        bProg = true;
                    }
                }
                else
                {
                    //キャンセルボタンの場合
                    bProg = false;
                    // Cancel leaves bProg false, so nothing is sent and the method returns false.
                    break;
                }
            } while (bProg == false);

            if (bProg)
            {
            #endregion モーションインポートダイアログ選択ループ

                //PALROに接続がないとき
                if (!m_bConnect)
                {
                    using (dlgMsgBox2 dlgMsgBox = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                    {
                        SetDummyFocus();

                        dlgMsgBox.Owner = this;
                        dlgMsgBox.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                        dlgMsgBox.ShowDialog();
                    }
                    // Losing the connection after the file was chosen returns false without
                    // sending.
                    return false;
                }

                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The grid and the import button are disabled while the request runs, and
                    // re-enabled in both the normal and the exception path.
                    grdMotion.Enabled = false;
                    btnMotionUpload.Enabled = false;
                    m_strMotionTitle = strMotionTitle;
                    //モーションインポートダイアログで選択した名前を取得する
                    string fileName = openFileDialog1.FileName;

                    ClearHttpRescode();

                    // リクエストデータクリア
                    m_strPostdata = string.Empty;
                    m_clsActiveManager.SetQuery(true, "ReqMode_MotSave", "");

                    //モーションファイルを読み込んで、byte型配列に変換して、Base64変換する
                    //ファイルオープン
                    System.IO.FileStream fs =
                        new System.IO.FileStream(fileName,//読み込むファイル
                        System.IO.FileMode.Open,
                        System.IO.FileAccess.Read);
                    // The whole file is read into memory, because it is sent Base64-encoded in the
                    // post body.
                    byte[] bs = new byte[fs.Length];
                    //byte配列に格納
                    fs.Read(bs, 0, (int)fs.Length); //int型にキャストしている
                    fs.Close();

                    // The body is id&title&file. Key 0 and the title "my wave" give
                    // ID+"0&"+TITLE+"my%20wave&"+FILE+ the Base64 data, since EscapeDataString
                    // percent-encodes the title.
                    m_strPostdata = SCE_SAVE_PARAM_ID;
                    m_strPostdata += nKey.ToString();
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_TITLE;
                    m_strPostdata += Uri.EscapeDataString(strMotionTitle);
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_FILE;
                    m_strPostdata += System.Convert.ToBase64String(bs);

                    if (m_bConnect)
                    {
                        // The result is StartCommunicat's return value; the response code is not
                        // checked here.
                        bRet = StartCommunicat();

                        while (WaitHttpResponseThread())
                        {
                            Application.DoEvents();
                        }
                        //コマンドの過渡的通信のため、1コマンド通信ごとにストップする
                        m_clsHttpClient.SetStopHealthCheck(true);
                    }
                    grdMotion.Enabled = true;
                    btnMotionUpload.Enabled = true;
                }
                catch (Exception)
                {
                    // After an exception the controls are re-enabled, bRet keeps its last value,
                    // and no message is shown.
                    grdMotion.Enabled = true;
                    btnMotionUpload.Enabled = true;
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }

            // False when cancelled, not connected or failed before sending; otherwise it is the
            // StartCommunicat result.
            return bRet;
        }

        /// <summary>
        /// PALROロゴボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblMotionDownload_Click(object sender, EventArgs e)
        {
            //PALROに接続がないとき
            if (!m_bConnect)
            {
                // Without a connection only a message is shown, and the download window never
                // opens.
                using (dlgMsgBox2 dlgMsgBox = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    dlgMsgBox.Owner = this;
                    dlgMsgBox.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                    dlgMsgBox.ShowDialog();
                }
                return;
            }

            // The window is held both by the using variable and by m_frmDownloadMotion, so other
            // methods can reach it while it is open.
            using (frmDownloadMotion dlgMotionDL = m_frmDownloadMotion = new frmDownloadMotion())
            {
                // フラグを戻す
                m_bDownloadMotion = false;
                m_frmDownloadMotion.Owner = this;
                m_frmDownloadMotion.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                // m_bDownloadMotion was reset just before this modal show, so afterwards it is
                // true only if DrawDownloadMotionResult saw success during the window's lifetime.
                m_frmDownloadMotion.ShowDialog();
            }
            // The field is cleared after disposal, so no disposed window stays reachable through
            // it.
            m_frmDownloadMotion = null;
        }

        /// <summary>
        /// モーションをダウンロード
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public bool DownloadMotion(CDataGridViewRow row)
        {
            bool bRet = false;

            try
            {
                if (this.InvokeRequired)
                {
                    // A call from a worker thread runs on the UI thread, and the bool result is
                    // returned to the caller.
                    bRet = (bool)this.Invoke(new DownloadMotionCallback(DownloadMotion), new object[] { row });
                }
                else
                {
                    // Returns false while an import holds bIsCmdExec; this method itself does not
                    // set the flag.
                    if (bIsCmdExec)
                    {
                        return false;
                    }

                    //ユーザーファイル数の上限以下であれば
                    if (FILE_UPDATE_MAX_NUM <= m_nCountUserMotion)
                    {
                        // At or above FILE_UPDATE_MAX_NUM user motions, the download is refused
                        // with a message.
                        string title = string.Empty;
                        title = strAplname;

                        //メッセージを表示する
                        string message = string.Empty;
                        message = string.Format("ふやせる件数を超えています。削除してから、モーションをダウンロードしてください。");
                        MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        return false;
                    }

                    string strMotionTitle = row.DataTitle;
                    bool bProg = false;
                    bool blnFind = false;
                    int nKey = 0;
                    stDataInfo dataInfo = new stDataInfo();

                    // 　暫定。同じ名前をみつるけとid を紐づける
                    foreach (KeyValuePair<int, stDataInfo> kvp in m_motion_info_list)
                    {
                        //同じタイトルを見つけた場合
                        if (strMotionTitle == kvp.Value.strTitle)
                        {
                            blnFind = true;
                            nKey = kvp.Key;
                            dataInfo = kvp.Value;
                            // Unlike UpdateMotion, the first entry with the same title wins.
                            break;
                        }
                    }

                    //見つかった場合
                    if (blnFind)
                    {
                        string title = strAplname;

                        //メッセージを表示する
                        string message = string.Empty;

                        //ユーザーデータファイルの場合
                        if (0 != dataInfo.nDataType)
                        {
                            message = string.Format("「{0}」は既に存在します。\r\n上書きしますか？", strMotionTitle);
                            if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                            {
                                bProg = true;
                            }
                            else
                            {
                                bProg = false;
                            }
                        }
                    }
                    //見つからなかった場合
                    else
                    {
                        // A new title uses the row's own id, and an overwrite uses the existing
                        // entry's key.
                        bProg = true;
                        nKey = row.DataId;
                    }
                    if (bProg)
                    {
                        //PALROに接続がないとき
                        if (!m_bConnect)
                        {
                            using (dlgMsgBox3 dlgMsgBox = new dlgMsgBox3(strAplname, "PALRO と接続していません。"))
                            {
                                SetDummyFocus();

                                dlgMsgBox.Owner = this;
                                dlgMsgBox.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                                dlgMsgBox.ShowDialog();
                            }
                            return false;
                        }

                        try
                        {
                            this.Cursor = Cursors.WaitCursor;
                            grdMotion.Enabled = false;
                            btnMotionUpload.Enabled = false;
                            m_strMotionTitle = strMotionTitle;

                            // Marks the download save as the running command, and
                            // DrawDownloadMotionResult clears it.
                            m_exec_cmd = REQ_MODE_DOWNLOAD_MOTION_SAVE;

                            ClearHttpRescode();

                            m_strPostdata = string.Empty;
                            m_clsActiveManager.SetQuery(true, "ReqMode_DownloadMotSave", "");

                            // The body holds only id and percent-encoded title, with no file
                            // content, for example ID+"5&"+TITLE+"wave".
                            m_strPostdata = SCE_SAVE_PARAM_ID;
                            m_strPostdata += nKey.ToString();
                            m_strPostdata += "&";
                            m_strPostdata += SCE_SAVE_PARAM_TITLE;
                            m_strPostdata += Uri.EscapeDataString(strMotionTitle);

                            if (m_bConnect)
                            {
                                bRet = StartCommunicat();

                                while (WaitHttpResponseThread())
                                {
                                    Application.DoEvents();
                                }

                                //コマンドの過渡的通信のため、1コマンド通信ごとにストップする
                                m_clsHttpClient.SetStopHealthCheck(true);
                            }
                            grdMotion.Enabled = true;
                            btnMotionUpload.Enabled = true;

                            // The result comes from the "200" error code, not from
                            // StartCommunicat. Without a connection at this point the code stays
                            // as ClearHttpRescode left it.
                            if ("200" == m_strHttpRescodeError)
                            {
                                bRet = true;
                            }
                            else
                            {
                                bRet = false;
                            }
                        }
                        catch (Exception)
                        {
                            //なんもしない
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
                //なんもしない
            }
            return bRet;
        }

        /// <summary>
        /// ダウンロードしたモーションファイルを書き込んだ結果を描画する
        /// </summary>
        /// <param name="nRet"></param>
        internal void DrawDownloadMotionResult(int nRet)
        {
            string title = string.Empty;
            string message = string.Empty;
            try
            {
                if (this.InvokeRequired)
                {
                    // Result display is forwarded to the UI thread because message boxes and
                    // fields are touched here.
                    this.Invoke(new DrawDownloadMotionResultCallback(DrawDownloadMotionResult), new object[] { nRet });
                }
                else
                {
                    title = strAplname;

                    // Clears the download-save marker set by DownloadMotion.
                    m_exec_cmd = string.Empty;

                    // Only "200" counts as success; it sets m_bDownloadMotion for
                    // lblMotionDownload_Click's caller, and any other code shows the failure
                    // message.
                    if ("200" == m_strHttpRescodeError)
                    {
                        m_bDownloadMotion = true;
                        //メッセージを表示する
                        message = string.Format("ダウンロードが終わりました。");
                        MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        //メッセージを表示する
                        message = string.Format("ダウンロードに失敗しました。");
                        MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (Exception)
            {
                //なんもしない
            }
        }

    }
}
