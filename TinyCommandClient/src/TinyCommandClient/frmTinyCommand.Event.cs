/*
 * Handles the main form's connection, file-menu, preview-stop and question-editing events, and
 * keeps several row-keyed tables in step with the program grid dgvPrgList. The selector dialog
 * sets the connection host and the version flags. SetCommand then uses those flags to build the
 * command list, the map from display name to command code, and the labels whose text depends on
 * the version. Each grid row can own three entries: a line entry (execution number, command,
 * parameters), conversation info for a question step, and a hidden picture box for a photo step.
 * The Create, Insert, Delete and Update helpers re-key these tables whenever rows are added,
 * removed or changed. Most click handlers return at once while bIsCmdExec is set, and those that
 * send a request set m_exec_cmd only around their call to OpenFile or btnRun_Click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TinyCommandClient {
    public partial class frmTinyCommand : Form {
        #region private method

        /// <summary>
        /// 接続を切断する
        /// </summary>
        internal void Disconnect() {
            // Application.DoEvents in the wait loops below lets other events run while the
            // disconnect is in progress, so a click or timer can call Disconnect again; this flag
            // makes every such nested call return at once.
            if (m_bInDisconn) { //すでに切断中のとき
                return;
            }
            m_bInDisconn = true;
            // The HTTP client goes through the disconnect sequence only when m_bFirstConnected is
            // set; otherwise only the timers and the state display are reset.
            if (m_bFirstConnected) {
                //ヘルスチェック停止
                m_clsHttpClient.SetStopHealthCheck(false);

                // The pending post data is cleared and the active manager is given the
                // ReqMode_Disconn query before the health check is switched and the connect check
                // is started, so that check runs with the disconnect query in place.
                m_strPostdata = string.Empty;
                m_clsActiveManager.SetQuery(false, "ReqMode_Disconn", "");

                //ヘルスチェック停止後確認
                m_clsHttpClient.SetExecHealthCheck(false);

                // Each wait loop repeats while the client reports its thread is still running,
                // pumping messages so the window keeps responding; FinalizeConnect is called only
                // after the connect-check loop has ended.
                m_clsHttpClient.StartConnectCheck();
                while (m_clsHttpClient.WaitConnectThread()) {
                    Application.DoEvents();
                }

                m_clsHttpClient.FinalizeConnect();

                while (m_clsHttpClient.WaitFinThread()) {
                    Application.DoEvents();
                }
            }
            // The timers are stopped on every path, also when no first connection was made, so no
            // health check or connection check fires after this point.
            if (m_tmHealthCheck.Enabled) {
                m_tmHealthCheck.Stop();
            }

            tmConCheck.Stop();

            //表示更新
            picConState.Image = m_bmpDisconn;
            // With m_bConnect false, the next left click on the state icon calls Connect;
            // m_bInDisconn is cleared last so a later Disconnect can run in full again.
            m_bConnect = false;
            m_bInDisconn = false;
        }
        #endregion

        #region control private event
        /// <summary>
        /// アクティブ状態に変わった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmTinyCommand_Activated(object sender, EventArgs e) {
        }

        /// <summary>
        /// マウスアップ時
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        public void pbConState_MouseUp(object sender, MouseEventArgs e) {
            // Only the left button acts, and nothing happens while a command runs; otherwise the
            // click toggles the connection according to m_bConnect.
            if (e.Button == MouseButtons.Left) {
                if (bIsCmdExec) {
                    return;
                }
                if (m_bConnect) {
                    // The reason is recorded before Disconnect runs, so code that reads
                    // m_connect_info during or after it sees a disconnect made by the user.
                    m_connect_info = CONNECT_INFO.USER_DISCONNECT;
                    Disconnect();
                } else {
                    Connect();
                }
            }
        }

        /// <summary>
        /// 表示された時
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void frmTinyCommand_Shown(object sender, EventArgs e) {
            // When the form is taller than the screen it is shrunk to the screen's height and
            // width and made scrollable; a form that fits keeps its designed size.
            if (screenHeight < Size.Height) {
                Height = screenHeight;
                Width = screenWidth;
                AutoScroll = true;
            }
        }
        #endregion

        #region private method
        /// <summary>
        /// 接続先選択画面を表示する
        /// </summary>
        /// <param name="reconnect">再接続かどうか</param>
        /// <returns>接続先ホスト</returns>
        private string ShowSelector(bool reconnect) {
            // The old-version flag is reset first. If the user cancels and the host comes back
            // empty, it stays false while the other version flags keep their earlier values, and
            // SetCommand still rebuilds the lists from them.
            m_bOldVersion = false;
            //セレクタ表示
            PalroSelector.PalroSelector clsSelector = new PalroSelector.PalroSelector();
            string strHost = Properties.Settings.Default.strPalroIP;
            clsSelector.SetApplicationPort(50072);
            clsSelector.SetReadyMsg("ちょっとCommanderを準備しています。");
            clsSelector.SetDefaultPalro(PalroSelector.LastSelectType.LAST_SELECTED_MODE_SERIAL, Properties.Settings.Default.LastSeleltedSerialNo);
            clsSelector.SetListIcon(Icon.ToBitmap());
            
            //アセンブリのバージョンを取得
            String myVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            String[] strArrVer = myVersion.Split('.');
            myVersion = strArrVer[0] + "." + strArrVer[1] + "." + strArrVer[2];
            Console.WriteLine("strArrVer[0]" + strArrVer[0]);
            Console.WriteLine("strArrVer[1]" + strArrVer[1]);
            Console.WriteLine("strArrVer[2]" + strArrVer[2]);
            
            //ちょっとＣ versionを追加
            if (reconnect) {
                // The third argument is false on both paths. On first connection the stored serial
                // number and an empty string are also passed; the assignment to reconnect in the
                // else branch changes only the local parameter.
                strHost = clsSelector.ShowSelector(this, "REQ LAUNCH NEW_TINYCMD WIN " + myVersion, !reconnect);
            } else {
                reconnect = true;
                strHost = clsSelector.ShowSelector(this, "REQ LAUNCH NEW_TINYCMD WIN " + myVersion, !reconnect, m_strSerialNo, string.Empty);
            }

            // An empty host means no target was chosen; then no setting is saved, the HTTP client
            // keeps its host, and the version flags are not recomputed.
            if (strHost.Length > 0) {
                //設定保存
                Properties.Settings.Default.LastSeleltedSerialNo = clsSelector.GetSerialNum();
                Properties.Settings.Default.strPalroIP = strHost;
                Properties.Settings.Default.Save();
                m_clsHttpClient.SetHost(strHost);
                string strSapieVer = clsSelector.GetSapieVersion();
                CSapieVersion.SapieVersion = strSapieVer;
                Console.WriteLine("sapie version : " + strSapieVer);

                // The version text is split on dots. A major part below 4, e.g. 3.2.1, sets the
                // old-version flag, which switches the LED command names, the walk choices and the
                // default walk parameter.
                string[] strSapieVersion = strSapieVer.Split('.');
                if (1 <= strSapieVersion.Length) {
                    m_bOldVersion = int.Parse(strSapieVersion[0]) < 4;
                }
                m_clsHttpClient.OldVersion = m_bOldVersion;
                // Worked examples: 4.8.0 takes the first branch and sets m_bSapieVerFourEight;
                // 4.7.95 takes the second; a five-part 4.7 version takes the third; 4.7.02 and
                // 3.9.0 fall to the last. Every branch except the first leaves both flags false,
                // and every branch clears m_bVersionMismatch.
                if (4 <= int.Parse(strSapieVersion[0]) && 8 <= int.Parse(strSapieVersion[1])) {
                    // Sapieバージョン4.8以降
                    m_bVersionMismatch = false;
                    m_bSapieVerFive = false;
                    m_bSapieVerFourEight = true;
                } else if (4 == int.Parse(strSapieVersion[0]) && 7 == int.Parse(strSapieVersion[1]) && 90 <= int.Parse(strSapieVersion[2])) {
                    // Sapieバージョン開発版
                    m_bVersionMismatch = false;
                    m_bSapieVerFive = false;
                    m_bSapieVerFourEight = false;
                } else if (4 == int.Parse(strSapieVersion[0]) && 7 == int.Parse(strSapieVersion[1]) && 5 == strSapieVersion.Length) {
                    // Sapie 4.7のテスト用バージョン
                    m_bVersionMismatch = false;
                    m_bSapieVerFourEight = false;
                    m_bSapieVerFive = false;
                } else {
                    // Sapieバージョン4.7.02
                    m_bVersionMismatch = false;
                    m_bSapieVerFive = false;
                    m_bSapieVerFourEight = false;
                }
                // A major part of 5 or more overrides the branch result. So 5.0.0, which fell to
                // the last branch, and 5.9.1, which took the first, both end with both flags set.
                if (5 <= int.Parse(strSapieVersion[0])) {
                    m_bVersionMismatch = false;
                    m_bSapieVerFive = true;
                    m_bSapieVerFourEight = true;
                }
            }
            // The combo box flag and the command lists are refreshed on every call, including
            // after a cancelled selection.
            m_combobox_list.m_bSapieVer = m_bSapieVerFourEight;
            SetCommand();
            return strHost;
        }

        /// <summary>
        /// コマンド一覧を設定する
        /// </summary>
        private void SetCommand() {
            // The two arrays differ only in EXEC_CMD_NAME_EXEC_APP, which is offered from 4.8 on.
            // The leading empty string gives an empty first choice, and old versions get the _OLD
            // names for the LED start and stop entries.
            if (m_bSapieVerFourEight) {
                arstrCommand = new string[] {
                        string.Empty,
                        EXEC_CMD_NAME_TALK,
                        EXEC_CMD_NAME_TALK_MOTION,
                        EXEC_CMD_NAME_QUESTION,
                        EXEC_CMD_NAME_VOLUME,
                        EXEC_CMD_NAME_LISTEN,
                        EXEC_CMD_NAME_PAUSE,
                        EXEC_CMD_NAME_NECKSP,
                        EXEC_CMD_NAME_STANDUP,
                        EXEC_CMD_NAME_SITDOWN,
                        EXEC_CMD_NAME_MOTION,
                        EXEC_CMD_NAME_WALK,
                        EXEC_CMD_NAME_TURN,
                        m_bOldVersion ? EXEC_CMD_NAME_STARTLED_OLD : EXEC_CMD_NAME_STARTLED,
                        m_bOldVersion ? EXEC_CMD_NAME_STOPLED_OLD : EXEC_CMD_NAME_STOPLED,
                        EXEC_CMD_NAME_PHOTO,
                        EXEC_CMD_NAME_RECORD,
                        EXEC_CMD_NAME_PLAYBACK,
                        EXEC_CMD_NAME_SOUND,
                        EXEC_CMD_NAME_EXEC_APP,
                        EXEC_CMD_NAME_GOTO,
                        EXEC_CMD_NAME_END
                };
            } else {
                arstrCommand = new string[] {
                        string.Empty,
                        EXEC_CMD_NAME_TALK,
                        EXEC_CMD_NAME_TALK_MOTION,
                        EXEC_CMD_NAME_QUESTION,
                        EXEC_CMD_NAME_VOLUME,
                        EXEC_CMD_NAME_LISTEN,
                        EXEC_CMD_NAME_PAUSE,
                        EXEC_CMD_NAME_NECKSP,
                        EXEC_CMD_NAME_STANDUP,
                        EXEC_CMD_NAME_SITDOWN,
                        EXEC_CMD_NAME_MOTION,
                        EXEC_CMD_NAME_WALK,
                        EXEC_CMD_NAME_TURN,
                        m_bOldVersion ? EXEC_CMD_NAME_STARTLED_OLD : EXEC_CMD_NAME_STARTLED,
                        m_bOldVersion ? EXEC_CMD_NAME_STOPLED_OLD : EXEC_CMD_NAME_STOPLED,
                        EXEC_CMD_NAME_PHOTO,
                        EXEC_CMD_NAME_RECORD,
                        EXEC_CMD_NAME_PLAYBACK,
                        EXEC_CMD_NAME_SOUND,
                        EXEC_CMD_NAME_GOTO,
                        EXEC_CMD_NAME_END
                };
            }

            // The display-name-to-code map is rebuilt from empty on each call with the same
            // version choices as the array above. It also holds both neck entries, which the array
            // does not offer, so lookups for those names still resolve.
            m_command_info_list.Clear();
            m_command_info_list.Add(string.Empty, string.Empty);
            m_command_info_list.Add(EXEC_CMD_NAME_TALK, EXEC_CMD_TALK);
            m_command_info_list.Add(EXEC_CMD_NAME_TALK_MOTION, EXEC_CMD_TALK_MOTION);
            m_command_info_list.Add(EXEC_CMD_NAME_QUESTION, EXEC_CMD_QUESTION);
            m_command_info_list.Add(EXEC_CMD_NAME_VOLUME, EXEC_CMD_VOLUME);
            m_command_info_list.Add(EXEC_CMD_NAME_LISTEN, EXEC_CMD_LISTEN);
            m_command_info_list.Add(EXEC_CMD_NAME_PAUSE, EXEC_CMD_PAUSE);
            m_command_info_list.Add(EXEC_CMD_NAME_NECKSP, EXEC_CMD_NECKSP);
            m_command_info_list.Add(EXEC_CMD_NAME_STANDUP, EXEC_CMD_STANDUP);
            m_command_info_list.Add(EXEC_CMD_NAME_SITDOWN, EXEC_CMD_SITDOWN);
            m_command_info_list.Add(EXEC_CMD_NAME_MOTION, EXEC_CMD_MOTION);
            m_command_info_list.Add(EXEC_CMD_NAME_WALK, EXEC_CMD_WALK);
            m_command_info_list.Add(EXEC_CMD_NAME_TURN, EXEC_CMD_TURN);
            // Both LED name variants map to the same command codes; only the display name differs
            // by version.
            if (m_bOldVersion) {
                m_command_info_list.Add(EXEC_CMD_NAME_STARTLED_OLD, EXEC_CMD_STARTLED);
                m_command_info_list.Add(EXEC_CMD_NAME_STOPLED_OLD, EXEC_CMD_STOPLED);
            } else {
                m_command_info_list.Add(EXEC_CMD_NAME_STARTLED, EXEC_CMD_STARTLED);
                m_command_info_list.Add(EXEC_CMD_NAME_STOPLED, EXEC_CMD_STOPLED);
            }
            m_command_info_list.Add(EXEC_CMD_NAME_PHOTO, EXEC_CMD_PHOTO);
            m_command_info_list.Add(EXEC_CMD_NAME_RECORD, EXEC_CMD_RECORD);
            m_command_info_list.Add(EXEC_CMD_NAME_PLAYBACK, EXEC_CMD_PLAYBACK);
            m_command_info_list.Add(EXEC_CMD_NAME_SOUND, EXEC_CMD_SOUND);
            if (m_bSapieVerFourEight) {
                m_command_info_list.Add(EXEC_CMD_NAME_EXEC_APP, EXEC_CMD_EXEC_APP);
            }
            m_command_info_list.Add(EXEC_CMD_NAME_GOTO, EXEC_CMD_GOTO);
            m_command_info_list.Add(EXEC_CMD_NAME_END, EXEC_CMD_END);
            m_command_info_list.Add(EXEC_CMD_NAME_NECK, EXEC_CMD_NECK);
            m_command_info_list.Add(EXEC_CMD_NAME_NECK_OLD, EXEC_CMD_NECK_OLD);

            // The walk choices are reloaded for the current old-version flag, replacing any
            // earlier items.
            cmbWalk.Items.Clear();
            cmbWalk.Items.AddRange(m_combobox_list.GetWalkInfo(m_bOldVersion));

            // Labels 22 and 25 always show the same caution text, chosen by
            // CSapieVersion.IsEnableActionANDcondition.
            if (CSapieVersion.IsEnableActionANDcondition) {
                label22.Text = "ACアダプターを接続した状態、PALRO Fwappar の［やくそくごと］で［歩行の許可］が［歩いてはいけない］に設定されている状態では、この動作はしません。";
                label25.Text = label22.Text;
            } else {
                label22.Text = "ACアダプターを接続した状態、SW2ランプがオレンジ色の点灯・点滅の状態では、この動作はしません。";
                label25.Text = label22.Text;
            }

            // Old versions word the light questions with LED and newer ones with stippling lens,
            // matching the LED command names chosen above.
            if (m_bOldVersion) {
                label3.Text = @"どのLEDを点けますか？";
                label29.Text = @"LEDをふやす";
            } else {
                label3.Text = @"どのスティップリングレンズを点けますか？";
                label29.Text = @"スティップリングレンズをふやす";
            }
        }
        #endregion

        #region SCE_Memu control private event
        /// <summary>
        /// 新規ファイル作成ボタンのクリック時
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void lblNewFile_MouseClick(object sender, MouseEventArgs e) {
            // File actions are blocked while a command runs; the wait cursor is shown only for the
            // length of the synchronous call.
            if (bIsCmdExec) {
                return;
            }
            Cursor = Cursors.WaitCursor;
            NewFile(sender, e);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// ファイルを開くボタンのクリック時
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void lblOpenFile_MouseClick(object sender, MouseEventArgs e) {
            if (bIsCmdExec) {
                return;
            }
            //コンボボックスアイテムコントロール
            SetExecCmdComboBox();

            Cursor = Cursors.WaitCursor;

            //ファイル読み込み
            m_exec_cmd = REQ_MODE_SCE_LIST;
            // m_exec_cmd holds the list request mode only during OpenFile and is cleared right
            // after, so later runs do not reuse that mode.
            OpenFile(sender, e);
            m_exec_cmd = string.Empty;

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// ファイルを保存ボタンのクリック時
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void lblSaveFile_MouseClick(object sender, MouseEventArgs e) {
            if (bIsCmdExec) {
                return;
            }
            Cursor = Cursors.WaitCursor;
            // The function controls are switched around the save. The save itself goes through
            // btnRun_Click with m_exec_cmd set to the save mode, and the mode is cleared again
            // before the controls are restored.
            EnabledFunctionCtrl(true);

            //ファイル書き込み
            m_exec_cmd = REQ_MODE_SCE_SAVE;
            btnRun_Click(sender, e);
            m_exec_cmd = string.Empty;

            EnabledFunctionCtrl(false);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// プレビューボタンのクリック時
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void btnPreview_MouseClick(object sender, MouseEventArgs e) {
            // Preview uses the same btnRun_Click path as save, selected by REQ_MODE_PREVIEW in
            // m_exec_cmd.
            Cursor = Cursors.WaitCursor;
            EnabledFunctionCtrl(true);

            m_exec_cmd = REQ_MODE_PREVIEW;
            btnRun_Click(sender, e);
            m_exec_cmd = string.Empty;

            EnabledFunctionCtrl(false);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// プレビュー停止ボタンのクリック時
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void lblStop_MouseClick(object sender, MouseEventArgs e) {
            // Stop only acts while a command runs. bIsCmdExecStop keeps a second click from
            // sending another stop request while the first is still pending.
            if (!bIsCmdExec) {
                Cursor = Cursors.Default;
                return;
            }
            if (bIsCmdExecStop) {
                return;
            }
            bIsCmdExecStop = true;

            Cursor = Cursors.WaitCursor;

            // If the stop fails, the flag is cleared so the user can click again. On success it
            // stays set, and the stop label's cursor handlers keep showing the wait cursor.
            if (!StopPreview()) {
                bIsCmdExecStop = false;
            }
            Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// プレビュー中断コール
        /// </summary>
        /// <returns></returns>
        public bool StopPreview() {
            // Returns false without sending a request when nothing is running.
            if (!bIsCmdExec) {
                return false;
            }
            bool bRet = false;
            string strSceTitle = string.Empty;
            // The scenario title is read up front for use in the failure message.
            strSceTitle = txtSceTitle.Text;
            try {
                if (InvokeRequired) {
                    // Off the UI thread the work is marshalled, and its result is returned.
                    bRet = (bool)Invoke(new StopPreviewCallback(StopPreview), new object[] { });
                } else {
                    // On the UI thread, a successful ReqMode_Adequate_Stop request stops the
                    // execution and photo timers. A failure shows a warning that names the
                    // scenario title when there is one, or a generic text when the title is empty.
                    bRet = CHttpClient.StopPreview("ReqMode_Adequate_Stop");
                    if (bRet) {
                        m_tmExec.Stop();
                        m_tmPhoto.Stop();
                    } else {
                        string strMsg = string.Empty;
                        if (string.Empty == strSceTitle) {
                            strMsg = string.Format("プレビューの中断ができませんでした。");
                        } else {
                            strMsg = string.Format("「{0}」のプレビューが中断できませんでした。", strSceTitle);
                        }
                        MessageBox.Show(strMsg, strAplname,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1, 0);
                    }
                }
            } catch (Exception) {
            }
            // Any exception is swallowed; the result is then false unless the stop request had
            // already succeeded.
            return bRet;
        }

        /// <summary>
        /// プレビュー停止マウスポインタが重なったとき
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void lblStop_MouseEnter(object sender, EventArgs e) {
            // While a stop is pending the wait cursor is kept; otherwise the hand cursor marks the
            // label as clickable.
            if (bIsCmdExecStop) {
                Cursor = Cursors.WaitCursor;
                return;
            }
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// プレビュー停止マウスポインタが乗り続けている間
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void lblStop_MouseHover(object sender, EventArgs e) {
            // Same rule as MouseEnter, applied again while the pointer rests, so the cursor
            // follows bIsCmdExecStop as it changes.
            if (bIsCmdExecStop) {
                Cursor = Cursors.WaitCursor;
                return;
            }
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// プレビュー停止マウスポインタが離れたとき
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void lblStop_MouseLeave(object sender, EventArgs e) {
            // While a stop is pending the cursor is left as it is; otherwise it is set to the wait
            // cursor.
            if (bIsCmdExecStop) {
                return;
            }
            Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// プレビューボタンからマウスポインタが離れたとき
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void btnPreview_MouseLeave(object sender, EventArgs e) {
            // While m_bPreviewFlg is set, the wait cursor stays after the pointer leaves the
            // button.
            if (m_bPreviewFlg) {
                Cursor = Cursors.WaitCursor;
                return;
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// 削除ボタンのクリック時
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void lblDelete_MouseClick(object sender, MouseEventArgs e) {
            // Row deletion is blocked while a command runs; the command combo box items are reset
            // before the row is removed.
            if (bIsCmdExec) {
                return;
            }
            //コンボボックスアイテムコントロール
            SetExecCmdComboBox();
            Delete();
        }

        /// <summary>
        /// 挿入ボタンのクリック時
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void lblInsert_MouseClick(object sender, MouseEventArgs e) {
            // Row insertion is blocked while a command runs; the command combo box items are reset
            // before the row is inserted.
            if (bIsCmdExec) {
                return;
            }
            //コンボボックスアイテムコントロール
            SetExecCmdComboBox();
            Insert();
        }

        /// <summary>
        /// 終了ボタンのクリック時
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void lblExit_MouseClick(object sender, MouseEventArgs e) {
            // The form is not closed while a command runs.
            if (bIsCmdExec) {
                return;
            }
            Close();
        }
        #endregion

        #region question end control private event

        /// <summary>
        /// 質問時の答えの入力時抜ける時の処理
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void txtQuestion_Leave(object sender, EventArgs e) {

            // A non-null m_dlgMsgBox means the end-text prompt is on screen; returning here avoids
            // saving or prompting again from inside it.
            if (null != m_dlgMsgBox) {
                return;
            }

            // The question and answers are saved for the current row first, with the stored end
            // text kept.
            CreateCaiwaInfo(string.Empty);
            // When focus has moved to the end-text button, the user is about to choose an ending,
            // so the prompt is skipped and m_bQuestionEnd is left unchanged.
            if (btnQuestionEnd.Focused) {
                //推奨語尾ボタンにフォーカスが移ったとき
                return;
            }

            //クリア、「。」（句点）以外のものでは、未処理扱いにして、その都度ポップアップを開く
            CheckQuestionEnd();
            // m_bQuestionEnd is set after the check; entering the Yes or No box clears it again.
            m_bQuestionEnd = true;
        }

        /// <summary>
        /// 推奨質問かどうかチェックして推奨語質問の登録を促す
        /// </summary>
        private void CheckQuestionEnd() {

            if (null != m_dlgMsgBox) {
                return;
            }

            if (m_bPreviewFlg) {
                //プレビュー起動中は何もしない
                return;
            }

            // Only the first selected row is checked. The prompt appears only if that row has
            // conversation info with a non-empty question and no end text, where null counts as
            // empty.
            if (0 < dgvPrgList.SelectedRows.Count) {
                int nRow = dgvPrgList.SelectedRows[0].Index;
                if (m_caiwa_info_list.ContainsKey(nRow)) {
                    stCaiwaInfo caiwa_info = m_caiwa_info_list[nRow];
                    if (string.Empty != caiwa_info.strQuestion) {
                        //質問がある場合
                        if (null == caiwa_info.strQuestionEndText ||
                            string.Empty == caiwa_info.strQuestionEndText) {
                            //推奨語尾が設定されていない場合
                            string strMsg = string.Empty;
                            strMsg += "推奨語尾を使えば、\r\n「はい。」「いいえ。」以外に、";
                            strMsg += System.Environment.NewLine;
                            strMsg += "「いいよ。」「そうです。」「知ってる。」「思う。」など、\r\n質問の語尾に応じた自然な受け答えを認識できるようになります。";
                            strMsg += System.Environment.NewLine;
                            strMsg += System.Environment.NewLine;
                            strMsg += "推奨語尾を使いますか？";

                            // m_dlgMsgBox is set before the modal dialog opens and cleared after
                            // it is disposed, which is the state the Leave and check guards test.
                            // Yes opens the end-text dialog with no preset text.
                            m_dlgMsgBox = new dlgMsgBox(strMsg);
                            m_dlgMsgBox.Owner = this;
                            m_dlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
                            if (System.Windows.Forms.DialogResult.Yes == m_dlgMsgBox.ShowDialog()) {
                                DrawQuestionEndDlg(string.Empty);
                            }
                            m_dlgMsgBox.Dispose();
                            m_dlgMsgBox = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 質問時の答え（はい）の入力時抜ける時の処理
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void txtYes_Leave(object sender, EventArgs e) {
            // Leaving either answer box saves the row's conversation info with its end text
            // unchanged.
            CreateCaiwaInfo(string.Empty);
        }

        /// <summary>
        /// 質問時の答え（いいえ）の入力時抜ける時の処理
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void txtNo_Leave(object sender, EventArgs e) {
            CreateCaiwaInfo(string.Empty);
        }

        /// <summary>
        /// 質問時の答え（はい）入力値変更
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void txtYes_TextChanged(object sender, EventArgs e) {
            // When ReplaceInvalidString returns true, the save is skipped for this event.
            if (ReplaceInvalidString(sender, e, false)) {
                return;
            }

            CreateCaiwaInfo(string.Empty);
        }

        /// <summary>
        /// 質問時の答え（いいえ）入力値変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNo_TextChanged(object sender, EventArgs e) {
            if (ReplaceInvalidString(sender, e, false)) {
                return;
            }

            CreateCaiwaInfo(string.Empty);
        }

        /// <summary>
        /// 質問時の答え（はい）ドリルダウン時の処理
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void txtYes_Enter(object sender, EventArgs e) {
            // Entering an answer box marks the question ending as not yet handled.
            m_bQuestionEnd = false;
        }

        /// <summary>
        /// 質問時の答え（いいえ）ドリルダウン時の処理
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">アーギュメント</param>
        private void txtNo_Enter(object sender, EventArgs e) {
            m_bQuestionEnd = false;
        }

        #endregion

        #region caiwa control private event

        /// <summary>
        /// 会話情報作成
        /// </summary>
        /// <param name="strQuestionEndText">推奨語尾</param>
        /// <param name="clear">推奨語尾をクリアするかどうか</param>
        private void CreateCaiwaInfo(string strQuestionEndText = "", bool clear = false) {
            // Without a current cell there is no row to attach to. Otherwise the row is the first
            // selected row, or the current cell's row when no row is selected.
            if (dgvPrgList.CurrentCell == null) {
                return;
            }
            stCaiwaInfo caiwa_info = new stCaiwaInfo();
            int nCount = 0;
            int nYesJumpLine = START_REPLY_YES_JUMP;
            int nNoJumpLine = START_REPLY_NO_JUMP;
            int nRow = 0;

            if (0 < dgvPrgList.SelectedRows.Count) {
                nRow = dgvPrgList.SelectedRows[0].Index;
            } else {
                nRow = dgvPrgList.CurrentCell.RowIndex;
            }

            // An existing entry keeps its jump line numbers; only the texts, the end text and the
            // branch targets are refreshed.
            if (m_caiwa_info_list.ContainsKey(nRow)) {
                caiwa_info = m_caiwa_info_list[nRow];
                caiwa_info.strQuestion = txtQuestion.Text;
                caiwa_info.strYes = txtYes.Text;
                caiwa_info.strNo = txtNo.Text;

                //長文対策
                if (string.Empty != strQuestionEndText) {
                    // A non-empty end text replaces the stored one and an empty argument keeps it.
                    // clear=true empties it and wins over both because it is applied last.
                    caiwa_info.strQuestionEndText = strQuestionEndText;
                }
                if (clear) {
                    caiwa_info.strQuestionEndText = string.Empty;
                }

                // 分岐処理追加
                caiwa_info.strQuestionJump = txtYesJump.Text;
                // The branch targets are stored as yes and no joined by a comma, e.g. 30 and 50
                // give "30,50", and two empty boxes give ",".
                caiwa_info.strQuestionJump += ",";
                caiwa_info.strQuestionJump += txtNoJump.Text;

                // The changed entry is written back under its row key.
                m_caiwa_info_list[nRow] = caiwa_info;
                return;
            }
            // A new entry's jump lines continue from the entry LINQ's Last returns, 20 higher
            // each, e.g. 120 after 100. With no entries they start at START_REPLY_YES_JUMP and
            // START_REPLY_NO_JUMP.
            nCount = m_caiwa_info_list.Count();
            if (0 < nCount) {
                KeyValuePair<int, stCaiwaInfo> kvp = m_caiwa_info_list.Last();
                nYesJumpLine = kvp.Value.nYesJumpLine + 20;
                nNoJumpLine = kvp.Value.nNoJumpLine + 20;
            }
            caiwa_info.strQuestion = txtQuestion.Text;
            caiwa_info.strYes = txtYes.Text;
            caiwa_info.strNo = txtNo.Text;
            caiwa_info.nYesJumpLine = nYesJumpLine;
            caiwa_info.nNoJumpLine = nNoJumpLine;

            //長文対策
            if (string.Empty != strQuestionEndText) {
                caiwa_info.strQuestionEndText = strQuestionEndText;
            }
            if (clear) {
                caiwa_info.strQuestionEndText = string.Empty;
            }

            // 分岐処理追加
            caiwa_info.strQuestionJump = txtYesJump.Text;
            caiwa_info.strQuestionJump += ",";
            caiwa_info.strQuestionJump += txtNoJump.Text;

            // Add is reached only when the key is absent, which the ContainsKey branch above
            // ensures.
            m_caiwa_info_list.Add(nRow, caiwa_info);
        }

        /// <summary>
        /// 会話情報削除
        /// </summary>
        /// <param name="nRow">情報保持している行</param>
        private void DeleteCaiwaInfo(int nRow, bool bTargetOnly = false) {
            // bTargetOnly removes just that row's entry and leaves every other key as it is.
            if (bTargetOnly) {
                if (m_caiwa_info_list.ContainsKey(nRow)) {
                    m_caiwa_info_list.Remove(nRow);
                }
                return;
            }
            // Otherwise the map is refilled from a copy, since it cannot be changed while being
            // enumerated. Lower keys stay, the deleted row's entry is dropped and higher keys move
            // down one, e.g. keys 2, 5, 7 with row 5 deleted become 2, 6.
            Dictionary<int, stCaiwaInfo> old_caiwa_info_list = new Dictionary<int, stCaiwaInfo>(m_caiwa_info_list);
            m_caiwa_info_list.Clear();
            foreach (KeyValuePair<int, stCaiwaInfo> kvp in old_caiwa_info_list) {
                if (kvp.Key < nRow) {
                    m_caiwa_info_list.Add(kvp.Key, kvp.Value);
                } else if (kvp.Key == nRow) {
                    continue;
                } else {
                    m_caiwa_info_list.Add(kvp.Key - 1, kvp.Value);
                }
            }

        }

        /// <summary>
        /// 会話情報の挿入
        /// </summary>
        /// <param name="nRow">情報保持している行</param>
        private void InsertCaiwaInfo(int nRow) {
            // Every entry at or after the inserted row moves down by one key, e.g. keys 2, 5 with
            // a row inserted at 5 become 2, 6; no entry is made for the new row.
            Dictionary<int, stCaiwaInfo> old_caiwa_info_list = new Dictionary<int, stCaiwaInfo>(m_caiwa_info_list);
            m_caiwa_info_list.Clear();
            foreach (KeyValuePair<int, stCaiwaInfo> kvp in old_caiwa_info_list) {
                if (kvp.Key < nRow) {
                    m_caiwa_info_list.Add(kvp.Key, kvp.Value);
                } else {
                    m_caiwa_info_list.Add(kvp.Key + 1, kvp.Value);
                }
            }
        }

        /// <summary>
        /// 選択行切り替え時会話情報更新
        /// </summary>
        private void UpdateCaiwaInfo() {
            if (null == dgvPrgList.CurrentCell) {
                return;
            }

            return;
        }
        #endregion


        #region line control private event
        /// <summary>
        /// コマンド行情報作成
        /// </summary>
        /// <param name="strCmd">コマンド</param>
        private bool CreateLineInfo(string strCmd) {
            // Always returns true, including when there is no current cell.
            if (dgvPrgList.CurrentCell == null) {
                return true;
            }
            int nRow = 0;	// 現在選択されている
            if (0 < dgvPrgList.SelectedRows.Count) {
                nRow = dgvPrgList.SelectedRows[0].Index;
            } else {
                nRow = dgvPrgList.CurrentCell.RowIndex;
            }

            stLineInfo line_info = new stLineInfo();
            int nExecNo = 0;
            // The first entry ever added is numbered 10.
            if (0 == m_line_info_list.Count()) {	// まだ1件も登録されていないとき
                nExecNo = 10;
                line_info.nExecNo = nExecNo;
                line_info.strCmd = strCmd;
                line_info.strParam = string.Empty;
                line_info.strDispText = string.Empty;
            } else {
                int nExecNoTmp = 0;
                int nExecNoMaxRow = 0;
                int nExecNoInsertRow = 0;
                // The scan finds three values: the highest execution number, the highest row key
                // with a nonzero number, and the number of the last numbered row below nRow that
                // was visited. Rows numbered 0, which UpdateLineInfo gives to cleared commands,
                // are ignored.
                foreach (KeyValuePair<int, stLineInfo> kvp in m_line_info_list) {
                    if (nExecNoTmp < kvp.Value.nExecNo) {
                        nExecNoTmp = kvp.Value.nExecNo;
                    }
                    if ((nExecNoMaxRow < kvp.Key) && (0 < kvp.Value.nExecNo)) {
                        nExecNoMaxRow = kvp.Key;
                    }
                    if ((kvp.Key < nRow) && (0 < kvp.Value.nExecNo)) {
                        nExecNoInsertRow = kvp.Value.nExecNo;
                    }
                }

                // Worked example with rows 0, 1, 2 numbered 10, 20, 30: a command at row 3, or a
                // changed one at row 2, gets 40; a command at row 1 gets 11, one more than row 0;
                // if every entry is 0, it gets 10.
                if (0 == nExecNoTmp) {
                    nExecNoTmp = 10;
                } else if (nExecNoMaxRow <= nRow) {	// 追加の時
                    nExecNoTmp += 10;
                } else {	// 挿入の時
                    nExecNoTmp = nExecNoInsertRow + 1;
                }
                nExecNo = nExecNoTmp;
                line_info.nExecNo = nExecNo;
                line_info.strCmd = strCmd;
                line_info.strParam = string.Empty;
                line_info.strDispText = string.Empty;
            }
            // An existing row entry is replaced whole, so its parameters and display text are
            // reset, except the parameters of a pasted step, which holds this command already.
            if (!m_line_info_list.ContainsKey(nRow)) {
                m_line_info_list.Add(nRow, line_info);
            } else {
                if (strCmd == m_line_info_list[nRow].strCmd) line_info.strParam = m_line_info_list[nRow].strParam;
                m_line_info_list[nRow] = line_info;
            }

            // Column 0 of the grid shows the execution number.
            dgvPrgList.Rows[nRow].Cells[0].Value = nExecNo.ToString();

            // A photo step gets one hidden picture box, placed and sized like pbPhoto and added to
            // pnlPhoto; a box that already exists for the row is kept.
            if (EXEC_CMD_NAME_PHOTO == strCmd &&
                !m_image_info_list.ContainsKey(nRow)) {
                PictureBox picPhoto = new PictureBox();
                ((ISupportInitialize)picPhoto).BeginInit();
                picPhoto.Image = Properties.Resources.InitialImage;
                picPhoto.Location = pbPhoto.Location;
                picPhoto.Name = "pic" + nRow.ToString();
                picPhoto.Size = pbPhoto.Size;
                picPhoto.SizeMode = PictureBoxSizeMode.StretchImage;
                picPhoto.TabStop = false;
                picPhoto.Visible = false;
                pnlPhoto.Controls.Add(picPhoto);
                ((ISupportInitialize)picPhoto).EndInit();
                m_image_info_list.Add(nRow, picPhoto);
            }
            return true;
        }

        /// <summary>
        /// コマンド行情報作成
        /// </summary>
        /// <param name="strCmd">コマンド</param>
        private void InitLineInfo(string strCmd, ref stLineInfo line_info) {
            // Writes default parameters into the caller's entry through ref: walk gets 3 on old
            // versions and 5 otherwise, turn gets "r,0", neck gets "0,0,-1,0", pause gets 1,
            // volume gets 0, and every other command an empty string.
            if (EXEC_CMD_NAME_WALK == strCmd) {
                if (m_bOldVersion) {
                    line_info.strParam = 3.ToString();
                } else {
                    line_info.strParam = 5.ToString();
                }
            } else if (EXEC_CMD_NAME_TURN == strCmd) {
                line_info.strParam = "r";
                line_info.strParam += ",";
                line_info.strParam += 0.ToString();
            } else if (EXEC_CMD_NAME_NECKSP == strCmd) {
                line_info.strParam = 0.ToString();
                line_info.strParam += ",";
                line_info.strParam += 0.ToString();
                line_info.strParam += ",";
                line_info.strParam += (-1).ToString();
                line_info.strParam += ",";
                line_info.strParam += 0.ToString();
            } else if (EXEC_CMD_NAME_PAUSE == strCmd) {
                line_info.strParam = 1.ToString();
            } else if (EXEC_CMD_NAME_VOLUME == strCmd) {
                line_info.strParam = 0.ToString();
            } else {
                line_info.strParam = string.Empty;
            }
        }

        /// <summary>
        /// コマンド行情報削除
        /// </summary>
        /// <param name="nRow">削除する行</param>
        private void DeleteLineInfo(int nRow) {
            // Later line entries move up one, as image entries do, also when the deleted row had
            // no entry.
            if (m_line_info_list.ContainsKey(nRow)) {
                m_line_info_list.Remove(nRow);
            }
            // A sorted copy is enumerated while the map is refilled, e.g. keys 0, 1, 3 with row 1
            // deleted become 0, 2.
            SortedDictionary<int, stLineInfo> old_line_info_list = new SortedDictionary<int, stLineInfo>(m_line_info_list);
            m_line_info_list.Clear();
            foreach (KeyValuePair<int, stLineInfo> kvp in old_line_info_list) {
                if (kvp.Key < nRow) {
                    m_line_info_list.Add(kvp.Key, kvp.Value);
                } else {
                    m_line_info_list.Add(kvp.Key - 1, kvp.Value);
                }
            }
            // The picture boxes are shifted by the same rule, so both maps keep matching row keys.
            DeleteImageInfo(nRow);
        }

        /// <summary>
        /// 写真情報行情報削除
        /// </summary>
        /// <param name="nRow">削除する行</param>
        private void DeleteImageInfo(int nRow) {
            // The deleted row's picture box is removed from pnlPhoto and disposed. Later boxes
            // move up one key and earlier ones keep theirs.
            SortedDictionary<int, PictureBox> picbox_info = new SortedDictionary<int, PictureBox>(m_image_info_list);
            m_image_info_list.Clear();
            foreach (KeyValuePair<int, PictureBox> kvp in picbox_info)
            {
                if (kvp.Key < nRow) {
                    m_image_info_list.Add(kvp.Key, kvp.Value);
                }
                else if(kvp.Key == nRow)	// 現在の行のとき
                {
                    PictureBox picPhoto = kvp.Value;
                    if( null != picPhoto )
                    {
                        pnlPhoto.Controls.Remove(picPhoto);
                        picPhoto.Dispose();
                        picPhoto = null;
                    }
                    m_image_info_list.Remove(nRow);
                }
                else
                {
                    m_image_info_list.Add(kvp.Key-1, kvp.Value);
                }
            }
        }

        /// <summary>
        /// 行情報更新(現在選択している行のみ)
        /// </summary>
        /// <param name="strCmd">コマンド</param>
        private void UpdateLineInfo(string strCmd = "") {
            // Acts on the first selected row, or the current cell's row; rows without a line entry
            // only go through the photo check below.
            if (dgvPrgList.CurrentCell == null) {
                return;
            }
            int nRow = 0;	// 現在選択されている行
            if (0 < dgvPrgList.SelectedRows.Count) {
                nRow = dgvPrgList.SelectedRows[0].Index;
            } else {
                nRow = dgvPrgList.CurrentCell.RowIndex;
            }
            if (m_line_info_list.ContainsKey(nRow)) {
                stLineInfo line_info = m_line_info_list[nRow];
                // A new command clears the parameters, the display text and grid column 2; the
                // same command leaves the entry unchanged.
                if (line_info.strCmd != strCmd) {
                    line_info.strCmd = strCmd;
                    line_info.strDispText = string.Empty;
                    line_info.strParam = string.Empty;
                    dgvPrgList.Rows[nRow].Cells[2].Value = string.Empty;

                    //現在有効な行を無効（空）にする場合、実行順をクリアする
                    if (string.Empty == strCmd) {
                        // An empty command sets the execution number to 0, which the numbering in
                        // CreateLineInfo skips, and removes the row's picture box; the row stays, so
                        // the later rows keep theirs where they are.
                        line_info.nExecNo = 0;
                        dgvPrgList.Rows[nRow].Cells[0].Value = string.Empty;
                        if (m_image_info_list.ContainsKey(nRow)) {
                            pnlPhoto.Controls.Remove(m_image_info_list[nRow]);
                            m_image_info_list[nRow].Dispose();
                            m_image_info_list.Remove(nRow);
                        }
                    }
                }
                // The entry is written back whether or not it changed.
                m_line_info_list[nRow] = line_info;
            }
            // Same photo-box creation as in CreateLineInfo, applied also to a row that has no line
            // entry.
            if (EXEC_CMD_NAME_PHOTO == strCmd &&
                !m_image_info_list.ContainsKey(nRow)) {
                PictureBox picPhoto = new PictureBox();
                ((ISupportInitialize)picPhoto).BeginInit();
                picPhoto.Image = Properties.Resources.InitialImage;
                picPhoto.Location = pbPhoto.Location;
                picPhoto.Name = "pic" + nRow.ToString();
                picPhoto.Size = pbPhoto.Size;
                picPhoto.SizeMode = PictureBoxSizeMode.StretchImage;
                picPhoto.TabStop = false;
                picPhoto.Visible = false;
                pnlPhoto.Controls.Add(picPhoto);
                ((ISupportInitialize)picPhoto).EndInit();
                m_image_info_list.Add(nRow, picPhoto);
            }
        }
        #endregion
    }
}
