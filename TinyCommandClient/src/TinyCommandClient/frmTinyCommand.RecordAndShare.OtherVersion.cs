using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using Ionic.Zip;
using Microsoft.VisualBasic;

namespace TinyCommandClient
{
    /// <summary>
    /// EDIT画面
    /// </summary>
    public partial class frmTinyCommand : Form
    {
        /// <summary>
        /// 動画記録動作クリアコールバック
        /// </summary>
        /// <param name="parts">対象パーツ</param>
        /// <param name="connect_check">未接続時にメッセージを表示するか</param>
        /// <returns></returns>
        public RET_REC_MOT RecordMotionClear(int parts, bool connect_check)
        {
            // Stays NONE when the call is refused (a command is running or there is no
            // connection), and when an exception is thrown before a response code is mapped.
            RET_REC_MOT nRet = RET_REC_MOT.RET_REC_MOT_NONE;

            try
            {
                // When called from a worker thread, the method runs itself again on the UI thread
                // through Invoke and returns that call's result. The body changes the cursor,
                // shows dialogs and writes form state, so it must run on the UI thread.
                if (this.InvokeRequired)
                {
                    nRet = (RET_REC_MOT)this.Invoke(new RecordMotionClearCallback(RecordMotionClear), new object[] { parts, connect_check });
                }
                else
                {
                    // Another command is in progress. Returning before any request is built keeps
                    // that command's m_exec_cmd and m_strPostdata from being overwritten.
                    if (bIsCmdExec)
                    {
                        return nRet;
                    }

                    // 接続済みか
                    if (!m_bConnect)
                    {
                        // Passing false for connect_check lets a caller test silently, with no
                        // dialog. The result is still NONE.
                        if (connect_check)
                        {
                            using (dlgMsgBox3 dlgMsg = new dlgMsgBox3(strAplname, "PALRO と接続していません。"))
                            {
                                SetDummyFocus();
                                dlgMsg.Owner = this;
                                dlgMsg.StartPosition = FormStartPosition.CenterScreen;
                                dlgMsg.ShowDialog();
                            }
                        }
                        return nRet;
                    }

                    try
                    {
                        // マウスカーソルを砂時計にする
                        this.Cursor = Cursors.WaitCursor;

                        // The order matters. The command is set first, then the previous response
                        // code is cleared so an old "200" cannot be read as this call's result,
                        // and then the post data is built. StartCommunicat sends whatever these
                        // fields hold.
                        m_exec_cmd = REQ_MODE_RECORD_MOTION_CLEAR;
                        ClearHttpRescode();
                        m_strPostdata = string.Empty;
                        m_clsActiveManager.SetQuery(true, "ReqMode_" + m_exec_cmd, "");
                        // The post data is the MOT_PARTS prefix followed by the part number. For
                        // example, parts = 3 gives MOT_PARTS + "3".
                        m_strPostdata = MOT_PARTS;
                        m_strPostdata += parts.ToString();
                        // If the flag is false at this point, no request is sent. The result then
                        // comes from the response code that was cleared just above.
                        if (m_bConnect)
                        {
                            StartCommunicat();

                            // スレッド終了待ち
                            while (WaitHttpResponseThread())
                            {
                                Application.DoEvents();	// 処理を譲る
                            }

                            // The health check is stopped once the exchange is over.
                            m_clsHttpClient.SetStopHealthCheck(true);
                        }

                        // A three-way mapping: "200" gives OK, "415" gives NG, and any other
                        // value, including a cleared code, gives EXCEPTION.
                        if ("200" == m_strHttpRescodeError)
                        {
                            nRet = RET_REC_MOT.RET_REC_MOT_OK;
                        }
                        else if ("415" == m_strHttpRescodeError)
                        {
                            nRet = RET_REC_MOT.RET_REC_MOT_NG;
                        }
                        else
                        {
                            nRet = RET_REC_MOT.RET_REC_MOT_EXCEPTION;
                        }

                    }
                    catch (System.Exception ex)
                    {
                        // The exception is logged and nRet keeps the last value assigned to it.
                        Common.DbgMsg(ex.Message);
                    }
                    finally
                    {
                        // Runs on both success and exception, so the wait cursor is always
                        // removed.
                        this.Cursor = Cursors.Default;
                    }

                }

            }
            catch (System.Exception ex)
            {
                // The outer catch also covers failures of the Invoke call itself.
                Common.DbgMsg(ex.Message);
            }

            return (nRet);
        }

