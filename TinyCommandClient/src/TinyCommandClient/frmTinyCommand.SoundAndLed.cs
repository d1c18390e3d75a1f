/*
 * Handles music upload and deletion, LED preview and reset, the entry points of the LED editor and
 * motion creation, program-line parameter editing and an update check for the main form. Requests
 * all follow one pattern: clear the response codes, set a query mode on m_clsActiveManager, fill
 * m_strPostdata, call StartCommunicat, then pump Windows messages with Application.DoEvents until
 * WaitHttpResponseThread returns false, and finally stop the health check on m_clsHttpClient.
 * Methods that may be called from worker threads re-run themselves on the UI thread through
 * Invoke. The flag bIsCmdExec keeps UpdateSound from being entered twice and is cleared by several
 * list and LED methods. m_nSelSoundId links DeleteSound to DrawSoundDeleteResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Security.AccessControl;

using System.Net.Security;


using TinyCommand;
using TinyCommandClient;
using LEDEditor;

using System.Xml.Linq;
using Microsoft.VisualBasic;


namespace TinyCommandClient
{
    public partial class frmTinyCommand : Form
    {

        /// <summary>
        /// Lets the user pick an MP3, resolves title clashes, asks the connected side whether space
        /// remains and then uploads the file. Returns the result of the last StartCommunicat call,
        /// or false if the user cancels, there is no connection or the space check fails.
        /// </summary>
        public bool UpdateSound()
        {
            // Re-entry guard: a second call while one is running returns false at once, and
            // DoEvents below can let such a call through. Every return path of this method resets
            // the flag.
            if (bIsCmdExec) return false;
            bIsCmdExec = true;

            string  strFileName  = string.Empty;// 選択したファイル
            string  strTitle     = string.Empty;// タイトル(ファイル名とみなす
            bool    bFileOK      = false;
            bool    bOverLap = false;
            // nDataId stays 0 for a new title and takes the existing key when the user chooses to
            // overwrite; it is sent as the ID field of the upload.
            int     nDataId      = 0;
            stDataInfo dataInfo  = new stDataInfo();
            bool    bRet         = false;

            openFileDialog1.Title  = "MP3 ファイル選択";
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Filter = "MP3 ファイル(*.mp3)|*.mp3";

            // 選択したファイルで登録可能性チェック
            do
            {
                bOverLap = false;
                nDataId = 0;
                dataInfo = new stDataInfo();

                // Reopens the dialog on the previously chosen file, so a user sent back by a title
                // clash starts from the same place.
                openFileDialog1.FileName = strFileName;

                if (DialogResult.OK == openFileDialog1.ShowDialog())
                {
                    // 選択したファイル情報
                    strFileName = openFileDialog1.FileName;
                    // The title is the bare file name, e.g. C:\music\song.mp3 gives song, and this
                    // is what is compared with the stored titles.
                    strTitle    = Path.GetFileNameWithoutExtension(strFileName);

                    // タイトル存在チェック
                    foreach (var sound in m_sound_info_list)
                    {
                        if (strTitle == sound.Value.strTitle)
                        {
                            // 存在する
                            bOverLap = true;
                            nDataId  = sound.Key;
                            dataInfo = sound.Value;
                        }
                    }
                    if(bOverLap)
                    {
                        string  strMsg = string.Empty;
                        // A type 0 entry is never overwritten, so the loop runs again and the
                        // dialog reopens. A type 2 entry is overwritten only after a Yes; a No
                        // also reopens the dialog.
                        if (0 == dataInfo.nDataType)
                        {
                            // システムデータ
                            strMsg = string.Format("「{0}」はシステムデータとして既に存在します。" + "\r\n" + "他の名前を入力してください。", strTitle);
                            MessageBox.Show(strMsg, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            bFileOK = false;
                            strTitle = string.Empty;    // ファイルを選びなおし
                        }
                        else if (2 == dataInfo.nDataType)
                        {
                            // ユーザデータ
                            strMsg = string.Format("「{0}」は既に存在します。" + "\r\n" + "上書きしますか？", strTitle);
                            if (DialogResult.Yes == MessageBox.Show(strMsg, strAplname, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                            {
                                // 上書きするのでファイルは正常
                                bFileOK = true;
                            }
                            else
                            {
                                // ファイルを選びなおし
                                bFileOK = false;
                            }
                        }
                    }
                    else
                    {
                        // 存在しないので追加登録
                        bFileOK = true;
                        // A title not yet stored ends the loop at once and is uploaded as a new
                        // entry.
                        break;
                    }
                }
                else
                {
                    // 選択されていない
                    bFileOK = false;
                    // Cancelling the dialog is the only exit from the loop other than an accepted
                    // file, and it skips both network steps.
                    break;
                }

            } while (false == bFileOK);

            if (bFileOK)
            {
                // 選択したファイルは、追加、上書き登録ができる

                if (false == m_bConnect)
                {
                    // When not connected, a message is shown and the method returns false before
                    // any request is built.
                    using(dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                    {
                        SetDummyFocus();

                        dlg.Owner = this;
                        dlg.StartPosition = FormStartPosition.CenterScreen;
                        dlg.ShowDialog();
                    }

                    bIsCmdExec = false;
                    return false;
                }

                Cursor = Cursors.WaitCursor;
                try
                {
                    // 登録可能件数チェック
                    ClearHttpRescode();
                    m_strPostdata = string.Empty;
                    // First exchange: the ChkUpload mode with EXEC_CMD_SOUND asks whether another
                    // sound can be stored, and any response code other than "200" is read as no
                    // room.
                    m_clsActiveManager.SetQuery(true, "ReqMode_ChkUpload", EXEC_CMD_SOUND);
                    if (m_bConnect)
                    {
                        bRet = StartCommunicat();
                        // Pumps messages until the response thread finishes so the form keeps
                        // painting. The code read next comes from m_strHttpRescodeError, which
                        // ClearHttpRescode emptied just before.
                        while (WaitHttpResponseThread())
                        {
                            System.Windows.Forms.Application.DoEvents();
                        }
                        if ("200" != m_strHttpRescodeError)
                        {
                            bFileOK = false;
                        }
                        // ヘルスチェックタイマー停止
                        m_clsHttpClient.SetStopHealthCheck(true);

                        // A refused check sets bRet to false so the method reports failure, and
                        // bFileOK being false skips the upload block below.
                        if (false == bFileOK)
                        {
                            bRet = false;
                            string strMsg = string.Empty;
                            MessageBox.Show(string.Format("登録できるディスク容量を超えています。削除してから、使用する音楽を登録してください。"), strAplname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception during the check also cancels the upload.
                    bFileOK = false;
                }
                Cursor = Cursors.Default;
            }

            if (bFileOK)
            {
                // 登録規定数以下（追加可能）であれば登録

                if (false == m_bConnect)
                {
                    // The connection is tested again after the capacity exchange; if it is now
                    // off, the method returns false without uploading.
                    using (dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                    {
                        SetDummyFocus();

                        dlg.Owner = this;
                        dlg.StartPosition = FormStartPosition.CenterScreen;
                        dlg.ShowDialog();
                    }

                    bIsCmdExec = false;
                    return false;
                }

                Cursor = Cursors.WaitCursor;

                string  strMsg = string.Empty;
                try
                {
                    EnabledControls(false);

                    // 音声タイトル記憶
                    m_strSoundTitle = strTitle;

                    // 送信データ作成
                    string strUploadPath = openFileDialog1.FileName;    // 選択したファイル名

                    // 送受信クリア
                    ClearHttpRescode();
                    m_strPostdata = string.Empty;

                    // 要求確認問い合わせに要求を設定
                    m_clsActiveManager.SetQuery(true, "ReqMode_SndSave", "");

                    // The file is read whole into one array sized to the file length, then closed
                    // before the body is built.
                    FileStream fs = new FileStream(strUploadPath, FileMode.Open, FileAccess.Read);
                    // ソースファイルを読み取って、バイト型配列にします。
                    byte[] binByte = new byte[fs.Length];
                    fs.Read(binByte, 0, (int)fs.Length);
                    fs.Close();

                    // The body is the ID field, the title field and the file field joined by '&'.
                    // The title is percent-escaped and the file is Base64 text; e.g. a 3-byte file
                    // becomes 4 Base64 characters.
                    m_strPostdata  = SCE_SAVE_PARAM_ID;
                    m_strPostdata += nDataId;
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_TITLE;
                    m_strPostdata += Uri.EscapeDataString(strTitle);
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_FILE;
                    m_strPostdata += Convert.ToBase64String(binByte);

                    // 送信
                    if (m_bConnect)
                    {
                        // This bRet becomes the method's return value.
                        bRet = StartCommunicat();
                        while (WaitHttpResponseThread())
                        {
                            Application.DoEvents(); // メッセージ送出(これをしないとWait中にフリーズ状態になります)
                        }

                        m_clsHttpClient.SetStopHealthCheck(true);
                    }
                }
                catch (Exception ex)
                {
                    // 何か問題が発生したよ
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }

            // Reached after a cancelled dialog, a refused space check or a finished upload.
            bIsCmdExec = false;
            return bRet;
        }

        /// <summary>
        /// Acts only on clicks in the delete column. Rows of data type 0 cannot be deleted; other
        /// rows are deleted after a confirmation.
        /// </summary>
        private void grdSound_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            if (dg.Columns[e.ColumnIndex].Name == "colSoundDelete")
            {
                CDataGridViewRow cur_row = (CDataGridViewRow)dg.Rows[e.RowIndex];
                if (0 != cur_row.DataType)// システムデータ以外
                {
                    if (false == m_bConnect)
                    {
                        using(dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                        {
                            dlg.Owner = this;
                            dlg.StartPosition = FormStartPosition.CenterScreen;
                            dlg.ShowDialog();
                        }

                        return ;
                    }

                    // ユーザーアプリの場合は削除確認ダイアログを表示
                    string strMsg = string.Empty;
                    strMsg = string.Format("「{0}」を削除しますか？", cur_row.DataTitle);
                    if (DialogResult.Yes == MessageBox.Show(strMsg, "音楽ファイルの削除", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                    {
                        // Tested again after the confirmation, so a connection lost while the
                        // question was open stops the delete.
                        if (false == m_bConnect)
                        {
                            using(dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                            {
                                dlg.Owner = this;
                                dlg.StartPosition = FormStartPosition.CenterScreen;
                                dlg.ShowDialog();
                            }

                            return ;
                        }

                        // 削除処理実行
                        m_selected_index_sound = cur_row.Index;
                        m_selected_file_sound  = cur_row.DataFile;
                        Cursor = Cursors.WaitCursor;
                        DeleteSound(cur_row.DataId);
                        Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Sends a delete request for one user sound and returns StartCommunicat's result. Ids of 0
        /// or below send nothing and return false.
        /// </summary>
        public bool DeleteSound(int nSoundId)
        {
            bool        bRet = false;

            try
            {
                // A call from a worker thread is re-run on the UI thread, and its result returned.
                if (this.InvokeRequired)
                {
                    bRet = (bool)this.Invoke(new DeleteSoundCallback(DeleteSound), new object[] { nSoundId });
                }
                else
                {
                    if (0 < nSoundId)
                    {
                        // DrawSoundDeleteResult later removes this id from m_sound_info_list, so
                        // it must be set before the request is sent.
                        m_nSelSoundId = nSoundId;
                        // m_exec_cmd marks the command in progress and is cleared once the wait
                        // ends, whether or not a connection existed.
                        m_exec_cmd = REQ_MODE_SOUND_DELETE; // "ユーザー音楽の削除"
                        // 送受信クリア
                        ClearHttpRescode();
                        m_strPostdata = string.Empty;

                        // 要求確認問い合わせに要求を設定
                        m_clsActiveManager.SetQuery(true, "ReqMode_SndDelete", "");

                        // The delete body is only the ID field followed by the number.
                        m_strPostdata = SCE_SAVE_PARAM_ID;
                        m_strPostdata += nSoundId;

                        // 送信
                        if (m_bConnect)
                        {
                            bRet = StartCommunicat();
                            while (WaitHttpResponseThread())
                            {
                                Application.DoEvents(); // メッセージ送出(これをしないとWait中にフリーズ状態になります)
                            }
                            m_exec_cmd = string.Empty;

                            // ヘルスチェックタイマー停止
                            m_clsHttpClient.SetStopHealthCheck(true);
                        }
                        m_exec_cmd = string.Empty;
                    }
                }
            }
            catch (Exception)
            {
            }

            return (bRet);
        }

        //音楽削除の応答描画
        internal void DrawSoundDeleteResult(int nRet)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new DrawSoundDeleteResultCallback(DrawSoundDeleteResult), new object[] { nRet });
                }
                else
                {
                    m_exec_cmd = string.Empty;

                    // 選択された音楽を削除する
                    m_sound_info_list.Remove(m_nSelSoundId);
                    m_nSelSoundId = 0;   // 選択idを初期化

                    // リスト表示
                    DrawSoundList();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// When the selected program line's command is the sound-play command, picking a sound
        /// copies that row's file name into the line's parameter, writes the changed line back into
        /// m_line_info_list and shows the new value.
        /// </summary>
        private void grdSound_SelectionChanged(object sender, EventArgs e)
        {
            if (grdSound != null)
            {
                if ((0 < grdSound.SelectedRows.Count) && (0 < dgvPrgList.SelectedRows.Count))
                {
                    int idx = dgvPrgList.SelectedRows[0].Index;

                    if (m_line_info_list.ContainsKey(idx))
                    {
                        string op_str = m_line_info_list[idx].strCmd;

                        if (EXEC_CMD_NAME_SOUND == op_str)// 命令実行(音楽再生)
                        {
                            CDataGridViewRow cur_row = (CDataGridViewRow)grdSound.SelectedRows[0];

                            stLineInfo line_info   = m_line_info_list[idx];
                            line_info.strParam     = cur_row.DataFile;
                            m_line_info_list[idx]  = line_info;

                            DispParam(line_info.strParam);

                            if (0 < dgvPrgList.SelectedRows.Count)
                            {
                                // Resets the line's text colour to black; SetDefaultCellStyle then
                                // restores the selection colour of the command column.
                                dgvPrgList.SelectedRows[0].DefaultCellStyle.ForeColor = Color.Black;
                                dgvPrgList.SelectedRows[0].DefaultCellStyle.SelectionForeColor = Color.Black;

                                SetDefaultCellStyle();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called before every request so that the codes checked afterwards belong only to the new
        /// response.
        /// </summary>
        private void ClearHttpRescode()
        {
            m_strHttpRescodeError = string.Empty;
            m_strHttpRescodeWarning = string.Empty;
        }

        /// <summary>
        /// Applies the command cell style's selection colour to column 1 of the selected program
        /// row; with no selection nothing changes.
        /// </summary>
        private void SetDefaultCellStyle()
        {
            if (0 == dgvPrgList.SelectedRows.Count)
            {
                return;
            }
            dgvPrgList.SelectedRows[0].Cells[1].Style.SelectionForeColor = cmdCellStyle.SelectionForeColor;
        }

        /// <summary>
        /// Returns false when the target line's execution number already has a predecessor among
        /// the stored lines, and true otherwise, including when the row has no stored line. The
        /// target is the selected row, or the current cell's row if nothing is selected.
        /// </summary>
        private bool IsSetCommand()
        {
            int idx = 0;

            if (0 < dgvPrgList.SelectedRows.Count)
            {
                idx = dgvPrgList.SelectedRows[0].Index;
            }
            else
            {
                idx = dgvPrgList.CurrentCell.RowIndex;
            }

            if (m_line_info_list.ContainsKey(idx))
            {
                string exec_no = string.Empty;
                stLineInfo line_info = m_line_info_list[idx];

                exec_no = line_info.nExecNo.ToString();

                if ("0" == exec_no)
                {
                    // 番号が0の場合は行並びで1の存在を確認する

                    int prevNo = 0;
                    int nextNo = 0;

                    // For a line numbered 0, prevNo keeps the number of the last visited numbered
                    // line keyed before it and nextNo that of the last visited numbered line keyed
                    // after it. Once they are consecutive, e.g. prevNo 3 and nextNo 4, the method
                    // returns false; while both are still 0 the test 0 == -1 cannot match.
                    foreach (var val in m_line_info_list)
                    {
                        if (val.Key < idx && 0 < val.Value.nExecNo)
                        {
                            prevNo = val.Value.nExecNo;// 直前の行番号
                        }
                        else if (idx < val.Key && 0 < val.Value.nExecNo)
                        {
                            nextNo = val.Value.nExecNo;// 直後の行番号
                        }

                        if (prevNo == nextNo - 1)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // 番号が決まっている場合は1小さい存在を確認する
                    int nExecNo = int.Parse(exec_no) - 1;

                    // For a numbered line, e.g. 5, the scan looks for any line numbered 4 and
                    // returns false on a match. A line numbered 1 looks for 0, so any unnumbered
                    // line gives false.
                    foreach (var val in m_line_info_list)
                    {
                        if (nExecNo == val.Value.nExecNo)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        // 動作指定できる命令が10000以上なら追加抑止

        private bool IsLimitCommand()
        {
            // Returns false as soon as any stored line's number reaches START_REPLY_YES_JUMP; an
            // empty list returns true.
            foreach (var val in m_line_info_list)
            {
                if (START_REPLY_YES_JUMP <= val.Value.nExecNo)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Converts the screen cursor position into the control's client coordinates and tests it
        /// against the client rectangle. A point over a child control inside that area counts; a
        /// point on the border does not.
        /// </summary>
        public static bool ContainsMouseCursor(Control control)
        {
            return control.ClientRectangle.Contains(control.PointToClient(Cursor.Position));
        }

        private void txtSceTitle_TextChanged(object sender, EventArgs e)
        {
            // 禁止文字・改行を寛容して再度設定する
            ReplaceInvalidString(sender, e, false);
        }

        /// <summary>
        /// Strips line breaks (unless bIgnoreLF is set) and every character in m_arstrInvalidKey
        /// from a text box, and returns whether anything was removed. A sender that is not a text
        /// box, or empty text, returns false with no change.
        /// </summary>
        private bool ReplaceInvalidString(object sender, EventArgs e, bool bIgnoreLF)
        {
            bool bRet = false;
            sender.GetType();

            TextBoxBase tb;
            if (sender is TextBoxBase)
            {
                tb = (TextBoxBase)sender;
            }
            else
            {
                return false;
            }

            string text = tb.Text;

            if (String.Empty != text)
            {
                if (false == bIgnoreLF)
                {
                    if (text.Contains("\r\n"))
                    {
                        // CR and LF are removed separately, so mixed endings are handled too, e.g.
                        // "ab\r\ncd" becomes "abcd". The next two checks catch a lone CR or LF.
                        text = text.Replace("\r", "").Replace("\n", "");
                        bRet = true;
                    }

                    if (text.Contains("\r"))
                    {
                        text = text.Replace("\r", "");
                        bRet = true;
                    }

                    if (text.Contains("\n"))
                    {
                        text = text.Replace("\n", "");
                        bRet = true;
                    }
                }

                foreach (char uninputable_char in m_arstrInvalidKey)
                {
                    if (text.Contains(uninputable_char))// 入力禁止文字を含んでいたら
                    {
                        text       = text.Replace(uninputable_char.ToString(), string.Empty);    // 入力禁止文字を削除する
                        bRet       = true;
                    }
                }

                // Text is written back only when something changed. The write raises TextChanged
                // again, but that pass finds nothing to strip and stops there.
                if (bRet)
                {
                    tb.Text = text;

                    tb.SelectionStart = text.Length;  // 文字の最後へカーソル移動
                }
            }

            return bRet;
        }

        /// <summary>
        /// Compares the current title and action settings with the stored originals and returns
        /// true at the first difference. The user id is compared only for HUMAN, and hour and
        /// minute only for TIME; e.g. a TIME start whose minute string differs returns true.
        /// </summary>
        private bool CheckChangeValue()
        {
            // タイトル比較
            if (m_strSelSceTitle != txtSceTitle.Text) return true;

            // 開始条件比較
            if (m_org_action_info.strCondition != m_action_info.strCondition) return true;

            if ("HUMAN" == m_action_info.strCondition)       // 人検知の場合
            {
                // 開始条件細目(ユーザID)
                if (m_org_action_info.nUserId != m_action_info.nUserId) return true;
            }
            else if ("TIME" == m_action_info.strCondition)   // 時刻の場合
            {
                // 開始条件細目(時間)
                if (m_org_action_info.strHour != m_action_info.strHour) return true;

                // 開始条件細目(分)
                if (m_org_action_info.strMinute != m_action_info.strMinute) return true;
            }

            // 待機時間比較
            if (m_org_action_info.nToDoInterval != m_action_info.nToDoInterval) return true;

            // 繰り返し時間比較
            if (m_org_action_info.nRepeatInterval != m_action_info.nRepeatInterval) return true;

            // 繰り返し曜日比較
            if (m_org_action_info.nDOW != m_action_info.nDOW) return true;

            return false;
        }

        /// <summary>
        /// The three inclusive ranges are the Katakana block, the Katakana Phonetic Extensions
        /// block and the combining and spacing voiced sound marks. For example, U+30A2 returns true
        /// and hiragana U+3042 returns false.
        /// </summary>
        static bool IsFullwidthKatakana(char c)
        {
            // 全角カタカナ、濁点・半濁点
            return ((0x30A0 <= c && c <= 0x30FF) || (0x31F0 <= c && c <= 0x31FF) ||
                   (0x3099 <= c && c <= 0x309C));
        }

        /// <summary>
        /// Saves the overlay's background colour into the caller's variable and shows the overlay
        /// on top; DoEvents paints it before the caller opens a modal window. The caller must later
        /// pass the saved colour to EndGradation.
        /// </summary>
        private void StartGradation(ref Color back_color)
        {
            back_color = picGradation.BackColor;

            picGradation.BringToFront();
            picGradation.Visible = true;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Clears the overlay colour and pumps messages before hiding it. It then restores the
        /// colour saved by StartGradation and sends the overlay behind the other controls for its
        /// next use.
        /// </summary>
        private void EndGradation(Color back_color)
        {
            picGradation.BackColor = Color.Transparent;
            System.Windows.Forms.Application.DoEvents();

            picGradation.Visible = false;

            picGradation.BackColor = back_color;
            picGradation.SendToBack();
        }

        /// <summary>
        /// フォームにダミーのフォーカスを設定する
        /// </summary>
        private void SetDummyFocus ()
        {
            picConState.Focus();
        }

        /// <summary>
        /// Fits both neck combo boxes to the range of the chosen pose. Pose 0 allows -45 to 15
        /// up/down and -60 to 60 right/left; any other value allows -60 to 60 and -120 to 120. The
        /// current values are clamped, the item lists and labels are replaced, and the clamped
        /// values are selected again.
        /// </summary>
        private void InitMoveNeck(int neckpos)
        {
            string  msg     = string.Empty;
            string  neck_upDown = string.Empty;
            string  neck_rightLeft = string.Empty;
            int     nNeck_upDown = 0;
            int     nNeck_rightLeft = 0;

            // A combo with no selection leaves its string empty and its number 0, so it is not
            // reselected afterwards.
            if (0 <= cmbUpDown.SelectedIndex)
            {
                neck_upDown   = cmbUpDown.Text;
                nNeck_upDown  = int.Parse(neck_upDown);
            }
            if (0 <= cmbRightLeft.SelectedIndex)
            {
                neck_rightLeft  = cmbRightLeft.Text;
                nNeck_rightLeft = int.Parse(neck_rightLeft);
            }

            // 前後/左右可動範囲コンボボックス更新
            if (0 == neckpos)
            {
                // Pose
                if (nNeck_upDown < -45)
                {
                    neck_upDown = "-45";
                }
                else if (15 < nNeck_upDown)
                {
                    neck_upDown = "15";
                }
                if (nNeck_rightLeft < -60)
                {
                    neck_rightLeft = "-60";
                }
                else if (60 < nNeck_rightLeft)
                {
                    neck_rightLeft = "60";
                }

                // Items are replaced only after clamping, because the clamped text is then looked
                // up in the new list. For example, switching from pose 2 with up/down at 40 to
                // pose 0 gives 15, while an in-range value keeps its original text.
                cmbUpDown.Items.Clear();
                cmbUpDown.Items.AddRange(m_combobox_list.GetNeckUpDownInfo());

                cmbRightLeft.Items.Clear();
                cmbRightLeft.Items.AddRange(m_combobox_list.GetNeckRightLeftInfo());

                msg = string.Format(NECK_MSG_FMT_UPDOWN, -45, 15);
                lblUpDown.Text      = msg;
                msg = string.Format(NECK_MSG_FMT_RIGHTLEFT, -60, 60);
                lblRightLeft.Text = msg;
            }
            else
            {
                // Pose_2
                if (nNeck_upDown < -60)
                {
                    neck_upDown = "-60";
                }
                else if (60 < nNeck_upDown)
                {
                    neck_upDown = "60";
                }
                if (nNeck_rightLeft < -120)
                {
                    neck_rightLeft = "-120";
                }
                else if (120 < nNeck_rightLeft)
                {
                    neck_rightLeft = "120";
                }

                cmbUpDown.Items.Clear();
                cmbUpDown.Items.AddRange(m_combobox_list.GetNeckUpDownInfo_2()); // Pose_2

                cmbRightLeft.Items.Clear();
                cmbRightLeft.Items.AddRange(m_combobox_list.GetNeckRightLeftInfo_2()); // Pose_2

                msg = string.Format(NECK_MSG_FMT_UPDOWN, -60, 60);// Pose_2
                lblUpDown.Text      = msg;
                msg = string.Format(NECK_MSG_FMT_RIGHTLEFT, -120, 120);// Pose_2
                lblRightLeft.Text   = msg;

            }

            // Each pose has its own lookup function because the two item lists differ.
            if (string.Empty != neck_upDown)
            {
                if (0 == neckpos)
                {
                    // Pose
                    cmbUpDown.SelectedIndex   = m_combobox_list.SelectIndexNeckUpDown(neck_upDown);
                }
                else
                {
                    // Pose_2
                    cmbUpDown.SelectedIndex = m_combobox_list.SelectIndexNeckUpDown_2(neck_upDown);
                }
            }

            if (string.Empty != neck_rightLeft)
            {
                if (0 == neckpos)
                {
                    // Pose
                    cmbRightLeft.SelectedIndex = m_combobox_list.SelectIndexNeckRightLeft(neck_rightLeft);
                }
                else
                {
                    // Pose_2
                    cmbRightLeft.SelectedIndex = m_combobox_list.SelectIndexNeckRightLeft_2(neck_rightLeft);
                }
            }
        }

        //コールバック関数
        private bool callback_CheckVersion()
        {
            // Reports this client's version and OS to the update server and reads the newest
            // version from the reply. If that version is newer, it offers to open the download
            // page and close the form. It returns false on every path.
            string strAppNme = "ChottoCommander";
            string strUrl = "https://updates.example/Melody/GadgetVersion/GadgetVersion.php";

            string strOSVer = "";

            //OS情報取得
            Microsoft.Win32.RegistryKey regWinVer = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
            @"SOFTWARE\Microsoft\Windows NT\CurrentVersion", false);
            // If the NT key is missing, the older key is tried and the OS text starts with "OLD ";
            // if both are missing, the OS text is just "OTHER".
            if (regWinVer == null)
            {
                regWinVer = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                @"SOFTWARE\Microsoft\Windows\CurrentVersion", false);
                strOSVer = "OLD ";
            }
            if (regWinVer == null)
            {
                strOSVer = "OTHER";
            }
            else
            {
                // The OS text is product name, edition, bitness, then version.build and release
                // id, separated by spaces. A missing registry value adds nothing, but its
                // separator stays.
                strOSVer = strOSVer + (string)regWinVer.GetValue("ProductName") + " ";
                strOSVer = strOSVer + (string)regWinVer.GetValue("EditionID") + " ";
                if (Environment.Is64BitOperatingSystem)
                {
                    strOSVer += "64bit ";
                }
                else
                {
	                strOSVer += "32bit ";
                }
                strOSVer = strOSVer + (string)regWinVer.GetValue("CurrentVersion") + ".";
                strOSVer = strOSVer + (string)regWinVer.GetValue("CurrentBuild") + " ";
                strOSVer += (string)regWinVer.GetValue("ReleaseId");
            }

            //アプリのバージョン情報
            System.Collections.Specialized.NameValueCollection nvc =
                new System.Collections.Specialized.NameValueCollection();
            nvc.Add("ClientName", strAppNme);
            // ClientVersion is the three parts of longarrVersion joined with dots, e.g. 1.4.2.
            nvc.Add("ClientVersion", longarrVersion[0].ToString() + "." + longarrVersion[1].ToString() + "." + longarrVersion[2].ToString());
            nvc.Add("OSVersion", Uri.EscapeDataString(strOSVer));

            //アプリのバージョン情報送信＆最新バージョン問い合わせ
            string strRes = "";
            try
            {
                using (WebClientEx wc = new WebClientEx())
                {
                    //ヘッダーの指定（UTF-8でエンコーディング）
                    wc.Encoding = Encoding.UTF8;

                    //アプリのバージョン情報ほか送信＆最新バージョン問い合わせ
                    wc.QueryString = nvc;
                    // The reply is fetched with the name/value pairs as the query string. Any
                    // exception while fetching is written to the console and returns false.
                    strRes = wc.DownloadString(strUrl);
                    System.Console.WriteLine("最新バージョン問い合わせ応答:" + strRes);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("最新バージョン問い合わせ例外:" + ex.Message);
                return false;
            }

            string[] splitter ={ "\r\n" };
            // The reply is split on CRLF. The line starting with the app name gives the version
            // after the name and one separator character; e.g. for a name X, the line "X=2.0.1"
            // yields "2.0.1". If several lines match, the last one is used.
            string[] lines = strRes.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            int iLine;
            string strLatestVer = "";

            for (iLine = 0; iLine < lines.Length; iLine++)
            {
                //アプリのバージョン情報
                if (lines[iLine].IndexOf(strAppNme) == 0)
                {
                    strLatestVer = lines[iLine].Remove(0, strAppNme.Length + 1);
                }
            }

            string[] strVertmp = strLatestVer.Split(new char[] { '.' });
            // Fewer than three dot-separated parts, including the case where no line matched, ends
            // the check without a prompt.
            if (strVertmp.Length < 3)
            {
                return false;
            }

            string strLatestTmp = strVertmp[0] + "." + strVertmp[1] + "." + strVertmp[2];
            long[] longarrLatestTmp = new long[3];
            longarrLatestTmp[0] = long.Parse(strVertmp[0]);
            longarrLatestTmp[1] = long.Parse(strVertmp[1]);
            longarrLatestTmp[2] = long.Parse(strVertmp[2]);

            //アップデート確認
            bool bUpdate = false;
            // An update is offered when the first differing part is larger. With current 1.2.3,
            // latest 1.2.5 or 1.3.0 triggers it, while 1.1.9 or 1.2.3 does not.
            if (longarrLatestTmp[0] == longarrVersion[0])
            {
                if (longarrLatestTmp[1] == longarrVersion[1])
                {
                    if (longarrLatestTmp[2] != longarrVersion[2])
                    {
                        if (longarrLatestTmp[2] >= longarrVersion[2])
                        {
                            bUpdate = true;
                        }
                    }
                }
                else if (longarrLatestTmp[1] >= longarrVersion[1])
                {
                    bUpdate = true;
                }
            }
            else if (longarrLatestTmp[0] >= longarrVersion[0])
            {
                bUpdate = true;
            }

            if (bUpdate)
            {
                string strMsg = this.Text + " の最新バージョンが公開されました。" + Environment.NewLine
                    + "最新バージョン " + strLatestTmp + " にアップデートすることをおすすめします。";
                string strTitle = this.Text + " - アップデートのお知らせ";

                // OK opens the download page in the default browser and closes this form; Cancel
                // keeps it open.
                if (DialogResult.OK == MessageBox.Show(this, strMsg, strTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                {
                    System.Diagnostics.Process.Start("https://downloads.example/main/Download/application.html#chottocommander");
                    this.Close();
                    return false;
                }
            }
            return false;

        }

        /// <summary>
        /// エラーダイアログ表示
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        internal void ShowErrDialog(string strErrMsg, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            try
            {
                // A worker-thread call is re-run on the UI thread. The dialog is shown with this
                // form as owner and title and with an OK button; exceptions are only written to
                // the console.
                if (this.InvokeRequired)
                {
                    this.Invoke(new ShowErrDialogDelegate(ShowErrDialog), new object[] { strErrMsg, caption, buttons, icon});
                }
                else
                {
                    MessageBox.Show(this, strErrMsg, this.Text, MessageBoxButtons.OK, icon);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Opens the LED editor only when connected and when the user LED count is below
        /// FILE_UPDATE_MAX_NUM. The form is dimmed with the overlay while the editor is open, and
        /// an LED reset is sent once it closes.
        /// </summary>
        private void label_createLED_Click(object sender, EventArgs e)
        {
            if (false == m_bConnect)
            {
                using(dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    SetDummyFocus();

                    dlg.Owner = this;
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    dlg.ShowDialog();
                }

                return ;
            }

            if (FILE_UPDATE_MAX_NUM <= m_nCountUserLed)
            {
                string  strMsg = string.Empty;

                MessageBox.Show(string.Format("覚えられる件数を超えています。削除してから、使用するＬＥＤを登録してください。"), strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return ;
            }

            Color back_color = new Color();
            StartGradation(ref back_color);

            // The editor gets this form as its constructor argument and owner. It is disposed and
            // the field cleared after the modal dialog returns, so m_frmLedEditor is non-null only
            // while the editor is open.
            m_frmLedEditor = new LEDEditor.frmLEDEditor(this);
            m_frmLedEditor.Owner = this;
            m_frmLedEditor.StartPosition = FormStartPosition.CenterScreen;
            m_frmLedEditor.strAplname = strAplname;
            m_frmLedEditor.ShowDialog();
            m_frmLedEditor.Dispose();
            m_frmLedEditor = null;

            LEDReset();

            EndGradation(back_color);
        }

        private void pnlLed_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Uploads the temporary LED file under the fixed title "tmp" with the preview query mode.
        /// A stored "tmp" of type 0 stops the upload; one of type 2 is overwritten after a Yes.
        /// </summary>
        public bool LEDPreview(object sender, EventArgs e)
        {
            string strSelectFile = string.Empty;
            string  strTitle    = string.Empty;
            bool    bFileOK     = false;
            bool    bOverLap    = false;
            int     nDataId     = 0;
            stDataInfo dataInfo = new stDataInfo();
            bool    bRet        = false;

            openFileDialog1.Title  = "PALRO LEDファイル選択";
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Filter = "PALRO LEDファイル(*.led)|*.led";

            do
            {
                bOverLap = false;
                nDataId  = 0;
                dataInfo = new stDataInfo();

                strTitle = "tmp";

                // タイトル存在チェック
                foreach (var led in m_led_info_list)
                {
                    if (strTitle == led.Value.strTitle)
                    {
                        // 存在する
                        bOverLap = true;
                        nDataId = led.Key;
                        dataInfo = led.Value;
                    }
                }
                if (bOverLap)
                {
                    string strMsg = string.Empty;
                    if (0 == dataInfo.nDataType)
                    {
                        // システムデータ
                        strMsg = string.Format("「{0}」はシステムデータとして既に存在します。" + "\r\n" + "他の名前を入力してください。", strTitle);
                        MessageBox.Show(strMsg, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        bFileOK = false;
                        strTitle = string.Empty;
                        break;
                    }
                    else if (2 == dataInfo.nDataType)
                    {
                        // ユーザデータ
                        strMsg = string.Format("「{0}」は既に存在します。" + "\r\n" + "上書きしますか？", strTitle);
                        if (DialogResult.Yes == MessageBox.Show(strMsg, strAplname, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                        {
                            // 上書きするのでファイルは正常
                            bFileOK = true;
                        }
                        else
                        {
                            // 上書きしないので中止
                            bFileOK = false;
                            break;
                        }
                    }
                }
                else
                {
                    // 存在しないので登録
                    bFileOK = true;
                    break;
                }

            } while (false == bFileOK);

            if (bFileOK)
            {
                // 選択したファイルは、追加、上書き登録ができる

                Cursor = Cursors.WaitCursor;

                string strMsg = string.Empty;
                try
                {
                    // The LED grid and upload button stay disabled until the response wait ends.
                    grdLed.Enabled = false;
                    btnLedUpload.Enabled = false;

                    // LED名記憶
                    m_strLedTitle = strTitle;

                    // 送信データ作成
                    string strUploadPath = Path.GetTempPath() + @"\tmp.led"; // LEDデータファイルの絶対パス

                    // 送受信クリア
                    ClearHttpRescode();
                    m_strPostdata = string.Empty;

                    // 要求確認問い合わせに要求を設定
                    m_clsActiveManager.SetQuery(true, "ReqMode_LedPreview", "");

                    // The temp file is read whole and encoded as in UpdateSound. The body carries
                    // nDataId, which is 0 unless an existing "tmp" entry is being overwritten.
                    FileStream fs = new FileStream(strUploadPath, FileMode.Open, FileAccess.Read);
                    // ソースファイルを読み取って、バイト型配列にします。
                    byte[] binByte = new byte[fs.Length];
                    fs.Read(binByte, 0, (int)fs.Length);
                    fs.Close();

                    m_strPostdata  = SCE_SAVE_PARAM_ID;
                    m_strPostdata += nDataId;
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_TITLE;
                    m_strPostdata += Uri.EscapeDataString(strTitle);
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_FILE;
                    m_strPostdata += Convert.ToBase64String(binByte);

                    // 送信
                    if (m_bConnect)
                    {
                        bRet = StartCommunicat();
                        while (WaitHttpResponseThread())
                        {
                            Application.DoEvents(); // メッセージ送出(これをしないとWait中にフリーズ状態になります)
                        }

                        // ヘルスチェックタイマー停止
                        m_clsHttpClient.SetStopHealthCheck(true);
                    }

                    grdLed.Enabled = true;
                    btnLedUpload.Enabled = true;
                }
                catch (Exception ex)
                {
                    // 何か問題が発生したよ
                }
                Cursor = Cursors.Default;
            }

            bIsCmdExec = false;
            return bRet;
        }

        /// <summary>
        /// Sends a reset request with an empty body and returns StartCommunicat's result, or false
        /// when not connected. The LED grid and upload button are disabled while it runs.
        /// </summary>
        public bool LEDReset()
        {
            bool bRet = false;

            try
            {
                grdLed.Enabled = false;
                btnLedUpload.Enabled = false;

                // 送受信クリア
                ClearHttpRescode();
                m_strPostdata = string.Empty;

                // 要求確認問い合わせに要求を設定
                m_clsActiveManager.SetQuery(true, "ReqMode_LedReset", "");

                // 送信
                if (m_bConnect)
                {
                    bRet = StartCommunicat();
                    while (WaitHttpResponseThread())
                    {
                        Application.DoEvents(); // メッセージ送出(これをしないとWait中にフリーズ状態になります)
                    }

                    // ヘルスチェックタイマー停止
                    m_clsHttpClient.SetStopHealthCheck(true);
                }

                grdLed.Enabled = true;
                btnLedUpload.Enabled = true;
            }
            catch (Exception ex)
            {
                // 何か問題が発生したよ
            }

            Cursor = Cursors.Default;

            return bRet;
        }

        /// <summary>
        /// Same editor sequence as label_createLED_Click, but without the connection and count
        /// checks.
        /// </summary>
        private void lblNewLed_Click(object sender, EventArgs e)
        {
            Color back_color = new Color();
            StartGradation(ref back_color);

            m_frmLedEditor = new LEDEditor.frmLEDEditor(this);
            m_frmLedEditor.Owner = this;
            m_frmLedEditor.StartPosition = FormStartPosition.CenterScreen;
            m_frmLedEditor.strAplname = strAplname;
            m_frmLedEditor.ShowDialog();
            m_frmLedEditor.Dispose();
            m_frmLedEditor = null;

            LEDReset();

            EndGradation(back_color);
        }

        /// <summary>
        /// UpdateLed decides whether the list is reloaded. On true, the local LED list is emptied,
        /// reloaded and redrawn; the command flag is cleared either way.
        /// </summary>
        private void lblOpenLed_Click(object sender, EventArgs e)
        {
            if (UpdateLed())
            {
                Cursor = Cursors.WaitCursor;
                EnabledControls(false);

                // 一旦リストを初期化
                m_led_info_list.Clear();

                // LED情報を読み込む
                LoadList(REQ_MODE_LED_LIST);

                // 表示更新
                DrawLedList();

                EnabledControls(true);
                Cursor = Cursors.Default;
            }

            // コマンド実行フラグを戻す
            bIsCmdExec = false;
        }

        /// <summary>
        /// Can be called from a worker thread: such a call runs the reload on the UI thread through
        /// Invoke and returns after it finishes.
        /// </summary>
        public void ModifyLedList()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ModifyLedListDelegate(ModifyLedList));
                return;
            }
            else
            {
                Cursor = Cursors.WaitCursor;
                EnabledControls(false);

                // 一旦リストを初期化
                m_led_info_list.Clear();

                // LED情報を読み込む
                LoadList(REQ_MODE_LED_LIST);

                EnabledControls(true);

                // LED一覧を表示する
                DrawLedList();

                Cursor = Cursors.Default;
            }

            // コマンド実行フラグを戻す
            bIsCmdExec = false;
        }

        /// <summary>
        /// Starts motion creation with 0 and an empty string, only when connected and when the user
        /// motion count is below FILE_UPDATE_MAX_NUM.
        /// </summary>
        private void lblCreateMotion_Click(object sender, EventArgs e)
        {
            if (false == m_bConnect)
            {
                using(dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    SetDummyFocus();

                    dlg.Owner = this;
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    dlg.ShowDialog();
                }

                return ;
            }

            if (FILE_UPDATE_MAX_NUM <= m_nCountUserMotion)
            {
                string  strMsg = string.Empty;

                MessageBox.Show(string.Format("ふやせる件数を超えています。削除してから、モーションを覚えてください。"), strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return ;
            }

            CreateMotion(0, string.Empty);
        }

        /// <summary>
        /// Shows two progress messages on the message box dialog with pauses, blocking the calling
        /// thread for about 4 seconds in total.
        /// </summary>
        private void ThreadTorqueOffStartProgress()
        {
            m_dlgPalroMsgBox.SetMessage_1("", dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_AFTER_CHAR);
            System.Threading.Thread.Sleep(1000);
            m_dlgPalroMsgBox.SetMessage_1("首と腕の力を抜きますね...", dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_NEXT_LINE);
            System.Threading.Thread.Sleep(3000);
        }

        /// <summary>
        /// Shows the ready message and blocks the calling thread for 2 seconds.
        /// </summary>
        private void ThreadTorqueOffEndProgress()
        {
            m_dlgPalroMsgBox.SetMessage_2("準備OKです。", dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_NONE);
            System.Threading.Thread.Sleep(2000);
        }
    }
}
