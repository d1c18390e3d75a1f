/*
 * Drives the motion, LED and exec-app grids of the main form. Cell clicks delete, edit or preview
 * a row, and a selection change copies the row's file into the selected timeline step of
 * m_line_info_list. The Draw methods rebuild each grid from its dictionary. Every robot request
 * follows the same order: set m_exec_cmd, call ClearHttpRescode, set the query through
 * m_clsActiveManager, build m_strPostdata, call StartCommunicat, then pump Application.DoEvents
 * until WaitHttpResponseThread returns false. bIsCmdExec keeps uploads and previews from
 * overlapping. The m_nSel*Id and m_selected_* fields set before a request are read later by the
 * result and redraw methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Ionic.Zip;
using System.Drawing.Imaging;

namespace TinyCommandClient
{
    public partial class frmTinyCommand : Form
    {
        /// <summary>
        /// Picks the action by the clicked column's name, so it depends on the designer names
        /// colDelete, colEdit and colPreview. Clicks in any other column do nothing.
        /// </summary>
        private void grdMotion_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if ("colDelete" == dgv.Columns[e.ColumnIndex].Name)
            {
                // 行削除
                CDataGridViewRow row = (CDataGridViewRow)dgv.Rows[e.RowIndex];
                // Rows of the system type stop here before any message is shown, so they can never
                // be deleted from the grid.
                if (row.DataType == (int)eDataType.PALRO) return;  // システム用は削除不可

                if (m_bConnect == false)
                {
                    using (dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                    {
                        dlg.Owner = this;
                        dlg.StartPosition = FormStartPosition.CenterScreen;
                        dlg.ShowDialog();
                    }
                    return;
                }
                string strMsg = string.Empty;
                strMsg = string.Format("「{0}」を削除しますか？", row.DataTitle );
                if (DialogResult.Yes == MessageBox.Show(strMsg, "モーションファイルの削除", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    // The connection flag is read again after the Yes/No dialog closes, so a
                    // change while the question was open still stops the delete.
                    if (m_bConnect == false)
                    {
                        using (dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                        {
                            dlg.Owner = this;
                            dlg.StartPosition = FormStartPosition.CenterScreen;
                            dlg.ShowDialog();
                        }
                        return;
                    }
                    // Row index and file are stored before the request. DrawLedList shows how the
                    // LED counterparts of these fields are used after a delete: to reselect a row
                    // and to blank timeline steps.
                    m_selected_index_motion = row.Index;
                    m_selected_file_motion = row.DataFile ;
                    // モーションを削除
                    this.Cursor = Cursors.WaitCursor;
                    // DeleteMotion pumps messages until the HTTP exchange ends, so the wait cursor
                    // covers the whole request. Its boolean result is not used here.
                    DeleteMotion(row.DataId);
                    this.Cursor = Cursors.Default;
                }
            }
            else if ("colEdit" == dgv.Columns[e.ColumnIndex].Name)
            {
                // 行編集
                CDataGridViewRow row = (CDataGridViewRow)dgv.Rows[e.RowIndex];
                // EditMotion itself ignores rows whose type is not 3.
                EditMotion(row);
            }
            else if ("colPreview" == dgv.Columns[e.ColumnIndex].Name)
            {
                // プレビュー
                CDataGridViewRow row = (CDataGridViewRow)dgv.Rows[e.RowIndex];
                this.Cursor = Cursors.WaitCursor;
                // The function controls and the picBack4 overlay are switched on for the length of
                // the preview and switched back afterwards in reverse order.
                EnabledFunctionCtrl(true);
                picBack4.Visible = true;
                picBack4.BringToFront();                         //最前面表示
                // PreviewMotion reads m_exec_cmd to build its query name, so this assignment must
                // come before the call. The field is cleared again right after.
                m_exec_cmd = REQ_MODE_PREVIEW;   // プレビューモードを指定
                PreviewMotion(row);
                m_exec_cmd = string.Empty;
                EnabledFunctionCtrl(false);
                picBack4.Visible = false;
                picBack4.BringToFront();
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Sends one motion to the robot as a one-step script for preview. It writes the script to
        /// a temporary file, posts the file's bytes in Base64 with preview type "2", waits for the
        /// response while pumping messages, and then deletes the file.
        /// </summary>
        private void PreviewMotion(CDataGridViewRow row)
        {
            // Returns without any message while another command holds bIsCmdExec. It is set here
            // and cleared only at the end of the method.
            if (bIsCmdExec) return;
            if (m_bConnect == false)
            {
                using (dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    SetDummyFocus();
                    dlg.Owner = this;
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    dlg.ShowDialog();
                }
                return;
            }
            bIsCmdExec = true;
            EnabledControls(false);
            StreamWriter sw = null;
            try
            {
                strWorkFileName = string.Empty;
                // GetTempFileName creates an empty file with a unique name. Its path goes into the
                // shared field strWorkFileName, which the finally block below deletes.
                strWorkFileName = Path.GetTempFileName();
                // UTF8Encoding(false) writes no byte-order mark, so the file starts directly with
                // the script text.
                sw = new StreamWriter(strWorkFileName, false, new UTF8Encoding(false));

                string str = string.Empty;
                // The script line has three tab-separated fields: "10", EXEC_CMD_MOTION and the
                // row's file, ending in "\n". For a row file "wave.mot" the line is "10\t" +
                // EXEC_CMD_MOTION + "\twave.mot\n".
                str += "10";
                str += "\t";
                str += EXEC_CMD_MOTION;
                str += "\t";
                str += row.DataFile ;
                str += "\n";
                sw.Write(str);
                sw.Flush();
            }
            finally
            {
                if (null != sw)
                {
                    // Runs in finally, so the trailing newline is added even when writing the
                    // script line threw, provided the writer was opened.
                    sw.Write("\n");   // file-scan-eof
                    sw.Close();
                }
            }
            try
            {
                // Taken from m_exec_cmd as set by the caller. From the preview column this gives
                // the query name "ReqMode_" + REQ_MODE_PREVIEW.
                string strModeCmd = m_exec_cmd;
                string strVoiceTarget = strWorkFileName;

                ClearHttpRescode();
                m_strPostdata = string.Empty;
                m_clsActiveManager.SetQuery(true, "ReqMode_" + strModeCmd, strVoiceTarget);
                // The whole temp file is read in one Read call into a buffer of its exact length.
                FileStream fs = new FileStream(strVoiceTarget, FileMode.Open, FileAccess.Read);
                byte[] data = new byte[fs.Length];
                fs.Read(data, 0, (int)fs.Length);
                fs.Close();
                // Post body layout: SCE_PREVIEW_TYPE + "2" + "&" + SCE_SAVE_PARAM_FILE + Base64
                // bytes. Base64 turns every 3 bytes into 4 characters, so a 20-byte script becomes
                // 28 characters.
                m_strPostdata = SCE_PREVIEW_TYPE;       // プレビュータイプ指定
                m_strPostdata += "2";                   // ボイスプレビュー
                m_strPostdata += "&";
                m_strPostdata += SCE_SAVE_PARAM_FILE;
                m_strPostdata += System.Convert.ToBase64String(data);

                if (m_bConnect == true)
                {
                    m_clsHttpClient.SetStopHealthCheck(true);   // 定期ヘルスチェック停止
                    // Both preview counters are reset to zero before the request starts.
                    m_nPreviewLine = 0;
                    m_nPreviewDisconnectCnt = 0;
                    StartCommunicat(); // ※モード番号・データにて切り分けHTTP通信開始
                    this.Cursor = Cursors.WaitCursor;
                    // This loop keeps the window painting and handling input while the HTTP thread
                    // works. It ends only when WaitHttpResponseThread returns false.
                    while (WaitHttpResponseThread())
                    {
                        Application.DoEvents();
                    }
                    this.Cursor = Cursors.Default;
                    m_clsHttpClient.SetStopHealthCheck(true);   // 定期ヘルスチェック再開
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // The temporary script file is removed whether sending worked or not. The check
                // skips deletion when no name was ever assigned.
                if(string.Empty != strWorkFileName){
                    File.Delete(strWorkFileName);
                }
            }
            bIsCmdExec = false;
            bIsCmdExecStop = false;
            EnabledControls(true);
        }
        /// <summary>
        /// Only rows whose DataType is 3 open the editor. Other types return without a message.
        /// </summary>
        private void EditMotion(CDataGridViewRow row)
        {
            if (3 != row.DataType) return;

            if (m_bConnect == false)
            {
                using (dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    dlg.Owner = this;
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    dlg.ShowDialog();
                }
                return;
            }
            m_selected_index_motion = row.Index;
            // A non-empty placeholder stands in for a file name. The real id and title go straight
            // to CreateMotion.
            m_selected_file_motion = "dummy";

            CreateMotion(row.DataId, row.DataTitle);

        }

        /// <summary>
        /// Sends a delete request for one motion id. Ids of 0 or below are ignored and return
        /// false. When called from another thread the call is marshalled to the UI thread and its
        /// result is returned.
        /// </summary>
        public bool DeleteMotion(int nMotionId)
        {
            bool bRet = false;
            try
            {
                if (this.InvokeRequired)
                {
                    // Runs this same method again on the UI thread and passes its boolean back to
                    // the calling thread.
                    bRet = (bool)this.Invoke(new DeleteMotionCallback(this.DeleteMotion), new object[] { nMotionId });
                    return bRet;
                }
                if (0 < nMotionId)
                {
                    // The id is kept in m_nSelMotionId, which DrawMotionDeleteResult later uses to
                    // remove the entry from m_motion_info_list.
                    m_nSelMotionId = nMotionId;
                    m_exec_cmd = REQ_MODE_MOTION_DELETE;
                    ClearHttpRescode();
                    m_strPostdata = string.Empty;
                    m_clsActiveManager.SetQuery(true, "ReqMode_MotDelete", "");
                    // The body is only the id parameter. For id 12 it is SCE_SAVE_PARAM_ID + "12".
                    m_strPostdata = SCE_SAVE_PARAM_ID;
                    m_strPostdata += nMotionId.ToString();

                    // 通信開始
                    if (m_bConnect == true)
                    {
                        // bRet takes StartCommunicat's return value. When m_bConnect is false it
                        // stays false and no request is sent.
                        bRet = StartCommunicat();
                        while (WaitHttpResponseThread())
                        {
                            Application.DoEvents();
                        }
                        m_exec_cmd = string.Empty;
                        m_clsHttpClient.SetStopHealthCheck(true);   // 定期ヘルスチェック再開
                    }
                    // Clears the mode again so it is empty on the disconnected path as well.
                    m_exec_cmd = string.Empty;
                }
            }
            catch (Exception ex)
            {
            }
            return bRet;
        }


        /// <summary>
        /// Updates the UI after a motion delete, on the UI thread: it drops the deleted id from
        /// m_motion_info_list, resets m_nSelMotionId to 0, and redraws the list. nRet is not read.
        /// </summary>
        internal void DrawMotionDeleteResult(int nRet)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new DrawMotionDeleteResultCallback(this.DrawMotionDeleteResult), new object[] { nRet });
                    return;
                }
                m_exec_cmd = string.Empty;
                m_motion_info_list.Remove(m_nSelMotionId);
                m_nSelMotionId = 0;

                // The upload button stays disabled while the list is rebuilt and is enabled again
                // afterwards.
                btnMotionUpload.Enabled = false;
                DrawMotionList();
                btnMotionUpload.Enabled = true;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs only when both grdMotion and the timeline have a selected row. The timeline row
        /// index is the key into m_line_info_list.
        /// </summary>
        private void grdMotion_SelectionChanged(object sender, EventArgs e)
        {
            if ((null != grdMotion) && (0 < grdMotion.SelectedRows.Count) && (0 < dgvPrgList.SelectedRows.Count))
            {
                // 選択されたグリッド行取得し処理を分岐
                int nRowIdx = dgvPrgList.SelectedRows[0].Index;
                if (m_line_info_list.ContainsKey(nRowIdx))
                {
                    string strCmd = m_line_info_list[nRowIdx].strCmd;
                    // Only motion, talk-motion and talk-motion-LED steps take a motion file.
                    // Selecting a motion has no effect on any other step type.
                    if ((EXEC_CMD_NAME_MOTION == strCmd) || (EXEC_CMD_NAME_TALK_MOTION == strCmd) || (EXEC_CMD_NAME_TALK_MOTION_LED == strCmd))
                    {
                        // サービスリストのファイルをパラメータに設定
                        CDataGridViewRow row = (CDataGridViewRow)grdMotion.SelectedRows[0];
                        frmTinyCommand.stLineInfo stLineInfo = m_line_info_list[nRowIdx];

                        if (EXEC_CMD_NAME_MOTION == strCmd)
                        {
                            stLineInfo.strParam = row.DataFile;
                        }
                        else if (EXEC_CMD_NAME_TALK_MOTION == strCmd || EXEC_CMD_NAME_TALK_MOTION_LED == strCmd)
                        {
                            // Talk steps store "talk text,motion file". With txtTalk "Hello" and
                            // file "wave.mot" the parameter becomes "Hello,wave.mot".
                            stLineInfo.strParam = txtTalk.Text;
                            stLineInfo.strParam += ",";
                            stLineInfo.strParam += row.DataFile;
                        }
                        // The edited step is assigned back so m_line_info_list holds the new
                        // parameter.
                        m_line_info_list[nRowIdx] = stLineInfo;

                        // テキストボックスに表示
                        DispParam(stLineInfo.strParam);

                        if (0 < dgvPrgList.SelectedRows.Count)
                        {
                            // The edited timeline row's text is set to black in both normal and
                            // selected states before SetDefaultCellStyle runs.
                            dgvPrgList.SelectedRows[0].DefaultCellStyle.ForeColor = Color.Black;
                            dgvPrgList.SelectedRows[0].DefaultCellStyle.SelectionForeColor = Color.Black;
                            SetDefaultCellStyle();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds grdLed from m_led_info_list and recounts the user LEDs into m_nCountUserLed,
        /// which UpdateLed checks against FILE_UPDATE_MAX_NUM. It then restores the selection and
        /// blanks timeline steps that used m_selected_file_led. At the end it resets both selection
        /// fields.
        /// </summary>
        public void DrawLedList()
        {
            grdLed.Rows.Clear();

            m_nCountUserLed = 0;

            foreach (var pair in m_led_info_list)
            {
                CDataGridViewRow row = new CDataGridViewRow();
                row.DataId = pair.Key;
                row.DataTitle = pair.Value.strTitle;
                row.DataFile = pair.Value.strFile;
                row.DataType = pair.Value.nDataType;
                row.CreateCells(grdLed);
                row.Cells[0].Value = pair.Value.strTitle;
                // User rows show the update time plus edit and delete icons, and each one adds to
                // m_nCountUserLed. System rows get an empty update cell, the edit icon, and
                // default_backimage in place of the delete icon.
                if ((int)eDataType.PALRO != row.DataType)
                {
                    row.Cells[1].Value = pair.Value.strUpdate;
                    row.Cells[2].Value = TinyCommandClient.Properties.Resources.calender_edit;
                    row.Cells[2].ToolTipText = "編集";
                    row.Cells[3].Value = TinyCommandClient.Properties.Resources.papientry_delete;
                    row.Cells[3].ToolTipText = "削除";
                    m_nCountUserLed++;
                }
                else
                {
                    //LED ちらつき対策
                    row.Cells[1].Value = "";
                    row.Cells[2].Value = TinyCommandClient.Properties.Resources.calender_edit;
                    row.Cells[2].ToolTipText = "編集";
                    row.Cells[3].Value = TinyCommandClient.Properties.Resources.default_backimage;
                }
                row.Height = 32;
                grdLed.Rows.Add(row);

            }
            grdLed.Font = new Font("メイリオ", 9.75f);

            // Selection rule: an index still in range is reselected. An out-of-range non-zero
            // index falls back to the last row; for example, index 5 with 5 rows left selects row
            // 4. With no rows, or index 0 and no rows, the selection is cleared.
            if (m_selected_index_led < grdLed.Rows.Count)
            {
                grdLed.Rows[m_selected_index_led].Selected = true; // 選択行設定
                grdLed.FirstDisplayedScrollingRowIndex = m_selected_index_led;
                int nClickedIndex = m_selected_index_led;       // クリック行（可視化の際に必要)
            }
            else if ((0 != m_selected_index_led) && (0 < grdLed.Rows.Count))
            {
                int nClickedIndex = grdLed.Rows.Count - 1;      // 最下行を選択行とする
                grdLed.Rows[grdLed.Rows.Count - 1].Selected = true;
                grdLed.FirstDisplayedScrollingRowIndex = grdLed.Rows.Count - 1;
            }
            else
            {
                grdLed.ClearSelection();                        // 選択行なし
            }

            // タイムラインにあるLEDを更新
            if (string.Empty != m_selected_file_led)
            {
                //Dictionary に対して、For eachで要素を回しながら、Removeをするとエラるので
                //回しながらのRemoveは止めました
                var tmp_list = new SortedDictionary<int, stLineInfo>(m_line_info_list);

                // The dictionary is cleared and refilled from the sorted copy, so it is never
                // changed while it is being enumerated.
                m_line_info_list.Clear();

                foreach (var pair in tmp_list)
                {
                    if ((EXEC_CMD_NAME_STARTLED == pair.Value.strCmd) || (EXEC_CMD_NAME_STARTLED_OLD == pair.Value.strCmd))
                    {
                        if (m_selected_file_led == pair.Value.strParam)
                        {
                            stLineInfo stLineInfo = pair.Value;
                            stLineInfo.strParam = string.Empty;
                            stLineInfo.strDispText = string.Empty;
                            m_line_info_list.Add(pair.Key, stLineInfo);

                            //タイムライン上の該当行のLED列の表示文字列を空にする
                            dgvPrgList.Rows[pair.Key].Cells[2].Value = string.Empty;

                            continue;
                        }
                    }
                    m_line_info_list.Add(pair.Key, pair.Value);
                }
            }

            //タイムラインを開いているので、ここで一度m_selected_index_ledを0にしておく(消すなよ)
            m_selected_index_led = 0;

            // Cleared together with the index, so the next redraw does no timeline pass unless a
            // new delete or edit sets a file again.
            m_selected_file_led = string.Empty;
        }

        private void btnLedUpload_Click(object sender, EventArgs e)
        {
            if (m_bConnect == false)
            {
                using (dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    dlg.Owner = this;
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    dlg.ShowDialog();
                }
                return;
            }
            // After a successful upload the local LED dictionary is emptied and reloaded from the
            // robot with REQ_MODE_LED_LIST. The grid is then redrawn and its first row selected.
            if (UpdateLed())
            {
                this.Cursor = Cursors.WaitCursor;
                EnabledControls(false);
                m_led_info_list.Clear();
                LoadList(REQ_MODE_LED_LIST);
                EnabledControls(true);
                DrawLedList();
                if (0 < grdLed.RowCount)
                {
                    int nIndex = 0;
                    grdLed.Rows[nIndex].Selected = true; // 選択行設定
                    grdLed.FirstDisplayedScrollingRowIndex = nIndex;
                }
                this.Cursor = Cursors.Default;
            }
            // The command flag is cleared whatever UpdateLed returned.
            bIsCmdExec = false;
        }


        /// <summary>
        /// Lets the user pick a .led file and uploads it under its file name without the extension.
        /// For example, C:\work\blink.led becomes "blink". It returns StartCommunicat's result, or
        /// false when busy, over the limit, cancelled or disconnected.
        /// </summary>
        public bool UpdateLed()
        {
            if (bIsCmdExec) return false;
            // m_nCountUserLed comes from the last DrawLedList. With the count already at
            // FILE_UPDATE_MAX_NUM, no file dialog is shown.
            if (FILE_UPDATE_MAX_NUM <= m_nCountUserLed)
            {
                //10個に制限しないまま、ここを100に書き換えれば
                //動的にテーブルが広がります
                string strMsg = string.Empty;
                strMsg = string.Format("覚えられる件数を超えています。削除してから、使用するＬＥＤを登録してください。", m_nCountUserLed);
                MessageBox.Show( strMsg , strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            bIsCmdExec = true;

            string strFileReg = string.Empty;       // 登録ファイルパス
            string strFileTitle = string.Empty;     // 登録ファイル表示タイトル
            bool bUpdate = false;
            bool bExist = false;
            int nId = 0;
            stDataInfo stData = new stDataInfo();
            bool bRet = false;

            openFileDialog1.Title = "PALRO LEDファイル選択";
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Filter = "PALRO LEDファイル(*.led)|*.led" ;

            // The dialog repeats until a name is accepted or the user cancels. Clashes with a
            // system entry, and overwrites the user declines, both go back to the dialog.
            do
            {
                bExist = false;
                nId = 0;
                stData = new stDataInfo();
                // On a retry the dialog opens with the previously chosen path.
                openFileDialog1.FileName = strFileReg;  // 前回のファイルを表示
                if (DialogResult.OK != openFileDialog1.ShowDialog())
                {
                    // キャンセルされたら処理終了
                    bUpdate = false;
                    break;
                }
                strFileReg = openFileDialog1.FileName;
                strFileTitle = Path.GetFileNameWithoutExtension(strFileReg);

                // 同名ファイルの存在チェック
                foreach (var pair in m_led_info_list)
                {
                    // The loop does not stop at the first match, so when titles repeat the last
                    // matching entry gives nId and stData.
                    if (strFileTitle == pair.Value.strTitle)
                    {
                        bExist = true;
                        nId = pair.Key;
                        stData = pair.Value;
                    }
                }

                if (bExist)
                {
                    string strMsg = string.Empty;
                    // When a title matches a system entry, a message asks for a different name and
                    // the loop shows the file dialog again.
                    if ((int)eDataType.PALRO == stData.nDataType)
                    {
                        // システムのファイル
                        strMsg = string.Format("「{0}」はシステムデータとして既に存在します。\r\n他の名前を入力してください。", strFileTitle);
                        MessageBox.Show(strMsg, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        bUpdate = false;
                        strFileTitle = string.Empty;
                    }
                    else if (2 == stData.nDataType)
                    {
                        // ユーザーのファイル
                        strMsg = string.Format("「{0}」は既に存在します。\r\n上書きしますか？", strFileTitle);
                        if (DialogResult.Yes == MessageBox.Show(strMsg, strAplname, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                        {
                            bUpdate = true;
                        }
                        else
                        {
                            bUpdate = false;
                        }
                    }
                }
                else
                {
                    // No title matched, so nId stays 0 and is sent as the id of a new entry. On
                    // overwrite it holds the existing key.
                    bUpdate = true;
                }
            } while (!bUpdate);

            if (bUpdate)
            {
                if (m_bConnect == false)
                {
                    using (dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                    {
                        SetDummyFocus();
                        dlg.Owner = this;
                        dlg.StartPosition = FormStartPosition.CenterScreen;
                        dlg.ShowDialog();
                    }
                    return false;
                }
                this.Cursor = Cursors.WaitCursor;
                string strMsg = string.Empty;
                try
                {
                    grdLed.Enabled = false;
                    btnLedUpload.Enabled = false;

                    // LED１件送信
                    m_strLedTitle = strFileTitle;
                    string strLedFilePath = openFileDialog1.FileName;

                    ClearHttpRescode();
                    m_strPostdata = string.Empty;
                    m_clsActiveManager.SetQuery(true, "ReqMode_LedSave", "");

                    FileStream fs;
                    fs = new FileStream(strLedFilePath, FileMode.Open, FileAccess.Read);
                    byte[] data = new byte[fs.Length];
                    fs.Read(data, 0, (int)fs.Length);
                    fs.Close();
                    // Body: SCE_SAVE_PARAM_ID + id + "&" + SCE_SAVE_PARAM_TITLE + escaped title +
                    // "&" + SCE_SAVE_PARAM_FILE + Base64 file. Uri.EscapeDataString turns "my led"
                    // into "my%20led".
                    m_strPostdata = SCE_SAVE_PARAM_ID;
                    m_strPostdata += nId.ToString();
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_TITLE;
                    m_strPostdata += Uri.EscapeDataString(strFileTitle);
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_FILE;
                    m_strPostdata += System.Convert.ToBase64String(data);

                    // 通信開始
                    if (m_bConnect == true)
                    {
                        // bRet takes StartCommunicat's return value, and the method returns it.
                        bRet = StartCommunicat();
                        while (WaitHttpResponseThread())
                        {
                            Application.DoEvents();
                        }
                        m_clsHttpClient.SetStopHealthCheck(true);   // 定期ヘルスチェック再開
                    }

                    grdLed.Enabled = true;
                    btnLedUpload.Enabled = true;
                }
                catch (Exception ex)
                {
                    strMsg = ex.ToString();
                }
                this.Cursor = Cursors.Default;
            }
            bIsCmdExec = false;

            return bRet;
        }


        /// <summary>
        /// Uploads the LED data in tmp.led under the system temp folder with the title ledFileName.
        /// strNewFlg "1" asks before overwriting an existing user entry; any other value overwrites
        /// without asking. A call from another thread is marshalled and returns its result.
        /// </summary>
        public bool UpdateNewLed(string ledFileName,string strNewFlg)
        {

            // A call from another thread re-enters on the UI thread. The bIsCmdExec check
            // therefore always runs on the UI thread.
            if (this.InvokeRequired)
            {
                return (bool)this.Invoke(new UpdateNewLedDelegate(this.UpdateNewLed), new object[] { ledFileName, strNewFlg });
            }


            if (bIsCmdExec) return false;

            bIsCmdExec = true;

            string strMsg = string.Empty;
            string strFileReg = string.Empty;       // 登録ファイルパス
            string strFileTitle = string.Empty;     // 登録ファイル表示タイトル
            bool bUpdate = false;
            bool bExist = false;
            int nId = 0;
            stDataInfo stData = new stDataInfo();
            int nCnt = 0;
            bool bRet = false;

            openFileDialog1.Title = "PALRO LEDファイル選択";
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Filter = "PALRO LEDファイル(*.led)|*.led";


            bExist = false;
            nId = 0;
            stData = new stDataInfo();
            strFileReg = ledFileName;
            // The title is the given name as passed in; no extension is removed, unlike UpdateLed.
            strFileTitle = strFileReg;

            // 同名ファイルの存在チェック
            nCnt = 0;

            foreach (var pair in m_led_info_list)
            {
                if (strFileTitle == pair.Value.strTitle)
                {
                    bExist = true;
                    nId = pair.Key;
                    stData = pair.Value;
                }

                nCnt++;
                // Unlike UpdateLed, the search stops at the first entry whose title matches.
                if(bExist) break;
            }

            if (bExist)
            {
                strMsg = string.Empty;
                if ((int)eDataType.PALRO == stData.nDataType)
                {
                    // システムのファイル
                    strMsg = string.Format("「{0}」はシステムデータとして既に存在します。\r\n他の名前を入力してください。", strFileTitle);
                    MessageBox.Show(strMsg, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // When the title matches a system entry, nothing is sent and the method
                    // returns false once the message is closed.
                    bUpdate = false;
                    strFileReg = string.Empty;
                }
                else if (2 == stData.nDataType)
                {
                    // ユーザーのファイル
                    if (strNewFlg == "1")
                    {
                        strMsg = string.Format("「{0}」は既に存在します。\r\n上書きしますか？", strFileTitle);
                        if (DialogResult.Yes == MessageBox.Show(strMsg, strAplname, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                        {
                            bUpdate = true;
                        }
                        else
                        {
                            bUpdate = false;
                        }
                    }
                    else
                    {
                        bUpdate = true;
                    }

                }
            }
            else
            {
                bUpdate = true;
            }


            if (bUpdate)
            {
                this.Cursor = Cursors.WaitCursor;
                strMsg = string.Empty;
                try
                {
                    grdLed.Enabled = false;
                    btnLedUpload.Enabled = false;
                    // LED１件送信
                    m_strLedTitle = strFileTitle;

                    // The LED data is always read from tmp.led in the system temp folder, not from
                    // a dialog.
                    string strLedFilePath = System.IO.Path.GetTempPath() + "\\tmp.led";

                    ClearHttpRescode();
                    m_strPostdata = string.Empty;
                    m_clsActiveManager.SetQuery(true, "ReqMode_LedSave", "");

                    FileStream fs;
                    fs = new FileStream(strLedFilePath, FileMode.Open, FileAccess.Read);
                    byte[] data = new byte[fs.Length];
                    fs.Read(data, 0, (int)fs.Length);
                    fs.Close();
                    m_strPostdata = SCE_SAVE_PARAM_ID;
                    m_strPostdata += nId.ToString();
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_TITLE;
                    m_strPostdata += Uri.EscapeDataString(strFileTitle);
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_FILE;
                    m_strPostdata += System.Convert.ToBase64String(data);
                    // 通信開始
                    if (m_bConnect == true)
                    {
                        bRet = StartCommunicat();
                        while (WaitHttpResponseThread())
                        {
                            Application.DoEvents();
                        }
                        m_clsHttpClient.SetStopHealthCheck(true);   // 定期ヘルスチェック再開
                        // After the send, the LED selection index is reset so the next DrawLedList
                        // selects the first row.
                        m_selected_index_led = 0;
                    }

                    grdLed.Enabled = true;
                    btnLedUpload.Enabled = true;
                }
                catch (Exception ex)
                {
                    strMsg = ex.ToString();
                }
                finally
                {
                    // The flag is released in finally, so an exception during the send does not
                    // leave it set.
                    bIsCmdExec = false;
                }
                this.Cursor = Cursors.Default;
            }


            bIsCmdExec = false;

            return bRet;
        }


        /// <summary>
        /// Works like the motion grid handler: column names colLedDelete and colLedEdit pick the
        /// action, and system rows cannot be deleted.
        /// </summary>
        private void grdLed_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            if ("colLedDelete" == dgv.Columns[e.ColumnIndex].Name)
            {
                // 行削除
                CDataGridViewRow row = (CDataGridViewRow)dgv.Rows[e.RowIndex];
                if (row.DataType == (int)eDataType.PALRO) return;  // システム用は削除不可

                if (m_bConnect == false)
                {
                    using (dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                    {
                        dlg.Owner = this;
                        dlg.StartPosition = FormStartPosition.CenterScreen;
                        dlg.ShowDialog();
                    }
                    return;
                }
                string strMsg = string.Empty;
                strMsg = string.Format("「{0}」を削除しますか？" , row.DataTitle );
                if (DialogResult.Yes == MessageBox.Show(strMsg, "LEDの削除", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    // The connection flag is read again after the confirmation closes, so a change
                    // during the question still stops the delete.
                    if (m_bConnect == false)
                    {
                        using (dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                        {
                            dlg.Owner = this;
                            dlg.StartPosition = FormStartPosition.CenterScreen;
                            dlg.ShowDialog();
                        }
                        return;
                    }
                    // These values feed the redraw after the delete: DrawLedList reselects this
                    // index and blanks timeline StartLed steps whose parameter equals this file.
                    m_selected_index_led = row.Index;
                    m_selected_file_led = row.DataFile;
                    // LEDを削除
                    this.Cursor = Cursors.WaitCursor;
                    DeleteLed(row.DataId);
                    this.Cursor = Cursors.Default;
                }
            }
            else if ("colLedEdit" == dgv.Columns[e.ColumnIndex].Name)
            {
                // 行編集
                CDataGridViewRow row = (CDataGridViewRow)dgv.Rows[e.RowIndex];

                EditLed(row);
            }
        }

        /// <summary>
        /// Loads the LED from the robot, opens the LED editor as a modal dialog, and resets the
        /// LEDs after it closes. Unlike EditMotion, any row type can be edited, including system
        /// rows.
        /// </summary>
        private void EditLed(CDataGridViewRow row)
        {
            if (m_bConnect == false)
            {
                using (dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    dlg.Owner = this;
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    dlg.ShowDialog();
                }
                return;
            }
            m_selected_index_led = row.Index;
            // A non-empty placeholder makes the next DrawLedList run its timeline pass. That pass
            // only blanks steps whose parameter is exactly "dummy".
            m_selected_file_led = "dummy";

            this.Cursor = Cursors.WaitCursor;
            //LEDを取り込む
            LoadLed(row.DataId, row.DataFile);


            Color c = new Color();
            // c is passed by reference to StartGradation and later to EndGradation, which bracket
            // the editor session.
            StartGradation(ref c);

            m_frmLedEditor = new LEDEditor.frmLEDEditor(this);
            m_frmLedEditor.Owner = this;
            m_frmLedEditor.StartPosition = FormStartPosition.CenterScreen;
            m_frmLedEditor.strAplname = strAplname;

            m_frmLedEditor.bOpenNewLedFile = false;

            m_frmLedEditor.LedName = row.DataTitle;

            // ShowDialog blocks until the editor closes. The form is then disposed and the field
            // nulled, so m_frmLedEditor is non-null only while the editor is open.
            m_frmLedEditor.ShowDialog();
            m_frmLedEditor.Dispose();
            m_frmLedEditor = null;

            LEDReset();

            EndGradation(c);
            this.Cursor = Cursors.Default;
        }



        /// <summary>
        /// Same request pattern as DeleteMotion, for LEDs. Ids of 0 or below send nothing and
        /// return false.
        /// </summary>
        public bool DeleteLed(int nLedId)
        {
            bool bRet = false;
            try
            {
                if (this.InvokeRequired)
                {
                    bRet = (bool)this.Invoke(new DeleteLedCallback(this.DeleteLed), new object[] { nLedId });
                    return bRet;
                }
                if (0 < nLedId)
                {
                    // The id is kept in m_nSelLedId, which DrawLedDeleteResult uses to remove the
                    // entry from m_led_info_list.
                    m_nSelLedId = nLedId;
                    m_exec_cmd = REQ_MODE_LED_DELETE;
                    ClearHttpRescode();
                    m_strPostdata = string.Empty;
                    m_clsActiveManager.SetQuery(true, "ReqMode_LedDelete", "");
                    m_strPostdata = SCE_SAVE_PARAM_ID;
                    m_strPostdata += nLedId.ToString();

                    // 通信開始
                    if (m_bConnect == true)
                    {
                        bRet = StartCommunicat();
                        while (WaitHttpResponseThread())
                        {
                            Application.DoEvents();
                        }
                        m_exec_cmd = string.Empty;
                        m_clsHttpClient.SetStopHealthCheck(true);   // 定期ヘルスチェック再開
                    }
                    m_exec_cmd = string.Empty;
                }
            }
            catch (Exception ex)
            {
            }
            return bRet;
        }

        /// <summary>
        /// Requests one LED's data for editing, with body id + "&amp;" + title parameter set to the
        /// escaped file name. Ids of 0 or below send nothing and return false.
        /// </summary>
        public bool LoadLed(int nLedId, string sFile)
        {
            bool bRet = false;
            try
            {
                if (this.InvokeRequired)
                {
                    bRet = (bool)this.Invoke(new LoadLedCallback(this.LoadLed), new object[] { nLedId, sFile });
                    return bRet;
                }
                if (0 < nLedId)
                {
                    m_nSelLedId = nLedId;
                    m_exec_cmd = REQ_MODE_LED_EDIT;
                    // m_load_data is set to the edit mode along with m_exec_cmd. Only m_exec_cmd
                    // is cleared afterwards; m_load_data stays set when the call returns.
                    m_load_data = REQ_MODE_LED_EDIT;
                    ClearHttpRescode();
                    m_strPostdata = string.Empty;
                    m_clsActiveManager.SetQuery(true, "ReqMode_LedEdit", "");
                    m_strPostdata = SCE_SAVE_PARAM_ID;
                    m_strPostdata += nLedId.ToString();
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_TITLE;
                    m_strPostdata += Uri.EscapeDataString(sFile);

                    // 通信開始
                    if (m_bConnect == true)
                    {
                        bRet = StartCommunicat();
                        while (WaitHttpResponseThread())
                        {
                            Application.DoEvents();
                        }
                        m_exec_cmd = string.Empty;
                        m_clsHttpClient.SetStopHealthCheck(true);   // 定期ヘルスチェック再開
                    }
                    m_exec_cmd = string.Empty;
                }
            }
            catch (Exception ex)
            {
            }
            return bRet;
        }


        /// <summary>
        /// Runs on the UI thread after the robot confirms an LED delete. Because
        /// m_selected_file_led holds the deleted LED's file, the redraw also clears timeline steps
        /// that use it. nRet is not used.
        /// </summary>
        internal void DrawLedDeleteResult(int nRet)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new DrawLedDeleteResultCallback(this.DrawLedDeleteResult), new object[] { nRet });
                    return;
                }
                m_exec_cmd = string.Empty;
                // Removes the entry with the id that DeleteLed stored, then resets the stored id
                // to 0.
                m_led_info_list.Remove(m_nSelLedId);
                m_nSelLedId = 0;

                btnLedUpload.Enabled = false;
                DrawLedList();
                btnLedUpload.Enabled = true;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs only when both grdLed and the timeline have a selected row. Only talk-motion-LED
        /// and StartLed steps (new or old name) are changed.
        /// </summary>
        private void grdLed_SelectionChanged(object sender, EventArgs e)
        {
            if ((null != grdLed) && (0 < grdLed.SelectedRows.Count) && (0 < dgvPrgList.SelectedRows.Count))
            {
                // 選択されたグリッド行取得し処理を分岐
                int nRowIdx = dgvPrgList.SelectedRows[0].Index;
                if (m_line_info_list.ContainsKey(nRowIdx))
                {
                    string strCmd = m_line_info_list[nRowIdx].strCmd;
                    if ((EXEC_CMD_NAME_TALK_MOTION_LED == strCmd) || (EXEC_CMD_NAME_STARTLED == strCmd) || (EXEC_CMD_NAME_STARTLED_OLD == strCmd))
                    {
                        // サービスリストのファイルをパラメータに設定
                        CDataGridViewRow row = (CDataGridViewRow)grdLed.SelectedRows[0];
                        stLineInfo stLineInfo = m_line_info_list[nRowIdx];
                        // The parameter is replaced by the LED file alone. For a talk-motion-LED
                        // step this overwrites any "text,motion" value written from grdMotion.
                        stLineInfo.strParam = row.DataFile ; 
                        m_line_info_list[nRowIdx] = stLineInfo;
                        // テキストボックスに表示
                        DispParam(stLineInfo.strParam);

                        if (0 < dgvPrgList.SelectedRows.Count)
                        {
                            dgvPrgList.SelectedRows[0].DefaultCellStyle.ForeColor = Color.Black;
                            dgvPrgList.SelectedRows[0].DefaultCellStyle.SelectionForeColor = Color.Black;
                            SetDefaultCellStyle();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds grdExecApp from m_exec_app_list. Each row carries its description, but only the
        /// title is shown. The selection rule is the same as in DrawLedList: keep an in-range
        /// index, fall back to the last row for an out-of-range non-zero index, otherwise clear.
        /// </summary>
        public void DrawExecList()
        {
            grdExecApp.Rows.Clear();

            foreach (var pair in m_exec_app_list)
            {
                CDataGridViewRow row = new CDataGridViewRow();
                row.DataId = pair.Key;
                row.DataTitle = pair.Value.strTitle;
                row.Description = pair.Value.strDescription;
                row.DataType = pair.Value.nDataType;
                row.CreateCells(grdExecApp);
                row.Cells[0].Value = pair.Value.strTitle;
                row.Height = 32;
                grdExecApp.Rows.Add(row);

            }
            grdExecApp.Font = new Font("メイリオ", 9.75f);

            if (m_selected_index_exec_app < grdExecApp.Rows.Count)
            {
                grdExecApp.Rows[m_selected_index_exec_app].Selected = true; // 選択行設定
                grdExecApp.FirstDisplayedScrollingRowIndex = m_selected_index_exec_app;
                int nClickedIndex = m_selected_index_exec_app;       // クリック行（可視化の際に必要)
            }
            else if ((0 != m_selected_index_exec_app) && (0 < grdExecApp.Rows.Count))
            {
                int nClickedIndex = grdExecApp.Rows.Count - 1;      // 最下行を選択行とする
                grdExecApp.Rows[grdExecApp.Rows.Count - 1].Selected = true;
                grdExecApp.FirstDisplayedScrollingRowIndex = grdExecApp.Rows.Count - 1;
            }
            else
            {
                grdExecApp.ClearSelection();                        // 選択行なし
            }

            // Resets the index after every redraw, so a later redraw selects the first row unless
            // the index is set again.
            m_selected_index_exec_app = 0;

        }


    }


}
