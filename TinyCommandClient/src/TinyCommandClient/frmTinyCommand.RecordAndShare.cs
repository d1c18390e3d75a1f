using System;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using Ionic.Zip;

namespace TinyCommandClient
{
    public partial class frmTinyCommand : Form
    {
        // デリゲート
        public delegate RET_REC_MOT RecordMotionClearCallback(int parts, bool connect_check);
        /// <summary>
        /// These delegate types mirror the method signatures below, so each method can wrap itself
        /// and re-enter through Control.Invoke when called off the UI thread.
        /// </summary>
        public delegate bool RecordMotionExistsCallback(int parts);
        public delegate bool RecordMotionSyncCallback();
        public delegate void RecordMotionFinSyncCallback();

        public delegate void DrawTodoUploadCallback();
        public delegate bool ReleaseTodoCallback(string strReleaseId, int nPublicFlg);
        public delegate void DrawReleaseTodoResultCallback(int nRet);
        public delegate bool UploadTodoCallback(int nSceId, string strTitle, string strDescription);
        public delegate void DrawUploadTodoResultCallback(int nRet);
        public delegate bool DrawTodoDownloadListCallback();
        public delegate bool DownloadTodoCallback(string strReleaseId);
        public delegate void DrawDownloadTodoResultCallback(int nRet);

        /// <summary>
        /// Asks the device to clear recorded motion for part number parts. A "200" response gives
        /// RET_REC_MOT_OK, "415" gives RET_REC_MOT_NG, and any other code gives
        /// RET_REC_MOT_EXCEPTION. It returns RET_REC_MOT_NONE without sending when bIsCmdExec is
        /// set or when not connected; connect_check only decides whether the not-connected box is
        /// shown.
        /// </summary>
        public RET_REC_MOT RecordMotionClear(int parts, bool connect_check)
        {
            RET_REC_MOT ret = RET_REC_MOT.RET_REC_MOT_NONE;
            try
            {
                if (this.InvokeRequired == true)
                {
                    // Invoke blocks until the UI-thread call finishes and hands back its boxed
                    // result, which is cast back to RET_REC_MOT here.
                    ret = (RET_REC_MOT)this.Invoke(new RecordMotionClearCallback(RecordMotionClear), new object[] { parts, connect_check });
                    return ret;
                }

                // While bIsCmdExec is set, another command is using the shared request fields, so
                // this call returns the default value at once instead of sending.
                if (bIsCmdExec == true)
                {
                    return ret;
                }

                if (m_bConnect == false)
                {
                    if (connect_check == true)
                    {
                        using (dlgMsgBox3 frmMsg = new dlgMsgBox3(strAplname, "PALRO と接続していません。"))
                        {
                            // The message box is modal and owned by this form, so the method waits
                            // here until it is dismissed.
                            SetDummyFocus();
                            frmMsg.Owner         = this;
                            frmMsg.StartPosition = FormStartPosition.CenterScreen;
                            frmMsg.ShowDialog();
                        }
                    }
                    return ret;
                }

                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // m_exec_cmd names the pending request, and the query mode is built from it as
                    // "ReqMode_" plus that value.
                    m_exec_cmd = REQ_MODE_RECORD_MOTION_CLEAR;
                    // The result is read from m_strHttpRescodeError after the wait loop, so the
                    // response code is reset before the new request starts.
                    ClearHttpRescode();
                    m_strPostdata  = "";
                    m_clsActiveManager.SetQuery(true, "ReqMode_" + m_exec_cmd, "");
                    // The body is MOT_PARTS followed by the part number; for example, parts 3
                    // gives MOT_PARTS + "3".
                    m_strPostdata  = MOT_PARTS;
                    m_strPostdata += parts.ToString();
                    if (m_bConnect == true)
                    {
                        StartCommunicat();
                        // Application.DoEvents keeps the window painting and responding while
                        // WaitHttpResponseThread reports that the response is still pending.
                        while (WaitHttpResponseThread() == true)
                        {
                            Application.DoEvents();
                        }
                        // Health checks are stopped once the response is in; every request path
                        // built on StartCommunicat does this after its wait loop.
                        m_clsHttpClient.SetStopHealthCheck(true);
                    }
                    if ("200" == m_strHttpRescodeError)
                    {
                        ret = RET_REC_MOT.RET_REC_MOT_OK;
                    }
                    else if ("415" == m_strHttpRescodeError)
                    {
                        ret = RET_REC_MOT.RET_REC_MOT_NG;
                    }
                    else
                    {
                        ret = RET_REC_MOT.RET_REC_MOT_EXCEPTION;
                    }
                }
                catch (System.Exception e)
                {
                }
                finally
                {
                    // The finally block restores the default cursor even when the request throws.
                    this.Cursor = Cursors.Default;
                }

            }
            catch (System.Exception e)
            {
            }