        /// <summary>
        /// 動画記録動作チェックコールバック
        /// </summary>
        /// <param name="parts">対象パーツ</param>
        /// <returns></returns>
        public bool RecordMotionExists(int parts)
        {
            // False means no motion is recorded, the call was refused, or an error occurred.
            // Callers cannot tell these cases apart.
            bool bRet = false;

            try
            {
                if (this.InvokeRequired)
                {
                    // Runs the method again on the UI thread and unboxes its bool result.
                    bRet = (bool)this.Invoke(new RecordMotionExistsCallback(RecordMotionExists), new object[] { parts });
                }
                else
                {
                    // A running command gives false with no dialog, the same value as "not
                    // recorded".
                    if (bIsCmdExec)
                    {
                        return false;
                    }

                    // 接続済みか
                    if (!m_bConnect)
                    {
                        // Unlike RecordMotionClear, this method always shows the not-connected
                        // dialog, because it has no flag to suppress it.
                        using (dlgMsgBox3 dlgMsg = new dlgMsgBox3(strAplname, "PALRO と接続していません。"))
                        {
                            SetDummyFocus();
                            dlgMsg.Owner = this;
                            dlgMsg.StartPosition = FormStartPosition.CenterScreen;
                            dlgMsg.ShowDialog();
                        }
                        return false;
                    }

                    try
                    {
                        // マウスカーソルを砂時計にする
                        this.Cursor = Cursors.WaitCursor;

                        m_exec_cmd = REQ_MODE_RECORD_MOTION_EXISTS;
                        ClearHttpRescode();
                        m_strPostdata = string.Empty;
                        m_clsActiveManager.SetQuery(true, "ReqMode_" + m_exec_cmd, "");
                        m_strPostdata = MOT_PARTS;
                        m_strPostdata += parts.ToString();
                        if (m_bConnect)
                        {
                            // The return value of StartCommunicat is replaced below. Only the HTTP
                            // status decides the result.
                            bRet = StartCommunicat();

                            // スレッド終了待ち
                            while (WaitHttpResponseThread())
                            {
                                Application.DoEvents();	// 処理を譲る
                            }

                            m_clsHttpClient.SetStopHealthCheck(true);
                        }

                        // Only HTTP 200 means the part has a recorded motion. Any other code, or a
                        // cleared code, gives false.
                        if ("200" == m_strHttpRescodeError)
                        {
                            bRet = true;
                        }
                        else
                        {
                            bRet = false;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Common.DbgMsg(ex.Message);
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.DbgMsg(ex.Message);
            }

            return (bRet);
        }

        /// <summary>
        /// 動画記録動作同期コールバック
        /// </summary>
        /// <returns></returns>
        public bool RecordMotionSync()
        {
            bool bRet = false;

            try
            {
                if (this.InvokeRequired)
                {
                    // Off the UI thread, the work is run on the UI thread through Invoke, and
                    // Invoke's return value is not used here.
                    this.Invoke(new RecordMotionSyncCallback(RecordMotionSync));
                }
                else
                {
                    // 接続済みか
                    if (!m_bConnect)
                    {
                        return false;
                    }

                    try
                    {
                        // Blocks the calling (UI) thread inside the static sync check, passing the
                        // query name and 25000. Going by the 60000 value that is paired with "max
                        // 60 seconds" below, this is 25 seconds in milliseconds. Exceptions are
                        // only logged.
                        CHttpClient.CheckForRecordMotionSync("ReqMode_RecMotSync", 25000);
                    }
                    catch (System.Exception ex)
                    {
                        string msg = ex.Message;
                        Common.DbgMsg(msg);
                    }
                }
            }
            catch (System.Exception ex)
            {
                string msg = ex.Message;
                Common.DbgMsg(msg);
            }

            return (bRet);
        }

        /// <summary>
        /// 動画記録動作同期完了待ち（最大60秒）
        /// </summary>
        private void RecordMotionFinSync()
        {
            // Each call creates a new thread and replaces the reference in m_thRecMotFinSync.
            // IsBackground means the thread does not keep the process alive when the application
            // exits.
            m_thRecMotFinSync = new Thread(new ThreadStart(ThreadRecordMotionFinSync));
            m_thRecMotFinSync.IsBackground = true;
            m_thRecMotFinSync.Start();
        }

        /// <summary>
        /// 動画記録動作同期完了待ちスレッド
        /// </summary>
        private void ThreadRecordMotionFinSync()
        {
            // 接続済みか
            if (!m_bConnect)
            {
                // Runs on the worker thread and reads m_bConnect directly, without marshalling to
                // the UI thread.
                return;
            }

            try
            {
                // Blocks this worker thread, not the UI, for up to 60000 ms (the summary's 60
                // seconds) while waiting for the finish sync.
                CHttpClient.CheckForRecordMotionSync("ReqMode_RecMotFinSync", 60000);

                // モーション作成画面のタイマー終了
                if (m_frmCreateMotion != null)
                {
                    // Reached only when the sync check returns without throwing. On an exception
                    // the create-motion form's timer is left running.
                    m_frmCreateMotion.StopTimer();
                }
            }
            catch (System.Exception ex)
            {
                string msg = ex.Message;
                Common.DbgMsg(msg);
            }
        }

        /// <summary>
        /// TODOアップロード編集・アップロード
        /// </summary>
        private void DrawTodoUpload()
        {
            // Runs itself again on the UI thread and returns at once, so the body runs only once.
            if (this.InvokeRequired)
            {
                this.Invoke(new DrawTodoUploadCallback(DrawTodoUpload));
                return;
            }

            // Unlike the public request methods, this one checks neither bIsCmdExec nor the
            // connection before sending.
            m_exec_cmd = REQ_MODE_UPLOAD_TODO_EDIT;
            ClearHttpRescode();
            m_strPostdata = string.Empty;
            m_clsActiveManager.SetQuery(true, "ReqMode_UploadTodoEdit", "");

            // ポストデータ作成
            m_strPostdata = string.Empty;
            // The post data is the scene ID key followed by the selected scene ID. For example,
            // m_nSelSceId = 12 gives SCE_SAVE_PARAM_ID + "12".
            m_strPostdata = SCE_SAVE_PARAM_ID;
            m_strPostdata += m_nSelSceId.ToString();

            StartCommunicat();

            // スレッド終了待ち
            while (WaitHttpResponseThread())
            {
                Application.DoEvents();	// 処理を譲る
            }
            // The command is cleared after the response, so later handlers see no pending command.
            m_exec_cmd = string.Empty;

            // The health check is stopped after the edit request and before the upload dialog
            // opens.
            m_clsHttpClient.SetStopHealthCheck(true);

            // アップロードリストを開く
            using (m_frmUploadTodo = new frmUploadTodo())
            {
                // Set to false before the dialog is shown. DrawUploadTodoResult sets it to true
                // when an upload made from this dialog succeeds.
                m_bUploadTodo = false;
                m_frmUploadTodo.SelSceId = m_nSelSceId;
                m_frmUploadTodo.Owner = this;
                m_frmUploadTodo.StartPosition = FormStartPosition.CenterParent;
                m_frmUploadTodo.ShowDialog();
            }

            // 画面のインスタンス解放
            m_frmUploadTodo = null;
        }

        /// <summary>
        /// TODO配信コールバック
        /// </summary>
        /// <param name="strReleaseId">リリースID</param>
        /// <param name="nPublicFlg">公開非公開フラグ</param>
        /// <returns></returns>
        public bool ReleaseTodo(string strReleaseId, int nPublicFlg)
        {
            // False on refusal, on an exception, or on any non-200 status.
            bool bRet = false;

            try
            {
                if (this.InvokeRequired)
                {
                    bRet = (bool)this.Invoke(new ReleaseTodoCallback(ReleaseTodo), new object[] { strReleaseId, nPublicFlg });
                }
                else
                {
                    // A running command makes the release return false with no message.
                    if (bIsCmdExec)
                    {
                        return false;
                    }

                    // 接続済みか
                    if (!m_bConnect)
                    {
                        using (dlgMsgBox3 dlgMsg = new dlgMsgBox3(strAplname, "PALRO と接続していません。"))
                        {
                            SetDummyFocus();
                            dlgMsg.Owner = this;
                            dlgMsg.StartPosition = FormStartPosition.CenterScreen;
                            dlgMsg.ShowDialog();
                        }
                        return false;
                    }

                    try
                    {
                        // マウスカーソルを砂時計にする
                        this.Cursor = Cursors.WaitCursor;

                        // The command, the cleared response code and the query name are set before
                        // the post data, because StartCommunicat sends what these fields hold.
                        m_exec_cmd = REQ_MODE_RELEASE_TODO;
                        ClearHttpRescode();
                        m_strPostdata = string.Empty;
                        m_clsActiveManager.SetQuery(true, "ReqMode_ReleaseTodo", "");

                        // ポストデータ作成
                        m_strPostdata = SCE_TODO_RELEASE_ID;
                        // The post data joins two fields with "&". For example, the ID "abc" with
                        // flag 1 gives SCE_TODO_RELEASE_ID + "abc&" + SCE_TODO_PUBLIC_FLG + "1".
                        m_strPostdata += strReleaseId;
                        m_strPostdata += "&";
                        m_strPostdata += SCE_TODO_PUBLIC_FLG;
                        m_strPostdata += nPublicFlg.ToString();
                        // The flag is stored so that DrawReleaseTodoResult can word its message as
                        // public or private.
                        m_nTodoPublicFlg = nPublicFlg;

                        if (m_bConnect)
                        {
                            bRet = StartCommunicat();

                            // スレッド終了待ち
                            while (WaitHttpResponseThread())
                            {
                                Application.DoEvents();	// 処理を譲る
                            }
                            // m_exec_cmd is cleared only in the connected branch, after the
                            // response thread has finished.
                            m_exec_cmd = string.Empty;

                            m_clsHttpClient.SetStopHealthCheck(true);
                        }

                        // Only HTTP 200 counts as a successful release.
                        if ("200" == m_strHttpRescodeError)
                        {
                            bRet = true;
                        }
                        else
                        {
                            bRet = false;
                        }

                    }
                    catch (System.Exception ex)
                    {
                        Common.DbgMsg(ex.Message);
                    }
                    finally
                    {
                        // マウスカーソルを戻す
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.DbgMsg(ex.Message);
            }

            return (bRet);
        }

        /// <summary>
        /// TODO配信結果
        /// </summary>
        internal void DrawReleaseTodoResult(int nRet)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Moves the call to the UI thread, because it shows a message box.
                    this.Invoke(new DrawReleaseTodoResultCallback(DrawReleaseTodoResult), new object[] { nRet });
                }
                else
                {
                    string strPublic = string.Empty;
                    // Clears the command so that the finished release no longer counts as pending.
                    m_exec_cmd = string.Empty;

                    // 成功
                    if ("200" == m_strHttpRescodeError)
                    {
                        // A flag of 0 gives the private wording. Any other value, such as 1, gives
                        // the public wording.
                        if (m_nTodoPublicFlg == 0)
                        {
                            strPublic = "非公開にしました。";
                        }
                        else
                        {
                            strPublic = "公開しました。";
                        }
                        MessageBox.Show(strPublic, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    // 失敗
                    else
                    {
                        // The same flag choice applies to the failure wording.
                        if (m_nTodoPublicFlg == 0)
                        {
                            strPublic = "非公開にできませんでした。";
                        }
                        else
                        {
                            strPublic = "公開できませんでした。";
                        }
                        MessageBox.Show(strPublic, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.DbgMsg(ex.Message);
            }
        }

        /// <summary>
        /// TODOアップロードコールバック
        /// </summary>
        /// <param name="nSceId">シーンID</param>
        /// <param name="strTitle">シーンのタイトル</param>
        /// <param name="strDescription">シーンの説明</param>
        /// <returns></returns>
        public bool UploadTodo(int nSceId, string strTitle, string strDescription)
        {
            // False on refusal, on an exception, or on any non-200 status.
            bool bRet = false;

            try
            {
                if (this.InvokeRequired)
                {
                    bRet = (bool)this.Invoke(new UploadTodoCallback(UploadTodo), new object[] { nSceId, strTitle, strDescription });
                }
                else
                {
                    // A running command makes the upload return false with no message.
                    if (bIsCmdExec)
                    {
                        return false;
                    }

                    // 接続済みか
                    if (!m_bConnect)
                    {
                        using (dlgMsgBox3 dlgMsg = new dlgMsgBox3(strAplname, "PALRO と接続していません。"))
                        {
                            SetDummyFocus();
                            dlgMsg.Owner = this;
                            dlgMsg.StartPosition = FormStartPosition.CenterScreen;
                            dlgMsg.ShowDialog();
                        }
                        return false;
                    }

                    try
                    {
                        // マウスカーソルを砂時計にする
                        this.Cursor = Cursors.WaitCursor;

                        m_exec_cmd = REQ_MODE_UPLOAD_TODO;
                        ClearHttpRescode();
                        m_strPostdata = string.Empty;
                        m_clsActiveManager.SetQuery(true, "ReqMode_UploadTodo", "");

                        // ポストデータ作成
                        m_strPostdata = SCE_SAVE_PARAM_ID;
                        m_strPostdata += nSceId.ToString();
                        m_strPostdata += "&";
                        m_strPostdata += SCE_SAVE_PARAM_TITLE;
                        // The title and description are percent-encoded with Uri.EscapeDataString,
                        // so characters such as "&" or "=" in the text cannot split the form
                        // fields. For example, "A&B" becomes "A%26B". The scene ID is a number and
                        // is added as is.
                        m_strPostdata += Uri.EscapeDataString(strTitle);
                        m_strPostdata += "&";
                        m_strPostdata += SCE_SAVE_PARAM_DESCRIPTION;
                        m_strPostdata += Uri.EscapeDataString(strDescription);

                        if (m_bConnect)
                        {
                            bRet = StartCommunicat();

                            // スレッド終了待ち
                            while (WaitHttpResponseThread())
                            {
                                Application.DoEvents();	// 処理を譲る
                            }
                            // The command is cleared in the connected branch once the response
                            // thread has finished.
                            m_exec_cmd = string.Empty;

                            m_clsHttpClient.SetStopHealthCheck(true);
                        }

                        // Only HTTP 200 counts as a successful upload.
                        if ("200" == m_strHttpRescodeError)
                        {
                            bRet = true;
                        }
                        else
                        {
                            bRet = false;
                        }

                    }
                    catch (System.Exception ex)
                    {
                        Common.DbgMsg(ex.Message);
                    }
                    finally
                    {
                        // マウスカーソルを戻す
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.DbgMsg(ex.Message);
            }

            return (bRet);
        }

        /// <summary>
        /// TODOアップロード結果
        /// </summary>
        internal void DrawUploadTodoResult(int nRet)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Moves the call to the UI thread before any message box is shown.
                    this.Invoke(new DrawUploadTodoResultCallback(DrawUploadTodoResult), new object[] { nRet });
                }
                else
                {
                    string strMsg = string.Empty;
                    // Clears the command, as the other result handlers do.
                    m_exec_cmd = string.Empty;

                    // 成功
                    if ("200" == m_strHttpRescodeError)
                    {
                        // Marks the upload as done. The flag was set to false in DrawTodoUpload
                        // before the upload dialog opened.
                        m_bUploadTodo = true;
                        MessageBox.Show(string.Format("アップロードが終わりました。"), strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    // 失敗
                    else
                    {
                        MessageBox.Show(string.Format("アップロードに失敗しました。"), strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.DbgMsg(ex.Message);
            }
        }

        /// <summary>
        /// TODOダウンロードリストを開く
        /// </summary>
        private bool DrawTodoDownloadList()
        {
            // True only when the user closes the download dialog with OK.
            bool bRet = false;

            if (this.InvokeRequired)
            {
                // Runs itself again on the UI thread and unboxes its bool result.
                bRet = (bool)this.Invoke(new DrawTodoDownloadListCallback(DrawTodoDownloadList));
            }
            else
            {
                // The using block disposes the dialog. The field keeps a reference so other
                // members can reach the dialog while it is open.
                using (m_frmDownloadTodo = new frmDownloadTodo())
                {
                    m_frmDownloadTodo.Owner = this;
                    m_frmDownloadTodo.StartPosition = FormStartPosition.CenterParent;
                    if (m_frmDownloadTodo.ShowDialog() == DialogResult.OK)
                    {
                        // コントロールを無効化
                        EnabledControls(false);

                        // リスト取得
                        m_sce_info_list.Clear();
                        m_exec_cmd = REQ_MODE_SCE_LIST;
                        LoadList(REQ_MODE_SCE_LIST);

                        m_motion_info_list.Clear();
                        LoadList(REQ_MODE_MOTION_LIST);

                        m_led_info_list.Clear();
                        LoadList(REQ_MODE_LED_LIST);

                        m_sound_info_list.Clear();
                        LoadList(REQ_MODE_SOUND_LIST);

                        // コントロールを有効化
                        EnabledControls(true);

                        // The lists are redrawn after the controls are enabled again.
                        DrawMotionList();
                        DrawLedList();
                        DrawSoundList();
                        DrawExecList();

                        // ダウンロードしたシーン
                        foreach (KeyValuePair<int, stDataInfo> info_data in m_sce_info_list)
                        {
                            if (m_frmDownloadTodo.DownloadTodoTitle == info_data.Value.strTitle)
                            {
                                // 選択中データ登録
                                m_nSelSceId = info_data.Key;
                                m_strSelSceTitle = info_data.Value.strTitle;
                                break;
                            }
                        }

                        // Set whenever OK was pressed, even if no matching scene was found.
                        bRet = true;
                    }

                }

                // The field is set to null after disposal, so later code does not use a disposed
                // form.
                m_frmDownloadTodo = null;
            }

            return (bRet);
        }

        /// <summary>
        /// TODOダウンロードコールバック
        /// </summary>
        /// <param name="strReleaseId">TODO ID</param>
        /// <returns></returns>
        public bool DownloadTodo(string strReleaseId)
        {
            // False when not connected, on an exception, or on any non-200 status.
            bool bRet = false;

            try
            {
                if (this.InvokeRequired)
                {
                    // Runs itself again on the UI thread and unboxes its result.
                    bRet = (bool)this.Invoke(new DownloadTodoCallback(DownloadTodo), new object[] { strReleaseId });
                }
                else
                {
                    // 接続済みか
                    if (!m_bConnect)
                    {
                        using (dlgMsgBox3 dlgMsg = new dlgMsgBox3(strAplname, "PALRO と接続していません。"))
                        {
                            SetDummyFocus();
                            dlgMsg.Owner = this;
                            dlgMsg.StartPosition = FormStartPosition.CenterScreen;
                            dlgMsg.ShowDialog();
                        }
                        return false;
                    }

                    try
                    {
                        // マウスカーソルを砂時計にする
                        this.Cursor = Cursors.WaitCursor;

                        // The command, the cleared response code and the query name are set before
                        // the post data, as in the other requests.
                        m_exec_cmd = REQ_MODE_DOWNLOAD_TODO;
                        ClearHttpRescode();
                        m_strPostdata = string.Empty;
                        m_clsActiveManager.SetQuery(true, "ReqMode_DownloadTodo", "");

                        // ポストデータ作成
                        m_strPostdata = SCE_SAVE_PARAM_ID;
                        // The post data is the scene ID key followed by the release ID text. For
                        // example, "abc" gives SCE_SAVE_PARAM_ID + "abc".
                        m_strPostdata += strReleaseId;

                        if (m_bConnect)
                        {
                            bRet = StartCommunicat();

                            // スレッド終了待ち
                            while (WaitHttpResponseThread())
                            {
                                Application.DoEvents();	// 処理を譲る
                            }
                            m_exec_cmd = string.Empty;

                            m_clsHttpClient.SetStopHealthCheck(true);
                        }

                        // Only HTTP 200 counts as a successful download.
                        if ("200" == m_strHttpRescodeError)
                        {
                            bRet = true;
                        }
                        else
                        {
                            bRet = false;
                        }

                    }
                    catch (System.Exception ex)
                    {
                        Common.DbgMsg(ex.Message);
                    }
                    finally
                    {
                        // マウスカーソルを戻す
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.DbgMsg(ex.Message);
            }

            return (bRet);
        }

        /// <summary>
        /// TODOダウンロード結果
        /// </summary>
        /// <param name="nRet">結果</param>
        internal void DrawDownloadTodoResult(int nRet)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Moves the call to the UI thread before any message box is shown.
                    this.Invoke(new DrawDownloadTodoResultCallback(DrawDownloadTodoResult), new object[] { nRet });
                }
                else
                {
                    string strMsg = string.Empty;
                    // Clears the command, so that the finished download no longer counts as
                    // pending.
                    m_exec_cmd = string.Empty;

                    // 成功
                    if ("200" == m_strHttpRescodeError)
                    {
                        MessageBox.Show(string.Format("ダウンロードが終わりました。"), strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    // 失敗
                    else
                    {
                        MessageBox.Show(string.Format("ダウンロードに失敗しました。"), strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.DbgMsg(ex.Message);
            }
        }

        /// <summary>
        /// 実行コマンドからテキスト取得
        /// </summary>
        /// <param name="line_info">処理情報</param>
        /// <param name="strAppTitle">名称</param>
        /// <returns></returns>
        public void GetExecAppTitle(stLineInfo line_info, ref string strAppTitle)
        {
            // The title is cleared first, so it stays empty for any command other than running an
            // app.
            strAppTitle = string.Empty;

            if (line_info.strCmd == EXEC_CMD_NAME_EXEC_APP)
            {
                // For the run-app command, the title is filled from the line's parameter string
                // through the display helper, called with false.
                GetDispParamExecApp(false, line_info.strParam, ref strAppTitle);
            }
        }

        /// <summary>
        /// コントロールキー押下（全選択）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTalk_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects all text in the talk box. Other keys are left to the default
            // handling.
            if (e.Control && e.KeyCode == Keys.A)
            {
                txtTalk.SelectAll();
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only when disposing is true. The base class then
            // frees the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