            return ret;
        }

        /// <summary>
        /// Asks whether recorded motion exists for part parts. The result is true only when the
        /// response code is "200", so any other code, including a failed send, reads as absent.
        /// Unlike RecordMotionClear, the not-connected box is always shown here.
        /// </summary>
        public bool RecordMotionExists(int parts)
        {
            bool ret = false;
            try
            {
                if (this.InvokeRequired == true)
                {
                    ret = (bool)this.Invoke(new RecordMotionExistsCallback(RecordMotionExists), new object[] { parts });
                    return ret;
                }

                if (bIsCmdExec == true)
                {
                    return false;
                }

                if (m_bConnect == false)
                {
                    using (dlgMsgBox3 frmMsg = new dlgMsgBox3(strAplname, "PALRO と接続していません。"))
                    {
                        SetDummyFocus();
                        frmMsg.Owner         = this;
                        frmMsg.StartPosition = FormStartPosition.CenterScreen;
                        frmMsg.ShowDialog();
                    }
                    return false;
                }

                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    m_exec_cmd = REQ_MODE_RECORD_MOTION_EXISTS;
                    ClearHttpRescode();
                    m_strPostdata  = "";
                    m_clsActiveManager.SetQuery(true, "ReqMode_" + m_exec_cmd, "");
                    m_strPostdata  = MOT_PARTS;
                    m_strPostdata += parts.ToString();
                    if (m_bConnect == true)
                    {
                        // The StartCommunicat result is stored here, but the response-code test
                        // below replaces it.
                        ret = StartCommunicat();
                        while (WaitHttpResponseThread() == true)
                        {
                            Application.DoEvents();
                        }
                        m_clsHttpClient.SetStopHealthCheck(true);
                    }
                    if ("200" == m_strHttpRescodeError)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
                catch (System.Exception e)
                {
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }

            }
            catch (System.Exception e)
            {
            }

            return ret;
        }
        
        /// <summary>
        /// Passes the mode "ReqMode_RecMotSync" and 25000 to CHttpClient.CheckForRecordMotionSync
        /// and returns false on every path, because ret is never assigned. When not connected, it
        /// returns without calling it.
        /// </summary>
        public bool RecordMotionSync()
        {
            bool ret = false;
            try
            {
                if (this.InvokeRequired == true)
                {
                    // The Invoke result is not read, so a call from another thread also returns
                    // false.
                    this.Invoke(new RecordMotionSyncCallback(RecordMotionSync), new object[] {  });
                    return ret;
                }

                if (m_bConnect == false)
                {
                    return false;
                }

                try
                {
                    CHttpClient.CheckForRecordMotionSync("ReqMode_RecMotSync", 25000);
                }
                catch (System.Exception e)
                {
                }
            }
            catch (System.Exception e)
            {
            }

            return ret;
        }

        /// <summary>
        /// Runs the finishing sync on a new background thread, so the UI thread is not blocked and
        /// the thread does not keep the process alive at exit; m_thRecMotFinSync keeps the
        /// reference.
        /// </summary>
        private void RecordMotionFinSync()
        {
            // スレッドで動作
            m_thRecMotFinSync = new Thread(new ThreadStart(ThreadRecordMotionFinSync));
            m_thRecMotFinSync.IsBackground = true;
            m_thRecMotFinSync.Start();            
        }

        /// <summary>
        /// Runs on the worker thread. It calls CHttpClient.CheckForRecordMotionSync with
        /// "ReqMode_RecMotFinSync" and 60000, then stops m_frmCreateMotion's timer if that form is
        /// set. It does nothing when not connected.
        /// </summary>
        private void ThreadRecordMotionFinSync()
        {
            if (m_bConnect == false)
            {
                return;
            }

            try
            {
                    CHttpClient.CheckForRecordMotionSync("ReqMode_RecMotFinSync", 60000);

                    if (m_frmCreateMotion != null)
                    {
                        // StopTimer is reached only when CheckForRecordMotionSync returns without
                        // throwing; an exception skips it.
                        m_frmCreateMotion.StopTimer();
                    }
            }
            catch (System.Exception e)
            {
            }
        }

        /// <summary>
        /// Fetches upload-edit data for the selected scenario m_nSelSceId, then opens frmUploadTodo
        /// modally. m_bUploadTodo is reset to false before the dialog, and DrawUploadTodoResult
        /// sets it true on a "200", so after the dialog closes it tells whether an upload
        /// succeeded.
        /// </summary>
        private void DrawTodoUpload()
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new DrawTodoUploadCallback(DrawTodoUpload));
                return;
            }

            //ToDo投稿編集情報取得
            m_exec_cmd = REQ_MODE_UPLOAD_TODO_EDIT;
            ClearHttpRescode();
            m_strPostdata = string.Empty;
            // Here the mode string is the literal "ReqMode_UploadTodoEdit", not built from
            // m_exec_cmd.
            m_clsActiveManager.SetQuery(true, "ReqMode_" + "UploadTodoEdit", "");

            m_strPostdata = string.Empty;
            // For example, scenario id 7 gives the body SCE_SAVE_PARAM_ID + "7".
            m_strPostdata  = SCE_SAVE_PARAM_ID;
            m_strPostdata += m_nSelSceId.ToString();

            // Unlike the public methods, this send has no connection or bIsCmdExec check before
            // it, and the response code is not inspected afterwards.
            StartCommunicat();
            while (WaitHttpResponseThread() == true)
            {
                Application.DoEvents();
            }
            // m_exec_cmd is cleared before the dialog opens, so each request started from the
            // dialog sets its own mode.
            m_exec_cmd = string.Empty;
            m_clsHttpClient.SetStopHealthCheck(true);

            // m_frmUploadTodo refers to the dialog only while it is shown, and it is set back to
            // null once the using block has disposed it.
            using (m_frmUploadTodo = new frmUploadTodo())
            {
                m_bUploadTodo = false;
                m_frmUploadTodo.SelSceId = m_nSelSceId;
                m_frmUploadTodo.Owner = this;
                m_frmUploadTodo.StartPosition = FormStartPosition.CenterParent;
                // The ToDo list holds bIsCmdExec; the dialog's UploadTodo and ReleaseTodo refuse while it is set.
                bIsCmdExec = false;
                m_frmUploadTodo.ShowDialog();
                bIsCmdExec = true;
            }
            m_frmUploadTodo = null;
        }

        public bool ReleaseTodo(string strReleaseId, int nPublicFlg)
        {
            bool ret = false;
            try
            {
                if (this.InvokeRequired == true)
                {
                    ret = (bool)this.Invoke(new ReleaseTodoCallback(ReleaseTodo), new object[] { strReleaseId, nPublicFlg });
                    return ret;
                }

                if (bIsCmdExec == true)
                {
                    return false;
                }

                if (m_bConnect == false)
                {
                    using (dlgMsgBox3 frmMsg = new dlgMsgBox3(strAplname, "PALRO と接続していません。"))
                    {
                        SetDummyFocus();
                        frmMsg.Owner         = this;
                        frmMsg.StartPosition = FormStartPosition.CenterScreen;
                        frmMsg.ShowDialog();
                    }
                    return false;
                }

                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    m_exec_cmd = REQ_MODE_RELEASE_TODO;
                    ClearHttpRescode();
                    m_strPostdata  = "";
                    m_clsActiveManager.SetQuery(true, "ReqMode_" + "ReleaseTodo", "");
                    m_strPostdata  = SCE_TODO_RELEASE_ID;
                    m_strPostdata += strReleaseId;
                    m_strPostdata += "&";
                    m_strPostdata += SCE_TODO_PUBLIC_FLG;
                    m_strPostdata += nPublicFlg.ToString();
                    // The flag is kept in a field so that DrawReleaseTodoResult, called later, can
                    // choose its message by whether the flag is 0.
                    m_nTodoPublicFlg = nPublicFlg;
                    if (m_bConnect == true)
                    {
                        ret = StartCommunicat();
                        while (WaitHttpResponseThread() == true)
                        {
                            Application.DoEvents();
                        }
                        m_exec_cmd = string.Empty;
                        m_clsHttpClient.SetStopHealthCheck(true);
                    }
                    if ("200" == m_strHttpRescodeError)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
                catch (System.Exception e)
                {
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }

            }
            catch (System.Exception e)
            {
            }

            return ret;
        }

        /// <summary>
        /// Reports the last ReleaseTodo. It does not read nRet; it uses m_strHttpRescodeError left
        /// by that request and picks one of four messages by "200" and by whether m_nTodoPublicFlg
        /// is 0. It also clears m_exec_cmd.
        /// </summary>
        internal void DrawReleaseTodoResult(int nRet)
        {
            try
            {
                if (this.InvokeRequired == true)
                {
                    this.Invoke(new DrawReleaseTodoResultCallback(DrawReleaseTodoResult), new object[] { nRet });
                    return;
                }

                string strMessage = string.Empty;

                m_exec_cmd = string.Empty;

                if ("200" == m_strHttpRescodeError)
                {
                    if (m_nTodoPublicFlg == 0)
                    {
                        strMessage = "非公開にしました。";
                    }
                    else
                    {
                        strMessage = "公開しました。";
                    }
                    MessageBox.Show(strMessage, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    if (m_nTodoPublicFlg == 0)
                    {
                        strMessage = "非公開にできませんでした。";
                    }
                    else
                    {
                        strMessage = "公開できませんでした。";
                    }
                    MessageBox.Show(strMessage, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (System.Exception e)
            {
            }
        }

        /// <summary>
        /// Uploads a scenario as a shared task. The body is id, title and description joined by
        /// "&amp;", each after its parameter key, title and description escaped. For example, id 5
        /// gives SCE_SAVE_PARAM_ID + "5&amp;" + SCE_SAVE_PARAM_TITLE + title + "&amp;" +
        /// SCE_SAVE_PARAM_DESCRIPTION + description.
        /// </summary>
        public bool UploadTodo(int nSceId, string strTitle, string strDescription)
        {
            bool ret = false;
            try
            {
                if (this.InvokeRequired == true)
                {
                    ret = (bool)this.Invoke(new UploadTodoCallback(UploadTodo), new object[] { nSceId, strTitle, strDescription });
                    return ret;
                }

                if (bIsCmdExec == true)
                {
                    return false;
                }

                if (m_bConnect == false)
                {
                    using (dlgMsgBox3 frmMsg = new dlgMsgBox3(strAplname, "PALRO と接続していません。"))
                    {
                        SetDummyFocus();
                        frmMsg.Owner         = this;
                        frmMsg.StartPosition = FormStartPosition.CenterScreen;
                        frmMsg.ShowDialog();
                    }
                    return false;
                }

                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    m_exec_cmd = REQ_MODE_UPLOAD_TODO;
                    ClearHttpRescode();
                    m_strPostdata  = "";
                    m_clsActiveManager.SetQuery(true, "ReqMode_" + "UploadTodo", "");
                    m_strPostdata = SCE_SAVE_PARAM_ID;
                    m_strPostdata += nSceId.ToString();
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_TITLE;
                    // Escaping keeps "&" or "=" in the text from splitting the body; for example,
                    // "A&B" becomes "A%26B". A null title or description makes EscapeDataString
                    // throw, so the inner catch leaves ret false and the finally restores the
                    // cursor.
                    m_strPostdata += Uri.EscapeDataString(strTitle);
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_DESCRIPTION;
                    m_strPostdata += Uri.EscapeDataString(strDescription);

                    if (m_bConnect == true)
                    {
                        ret = StartCommunicat();
                        while (WaitHttpResponseThread() == true)
                        {
                            Application.DoEvents();
                        }
                        m_exec_cmd = string.Empty;
                        m_clsHttpClient.SetStopHealthCheck(true);
                    }
                    if ("200" == m_strHttpRescodeError)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
                catch (System.Exception e)
                {
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }

            }
            catch (System.Exception e)
            {
            }

            return ret;
        }

        /// <summary>
        /// Reports the last upload from m_strHttpRescodeError without reading nRet, and clears
        /// m_exec_cmd. On "200" it sets m_bUploadTodo, which DrawTodoUpload cleared before opening
        /// the dialog.
        /// </summary>
        internal void DrawUploadTodoResult(int nRet)
        {
            try
            {
                if (this.InvokeRequired == true)
                {
                    this.Invoke(new DrawUploadTodoResultCallback(DrawUploadTodoResult), new object[] { nRet });
                    return;
                }

                string strMessage = string.Empty;

                m_exec_cmd = string.Empty;

                if ("200" == m_strHttpRescodeError)
                {
                    m_bUploadTodo = true;
                    strMessage = string.Format("アップロードが終わりました。");
                    MessageBox.Show(strMessage, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    strMessage = string.Format("アップロードに失敗しました。");
                    MessageBox.Show(strMessage, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (System.Exception e)
            {
            }
        }

        /// <summary>
        /// Opens frmDownloadTodo modally. On OK it reloads the scenario, motion, LED and sound
        /// lists, redraws them, and selects the scenario whose title equals the dialog's
        /// DownloadTodoTitle. It returns true only when the dialog closed with OK.
        /// </summary>
        private bool DrawTodoDownloadList()
        {
            bool ret = false;
            if (this.InvokeRequired == true)
            {
                ret = (bool)this.Invoke(new DrawTodoDownloadListCallback(DrawTodoDownloadList));
                return ret;
            }

            using (m_frmDownloadTodo = new frmDownloadTodo())
            {
                m_frmDownloadTodo.Owner         = this;
                m_frmDownloadTodo.StartPosition = FormStartPosition.CenterParent;
                if (m_frmDownloadTodo.ShowDialog() == DialogResult.OK)
                {
                    // Controls stay disabled while the four LoadList calls run, so nothing can act
                    // on partly loaded lists.
                    EnabledControls(false);
                    
                    this.m_sce_info_list.Clear();        // 選択情報をクリア
                    // m_exec_cmd is set only for the scenario load; the other LoadList calls get
                    // their mode only as an argument.
                    m_exec_cmd = REQ_MODE_SCE_LIST;
                    LoadList(REQ_MODE_SCE_LIST);

                    this.m_motion_info_list.Clear();     // 選択情報をクリア
                    LoadList(REQ_MODE_MOTION_LIST);
            
                    this.m_led_info_list  .Clear();     // 選択情報をクリア
                    LoadList(REQ_MODE_LED_LIST);
    
                    this.m_sound_info_list.Clear();     // 選択情報をクリア
                    LoadList(REQ_MODE_SOUND_LIST);

                    EnabledControls(true);

                    DrawMotionList();
                    DrawLedList();
                    DrawSoundList();
                    DrawExecList();

                    // The loop does not stop at a match, so if several scenarios share the title,
                    // the last one enumerated is selected. With no match, the previous selection
                    // stays.
                    foreach (KeyValuePair<int, stDataInfo> pair in m_sce_info_list)
                    {
                        if (m_frmDownloadTodo.DownloadTodoTitle == pair.Value.strTitle)
                        {
                            m_nSelSceId      = pair.Key;
                            m_strSelSceTitle = pair.Value.strTitle;
                        }
                    }
                    
                    ret = true;
                }
            }
            m_frmDownloadTodo = null;
            return ret;
        }

        /// <summary>
        /// Sends the download request for strReleaseId and returns true only on "200". Unlike the
        /// other public request methods, it has no bIsCmdExec check, so it sends even while that
        /// flag is set.
        /// </summary>
        public bool DownloadTodo(string strReleaseId)
        {
            bool ret = false;
            try
            {
                if (this.InvokeRequired == true)
                {
                    ret = (bool)this.Invoke(new DownloadTodoCallback(DownloadTodo), new object[] { strReleaseId });
                    return ret;
                }

                if (m_bConnect == false)
                {
                    using (dlgMsgBox3 frmMsg = new dlgMsgBox3(strAplname, "PALRO と接続していません。"))
                    {
                        SetDummyFocus();
                        frmMsg.Owner = this;
                        frmMsg.StartPosition = FormStartPosition.CenterScreen;
                        frmMsg.ShowDialog();
                    }
                    return false;
                }

                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    m_exec_cmd = REQ_MODE_DOWNLOAD_TODO;
                    ClearHttpRescode();
                    m_strPostdata  = "";
                    m_clsActiveManager.SetQuery(true, "ReqMode_" + "DownloadTodo", "");
                    // The release id goes under SCE_SAVE_PARAM_ID, the same key UploadTodo uses
                    // for the scenario id, and it is appended unescaped.
                    m_strPostdata  = SCE_SAVE_PARAM_ID;
                    m_strPostdata += strReleaseId;

                    if (m_bConnect == true)
                    {
                        ret = StartCommunicat();
                        while (WaitHttpResponseThread() == true)
                        {
                            Application.DoEvents();
                        }
                        m_exec_cmd = string.Empty;
                        m_clsHttpClient.SetStopHealthCheck(true);
                    }
                    if ("200" == m_strHttpRescodeError)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
                catch (System.Exception e)
                {
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
            catch (System.Exception e)
            {
            }

            return ret;
        }

        /// <summary>
        /// Shows a success or failure message chosen only by whether m_strHttpRescodeError is
        /// "200". It does not read nRet, and it clears m_exec_cmd.
        /// </summary>
        internal void DrawDownloadTodoResult(int nRet)
        {
            try
            {
                if (this.InvokeRequired == true)
                {
                    this.Invoke(new DrawDownloadTodoResultCallback(DrawDownloadTodoResult), new object[] { nRet });
                    return;
                }

                string strMessage = string.Empty;

                m_exec_cmd = string.Empty;

                if ("200" == m_strHttpRescodeError)
                {
                    strMessage = string.Format("ダウンロードが終わりました。");
                    MessageBox.Show(strMessage, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    strMessage = string.Format("ダウンロードに失敗しました。");
                    MessageBox.Show(strMessage, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (System.Exception e)
            {
            }
        }

        /// <summary>
        /// Fills strAppTitle only for lines whose command is EXEC_CMD_NAME_EXEC_APP, by passing
        /// false and the line's parameter to GetDispParamExecApp. For any other command it stays
        /// empty, so an empty title means the line is not of that kind.
        /// </summary>
        public void GetExecAppTitle(stLineInfo line_info, ref string strAppTitle)
        {
            strAppTitle = string.Empty;

            if (line_info.strCmd == EXEC_CMD_NAME_EXEC_APP)
            {
                GetDispParamExecApp(false, line_info.strParam, ref strAppTitle);
            }
        }

        /// <summary>
        /// Ctrl+A selects all the text in txtTalk; this handler does nothing for other keys.
        /// </summary>
        private void txtTalk_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Control && e.KeyCode == Keys.A)
            {
                txtTalk.SelectAll();
            }
        }

        /// <summary>
        /// When disposing is true, the designer components container is disposed first; on the
        /// finalizer path only the base form's Dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
