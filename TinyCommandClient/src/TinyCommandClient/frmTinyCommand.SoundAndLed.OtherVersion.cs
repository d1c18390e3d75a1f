/*
 * Uploads and deletes sound files, previews and resets LED patterns, opens the LED editor, starts
 * motion creation, and checks over a raw socket whether a newer application version is published.
 * Most device requests share one sequence: ClearHttpRescode, reset m_strPostdata, call
 * m_clsActiveManager.SetQuery with a mode name, fill m_strPostdata where a body is needed, then,
 * only while m_bConnect is true, call StartCommunicat, pump Application.DoEvents while
 * WaitHttpResponseThread returns true, and finish with SetStopHealthCheck(true). State is shared
 * through fields: bIsCmdExec marks a running command, m_sound_info_list and m_led_info_list hold
 * id-keyed entries whose titles are checked for clashes, and m_nSelSoundId carries the id from
 * DeleteSound to DrawSoundDeleteResult. Methods that may be reached from another thread re-enter
 * themselves on the UI thread through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace TinyCommandClient
{
    public partial class frmTinyCommand : Form
    {
        #region モーションアップロード		

        #region 音声アップロード
        /// <summary>
        /// 音声アップロード処理
        /// </summary>
        /// <returns></returns>
        public bool UpdateSound()
        {
            // Re-entry guard: while another command holds bIsCmdExec this returns false at once,
            // without showing the file dialog. The three returns below each clear the flag again.
            if ( bIsCmdExec )
            {
                return false;
            }

            bIsCmdExec = true;

            // Kept outside the loop so each reopened dialog starts at the file chosen last time.
            string strPathAndFileName = string.Empty;
            string strtmpMediaTitle = string.Empty;

            bool bUploadExec = false;
            bool bMediaTitleEdit = false;

            // Stays 0 for a title not yet in m_sound_info_list. When the title matches an entry,
            // that entry's key is sent later as the id parameter of the save request.
            int nSoundId = 0;
            stDataInfo stSoundInfo = new stDataInfo();

            bool bRet = false;

            //OpenFileDialogの設定
            this.openFileDialog1.Title = "MP3 ファイル選択";
            openFileDialog1.CheckFileExists = true;
            this.openFileDialog1.Filter = "MP3 ファイル(*.mp3)|*.mp3";

            // Repeats the file dialog until a title is accepted or the dialog is cancelled. A
            // title of a system entry (nDataType 0) shows a message and loops, a title of a user
            // entry (nDataType 2) asks before overwriting and loops on No, and a new title ends
            // the loop at once.
            do
            {
                bMediaTitleEdit = false;
                nSoundId = 0;
                stSoundInfo = new stDataInfo();

                //前回選択したファイルを設定
                this.openFileDialog1.FileName = strPathAndFileName;
  
                if (DialogResult.OK == this.openFileDialog1.ShowDialog() )
                {
                    strPathAndFileName = openFileDialog1.FileName;
                    // The title is the file name without folder and extension, so choosing
                    // "Music\song.mp3" gives "song".
                    strtmpMediaTitle = Path.GetFileNameWithoutExtension( strPathAndFileName );
    
                    // Titles are compared with ==, which is ordinal and case-sensitive. There is
                    // no break, so if several entries share a title, the last one enumerated
                    // supplies the id and type.
                    foreach ( KeyValuePair<int, stDataInfo> led_pair in m_sound_info_list )
                    {
                        if (strtmpMediaTitle == led_pair.Value.strTitle)
                        {
                            bMediaTitleEdit = true;
                            nSoundId = led_pair.Key;
                            stSoundInfo = led_pair.Value;                            
                        }
                    }


                    if (bMediaTitleEdit)
                    {
                        //既存のファイル名だったら確認
                        string strErrMsg = string.Empty;


                        // Entries with nDataType 0 are treated as system data and cannot be
                        // replaced from here.
                        if (0 == stSoundInfo.nDataType)
                        {
                            strErrMsg = string.Format("「{0}」はシステムデータとして既に存在します。\r\n他の名前を入力してください。", strtmpMediaTitle);
                            MessageBox.Show(strErrMsg, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            bUploadExec = false;
                            strtmpMediaTitle = string.Empty;
                        }
                        else if (2 == stSoundInfo.nDataType)
                        {
                            strErrMsg = string.Format("「{0}」は既に存在します。\r\n上書きしますか？", strtmpMediaTitle);
                            if (DialogResult.Yes == MessageBox.Show(strErrMsg, strAplname, MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                            {
                                bUploadExec = true;
                            }
                            else
                            {
                                bUploadExec = false;
                            }
                        }
                    }
                    else
                    {
                        bUploadExec = true;
                    }
                }

                //ファイル選択がキャンセルされた場合はループ終了
                else
                {
                    // Cancelling leaves bUploadExec false, so both request phases below are
                    // skipped and the method returns false.
                    bUploadExec = false;
                    break;
                }

            } while (!bUploadExec);

            if (bUploadExec)
            {
                // The connection is checked before any request is built, so the capacity query is
                // never prepared while disconnected.
                if (!this.m_bConnect)
                {
                    // 非接続証メッセージを表示
                    using (dlgMsgBox2 frmdlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                    {
                        SetDummyFocus();
                        frmdlg.Owner = this;
                        frmdlg.StartPosition = FormStartPosition.CenterScreen;
                        frmdlg.ShowDialog();
                    }

                    // This early return, and the one after the second connection check, clear
                    // bIsCmdExec, so a later call can run again.
                    bIsCmdExec = false;
                    return false;
                }

                this.Cursor = Cursors.WaitCursor;

                try
                {
                    //---残り容量チェック
                    ClearHttpRescode();

                    m_strPostdata = string.Empty;
                    // Phase one asks the device whether there is room for another sound file; this
                    // query sends an empty body.
                    m_clsActiveManager.SetQuery( true, "ReqMode_ChkUpload", EXEC_CMD_SOUND);

                    if (m_bConnect)
                    {
                        bRet = StartCommunicat();

                        // Pumping messages keeps the form responsive while the response is
                        // awaited. UI events can run inside this loop, and a nested UpdateSound
                        // call made then returns false because bIsCmdExec is still set.
                        while (WaitHttpResponseThread())
                        {
                            Application.DoEvents();
                        }
                        // Any result code other than "200" cancels the upload. This includes the
                        // empty string that ClearHttpRescode left behind if no code was stored.
                        if ("200" != m_strHttpRescodeError)
                        {
                            bUploadExec = false;
                        }

                        m_clsHttpClient.SetStopHealthCheck( true );

                        if (!bUploadExec)
                        {
                            bRet = false;
                            string strErrMsg = string.Empty;
                            MessageBox.Show(string.Format("登録できるディスク容量を超えています。削除してから、使用する音楽を登録してください。"), strAplname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception during the capacity check also cancels phase two.
                    bUploadExec = false;
                }
                this.Cursor = Cursors.Default;
            }

            // Phase two runs only when the capacity check left bUploadExec true.
            if (bUploadExec)
            {
                // The connection is checked again because it may have changed during the wait
                // above.
                if (!this.m_bConnect)
                {
                    // 非接続証メッセージを表示
                    using (dlgMsgBox2 frmdlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                    {
                        SetDummyFocus();
                        frmdlg.Owner = this;
                        frmdlg.StartPosition = FormStartPosition.CenterScreen;
                        frmdlg.ShowDialog();
                    }

                    bIsCmdExec = false;
                    return false;
                }

                this.Cursor = Cursors.WaitCursor;

                string strErrMsg = string.Empty;

                try
                {
                    EnabledControls(false);

                    this.m_strSoundTitle = strtmpMediaTitle;

                    // The dialog still holds the accepted path, because the loop ended right after
                    // that file was chosen.
                    string strPathAndSoundFile = openFileDialog1.FileName;


                    //---音声書込み
                    ClearHttpRescode();

                    m_strPostdata = string.Empty;

                    m_clsActiveManager.SetQuery( true, "ReqMode_SndSave", "" );

                    // The whole file is read into memory in one Read call. Its length is cast to
                    // int for the buffer.
                    FileStream beffileStream = new FileStream( strPathAndSoundFile, FileMode.Open, FileAccess.Read);

                    byte[] arrbyteRawData = new byte[beffileStream.Length];

                    beffileStream.Read(arrbyteRawData, 0, (int)beffileStream.Length);

                    beffileStream.Close();

                    // The body has the form id=<n>&title=<t>&file=<data>, with the prefixes taken
                    // from the SCE_SAVE_PARAM constants. The title is percent-escaped, so "my
                    // song" becomes "my%20song". Base64 turns every 3 bytes into 4 characters, so
                    // a 3 MB file becomes about 4 MB of text.
                    m_strPostdata = SCE_SAVE_PARAM_ID + nSoundId.ToString();
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_TITLE + Uri.EscapeDataString(strtmpMediaTitle);
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_FILE + Convert.ToBase64String(arrbyteRawData);

                    // bRet is overwritten here, so the method's result reflects the save request,
                    // not the capacity check.
                    if (m_bConnect)
                    {
                        bRet = StartCommunicat();

                        while (WaitHttpResponseThread())
                        {
                            Application.DoEvents();
                        }
                        m_clsHttpClient.SetStopHealthCheck( true );
                    }
                }
                catch (Exception ex)
                {
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }

            // On a cancelled dialog or a failed capacity check, bRet is still false when it is
            // returned.
            bIsCmdExec = false;

            return bRet;
        }
        #endregion
        
        #endregion


        /// <summary>
        /// Only clicks in the colSoundDelete column act. The row is cast to CDataGridViewRow, so
        /// the grid has to be filled with that row type.
        /// </summary>
        private void grdSound_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            if ("colSoundDelete" == dgv.Columns[e.ColumnIndex].Name)
            {
                CDataGridViewRow dgvr = (CDataGridViewRow)dgv.Rows[e.RowIndex];


                // Rows with DataType 0, the value UpdateSound treats as system data, have no
                // delete action.
                if (0 != dgvr.DataType)
                {
                    // The connection is checked once before the confirmation and again after it,
                    // because the user may leave the question open for a while.
                    if (!this.m_bConnect)
                    {
                        // 非接続証メッセージを表示
                        using (dlgMsgBox2 frmdlg = new dlgMsgBox2(strAplname, "PALROと接続していません。" ))
                        {
                            frmdlg.Owner = this;
                            frmdlg.StartPosition = FormStartPosition.CenterScreen;
                            frmdlg.ShowDialog();
                        }

                        return;
                    }


                    string strErrMsg = string.Empty;

                    strErrMsg = string.Format("「{0}」を削除しますか？", dgvr.DataTitle);

                    if (DialogResult.Yes == MessageBox.Show(strErrMsg, "音楽ファイルの削除", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                    {

                        if (!this.m_bConnect)
                        {
                            // 非接続証メッセージを表示
                            using (dlgMsgBox2 frmdlg = new dlgMsgBox2(strAplname, "PALROと接続していません。" ))
                            {
                                frmdlg.Owner = this;
                                frmdlg.StartPosition = FormStartPosition.CenterScreen;
                                frmdlg.ShowDialog();
                            }

                            return ;
                        }

            
                        // The row index and file are stored in fields before the request starts.
                        this.m_selected_index_sound = dgvr.Index;
                        this.m_selected_file_sound = dgvr.DataFile;

                        this.Cursor = Cursors.WaitCursor;

                        // The return value is not used here. The cached list and the grid are
                        // updated when DrawSoundDeleteResult runs.
                        DeleteSound( dgvr.DataId );                       

                        this.Cursor = Cursors.Default;
                    }                    
                }
            }
        }

        /// <summary>
        /// Deletes one sound entry on the device. It returns StartCommunicat's result, or false
        /// when the id is not positive, the form is disconnected, or an exception is caught.
        /// </summary>
        public bool DeleteSound( int nSoundId)
        {
            bool bRet = false;
            try
            {
                // When called from another thread, the call is marshalled to the UI thread; in
                // that case this call returns what the delete did there.
                if (this.InvokeRequired)
                {
                    bRet = (bool)this.Invoke(new DeleteSoundCallback(DeleteSound), new object[] { nSoundId });
                }
                else
                {
                    // Ids of 0 or below send nothing and return false. New titles in UpdateSound
                    // carry id 0, for example.
                    if (0 < nSoundId)
                    {
                        // Remembered so that DrawSoundDeleteResult removes the same entry from
                        // m_sound_info_list.
                        m_nSelSoundId = nSoundId;

                        // m_exec_cmd marks a delete in progress. It is cleared inside the
                        // connected branch and again after it, so it is empty when this returns
                        // either way.
                        this.m_exec_cmd = REQ_MODE_SOUND_DELETE;

                        ClearHttpRescode();

                        this.m_strPostdata = string.Empty;

                        m_clsActiveManager.SetQuery( true, "ReqMode_SndDelete", "" );

                        // The delete body carries only the id, for example "<prefix>12" for id 12.
                        this.m_strPostdata = SCE_SAVE_PARAM_ID + nSoundId.ToString();


                        if (this.m_bConnect)
                        {
                            bRet = StartCommunicat();

                            while (WaitHttpResponseThread())
                            {
                                Application.DoEvents();
                            }

                            this.m_exec_cmd = string.Empty;
                            m_clsHttpClient.SetStopHealthCheck( true );
                        }

                        this.m_exec_cmd = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return bRet;
        }

        /// <summary>
        /// Called with a result code that this method does not read. On the UI thread it clears
        /// m_exec_cmd, drops the cached entry for m_nSelSoundId, resets that id to 0 and redraws
        /// the sound list.
        /// </summary>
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
                    this.m_exec_cmd = string.Empty;
                    this.m_sound_info_list.Remove( this.m_nSelSoundId );
                    m_nSelSoundId = 0;
                    this.DrawSoundList();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// When the selected program line's command is EXEC_CMD_NAME_SOUND, the selected sound
        /// row's DataFile becomes that line's parameter. Lines with any other command are left
        /// unchanged.
        /// </summary>
        private void grdSound_SelectionChanged(object sender, EventArgs e)
        {
            if (null != grdSound)
            {
                if (0 < grdSound.SelectedRows.Count && 0 < this.dgvPrgList.SelectedRows.Count)
                {
                    int index = 0;

                
                    // The program list's row index is used as the key into m_line_info_list.
                    index = this.dgvPrgList.SelectedRows[0].Index;
                
                    if (this.m_line_info_list.ContainsKey(index))
                    {
                        string Cmd = this.m_line_info_list[index].strCmd;
                    
                        if (EXEC_CMD_NAME_SOUND == Cmd)
                        {
                            CDataGridViewRow dgvr = (CDataGridViewRow)grdSound.SelectedRows[0];

                            // The entry is read out, its strParam is changed, and the entry is
                            // written back under the same key so the dictionary holds the new
                            // parameter.
                            stLineInfo line_info = this.m_line_info_list[index];
                        
                            line_info.strParam = dgvr.DataFile;

                            this.m_line_info_list[index] = line_info;

                            this.DispParam(line_info.strParam);

                            if (0 < this.dgvPrgList.SelectedRows.Count)
                            {
                                // Resets the selected row's text colours to black, then restores
                                // cell 1's selection colour from cmdCellStyle.
                                this.dgvPrgList.SelectedRows[0].DefaultCellStyle.ForeColor = Color.Black;
                                this.dgvPrgList.SelectedRows[0].DefaultCellStyle.SelectionForeColor = Color.Black;
                                SetDefaultCellStyle();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// HTTP結果コード初期化
        /// </summary>
        private void ClearHttpRescode()
        {
            m_strHttpRescodeError = string.Empty;

            m_strHttpRescodeWarning = string.Empty;
        }

        /// <summary>
        /// セルスタイル比較用の値をデフォルトに戻す
        /// </summary>
        private void SetDefaultCellStyle()
        {
            // Assumes at least one selected row in dgvPrgList; the caller in this file checks that
            // before calling.
            this.dgvPrgList.SelectedRows[0].Cells[1].Style.SelectionForeColor = cmdCellStyle.SelectionForeColor;
        }

        /// <summary>
        /// コマンド設定
        /// </summary>
        private bool IsSetCommand()
        {
            // Uses the selected row when there is one and falls back to the current cell's row
            // otherwise.
            int nIndex = 0;

            if (dgvPrgList.SelectedRows.Count > 0)
            {
                nIndex = this.dgvPrgList.SelectedRows[0].Index;
            }
            else
            {
                nIndex = this.dgvPrgList.CurrentCell.RowIndex;
            }

            //選択行にデータを格納
            if (this.m_line_info_list.ContainsKey(nIndex))
            {
                string strExecNo = string.Empty;

                stLineInfo line_info = this.m_line_info_list[nIndex];

                // Execution numbers are compared as strings here, where "0" means the line has no
                // number yet.
                strExecNo = line_info.nExecNo.ToString();

                //空欄の場合
                if ("0" == strExecNo)
                {
                    // For a blank line, the loop tracks the last positive number seen on a key
                    // below the row and the last seen on a key above it. It returns false as soon
                    // as the two are consecutive. For example, numbers 3 before and 4 after give 3
                    // == 4 - 1, so the result is false. The test runs on every pass, and the
                    // starting values are both 0, so a first "after" number of 1 with nothing
                    // before also gives false.
                    int nBefExecNo = 0;
                    int nAfExecNo = 0;

                    foreach (KeyValuePair<int, stLineInfo> pair in this.m_line_info_list)
                    {
                        if (pair.Key < nIndex && 0 < pair.Value.nExecNo)
                        {
                            nBefExecNo = pair.Value.nExecNo;
                        }
                        else if (nIndex < pair.Key && 0 < pair.Value.nExecNo)
                        {
                            nAfExecNo = pair.Value.nExecNo;
                        }

                        if (nBefExecNo == (nAfExecNo - 1))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // For a numbered line, it returns false if any line holds the number just
                    // below it. Line number 5 fails when some line has 4, and number 1 fails when
                    // any line is still blank, because blank lines hold 0.
                    int nCheckNo = int.Parse(strExecNo) - 1;

                    foreach (KeyValuePair<int, stLineInfo> pair in this.m_line_info_list)
                    {
                        if (nCheckNo == pair.Value.nExecNo)
                        {
                            return false;
                        }
                    }
                }
            }

            // Also true when the chosen row has no entry in m_line_info_list.
            return true;
        }

        //リミット処理
        private bool IsLimitCommand()
        {
            // Returns false as soon as any line's number reaches 10000, so numbers up to 9999
            // pass.
            foreach (KeyValuePair<int, stLineInfo> pair in this.m_line_info_list)
            {
                if (10000 <= pair.Value.nExecNo)
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Converts the screen cursor position into the control's client coordinates and tests it
        /// against the client rectangle, so a control covered by another window can still report
        /// true.
        /// </summary>
        public static bool ContainsMouseCursor( System.Windows.Forms.Control control )
        {
            return control.ClientRectangle.Contains( control.PointToClient( System.Windows.Forms.Cursor.Position ) );
        }

        // 該当キーがあれば、削除する
        private void txtSceTitle_TextChanged(object sender, EventArgs e)
        {
            // Removes line breaks and the characters in m_arstrInvalidKey from the scene title as
            // it is typed.
            ReplaceInvalidString(sender, e, false);
        }

        /// <summary>
        /// Returns true only when the text was changed. A sender that is not a TextBoxBase is left
        /// alone and gives false.
        /// </summary>
        private bool ReplaceInvalidString(object sender, EventArgs e, bool bIgnoreLF)
        {
            bool bRet = false;
            sender.GetType();
            TextBoxBase CsenderCtrl = null;
            if (sender is TextBoxBase)
            {
                CsenderCtrl = (TextBoxBase)sender;
            }
            else
            {
                return false;
            }

            string strTxtVal = CsenderCtrl.Text;

            if (string.Empty != strTxtVal)
            {
                // 改行を削除する
                if (false == bIgnoreLF)
                {
                    // The first replace removes every CR and LF once a CRLF pair is present. The
                    // next two checks catch a lone CR or LF in text that has no pair, so
                    // "a\r\nb\rc" becomes "abc".
                    if (strTxtVal.Contains("\r\n"))
                    {
                        strTxtVal = strTxtVal.Replace("\r", "").Replace("\n", "");
                        bRet = true;
                    }

                    if (strTxtVal.Contains("\r"))
                    {
                        strTxtVal = strTxtVal.Replace("\r", "");
                        bRet = true;
                    }

                    if (strTxtVal.Contains("\n"))
                    {
                        strTxtVal = strTxtVal.Replace("\n", "");
                        bRet = true;
                    }
                }

                // Each listed character is removed wherever it occurs in the text.
                foreach (char c in this.m_arstrInvalidKey)
                {
                    if ( strTxtVal.Contains(c) )
                    {
                        strTxtVal = strTxtVal.Replace( c.ToString(), string.Empty );
                        bRet = true;
                    }
                }

                if ( bRet )
                {
                    // Setting Text raises TextChanged again. The nested pass finds nothing left to
                    // remove and returns false, which stops the repetition. The caret is then
                    // placed at the end of the cleaned text.
                    CsenderCtrl.Text = strTxtVal;
                    CsenderCtrl.SelectionStart = strTxtVal.Length;
                }
            }

            return bRet;
        }	

        /// <summary>
        /// Returns true at the first difference between the edited values and the originals in
        /// m_org_action_info, including the title text box against m_strSelSceTitle. The user id is
        /// compared only for the "HUMAN" condition, and hour and minute only for "TIME". For
        /// example, both set to "TIME" with hour "07" against "08" gives true. A change of the
        /// condition itself is caught earlier.
        /// </summary>
        private bool CheckChangeValue()
        {
            if ( this.m_strSelSceTitle != this.txtSceTitle.Text )
            {
                return true;
            }

            if ( this.m_org_action_info.strCondition != this.m_action_info.strCondition )
            {
                return true;
            }

            if ( "HUMAN" == this.m_action_info.strCondition )
            {
                if ( this.m_org_action_info.nUserId != this.m_action_info.nUserId )
                {
                    return true;
                }
            }
            else if ( "TIME" == this.m_action_info.strCondition )
            {
                if ( this.m_org_action_info.strHour != this.m_action_info.strHour )
                {
                    return true;
                }

                if ( this.m_org_action_info.strMinute != this.m_action_info.strMinute )
                {
                    return true;
                }
            }

            if ( this.m_org_action_info.nToDoInterval != this.m_action_info.nToDoInterval )
            {
                return true;
            }

            if ( this.m_org_action_info.nRepeatInterval != this.m_action_info.nRepeatInterval )
            {
                return true;
            }

            if ( this.m_org_action_info.nDOW != this.m_action_info.nDOW )
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// The ranges are the Unicode Katakana block (U+30A0 to U+30FF), Katakana Phonetic
        /// Extensions (U+31F0 to U+31FF), and the voiced and semi-voiced sound marks (U+3099 to
        /// U+309C). 'ア' (U+30A2) is true; halfwidth 'ｱ' (U+FF71) is false.
        /// </summary>
        private static bool IsFullwidthKatakana(char c)
        {
            return ('\u30A0' <= c && c <= '\u30FF')
                || ('\u31F0' <= c && c <= '\u31FF')
                || ('\u3099' <= c && c <= '\u309C');
        }

        /// <summary>
        /// Saves the overlay's current colour into the caller's variable, raises and shows the
        /// overlay, then pumps messages so it paints before a modal dialog blocks the form. It has
        /// to be paired with EndGradation, passing the same variable back.
        /// </summary>
        private void StartGradation( ref System.Drawing.Color back_color )
        {
            back_color = this.picGradation.BackColor;
            this.picGradation.BringToFront();
            this.picGradation.Visible = true;

            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Makes the overlay transparent and lets that paint before hiding it. Then it restores the
        /// saved colour and sends the overlay to the back, so the next StartGradation finds it as
        /// it was before.
        /// </summary>
        private void EndGradation( System.Drawing.Color back_color )
        {
            this.picGradation.BackColor = System.Drawing.Color.Transparent;

            System.Windows.Forms.Application.DoEvents();

            this.picGradation.Visible = false;

            this.picGradation.BackColor = back_color;

            this.picGradation.SendToBack();
        }

        //ダミーフォーカス
        private void SetDummyFocus()
        {
            // Moves focus to picConState. Several handlers call this before opening a modal
            // message box.
            this.picConState.Focus();
        }


        /// <summary>
        /// neckpos 0 selects the narrower ranges: up/down -45 to 15 and right/left -60 to 60. Any
        /// other value selects -60 to 60 and -120 to 120. The current selections are read first and
        /// clamped into the new range. For example, an up/down of 30 becomes "15" for neckpos 0,
        /// while an in-range value keeps its original text.
        /// </summary>
        private void InitMoveNeck(int neckpos)
        {
            string str = string.Empty;
            string strNeckBefUpDonw = string.Empty;
            string strNeckBefRightLeft = string.Empty;

            int nBefUpDown = 0;
            int nBefRightLeft = 0;


            // A combo box with no selection (SelectedIndex -1) leaves its string empty, so no
            // selection is restored for it below.
            if (0 <= this.cmbUpDown.SelectedIndex)
            {
                strNeckBefUpDonw = this.cmbUpDown.Text;
                nBefUpDown = int.Parse(strNeckBefUpDonw);
            }

            if (0 <= this.cmbRightLeft.SelectedIndex)
            {
                strNeckBefRightLeft = this.cmbRightLeft.Text;
                nBefRightLeft = int.Parse(strNeckBefRightLeft);
            }


            if (neckpos == 0)
            {
                if (-45 > nBefUpDown)
                {
                    strNeckBefUpDonw = "-45";
                }
                else if (15 < nBefUpDown)
                {
                    strNeckBefUpDonw = "15";
                }

                if (-60 > nBefRightLeft)
                {
                    strNeckBefRightLeft = "-60";
                }
                else if (60 < nBefRightLeft)
                {
                    strNeckBefRightLeft = "60";
                }


                // Items.Clear drops the current selection, which is why the previous values had to
                // be read before this point.
                this.cmbUpDown.Items.Clear();
                this.cmbUpDown.Items.AddRange(m_combobox_list.GetNeckUpDownInfo());

                this.cmbRightLeft.Items.Clear();
                this.cmbRightLeft.Items.AddRange(m_combobox_list.GetNeckRightLeftInfo());


                str = string.Format(NECK_MSG_FMT_UPDOWN, -45, 15);
                this.lblUpDown.Text = str;
                str = string.Format(NECK_MSG_FMT_RIGHTLEFT, -60, 60);
                this.lblRightLeft.Text = str;

            }
            else
            {

                if (-60 > nBefUpDown)
                {
                    strNeckBefUpDonw = "-60";
                }
                else if (60 < nBefUpDown)
                {
                    strNeckBefUpDonw = "60";
                }

                if (-120 > nBefRightLeft)
                {
                    strNeckBefRightLeft = "-120";
                }
                else if (120 < nBefRightLeft)
                {
                    strNeckBefRightLeft = "120";
                }


                this.cmbUpDown.Items.Clear();
                this.cmbUpDown.Items.AddRange(m_combobox_list.GetNeckUpDownInfo_2());

                this.cmbRightLeft.Items.Clear();
                this.cmbRightLeft.Items.AddRange(m_combobox_list.GetNeckRightLeftInfo_2());


                str = string.Format(NECK_MSG_FMT_UPDOWN, -60, 60);
                this.lblUpDown.Text = str;
                str = string.Format(NECK_MSG_FMT_RIGHTLEFT, -120, 120);
                this.lblRightLeft.Text = str;

            }

            // Reselects the clamped value in the new item list, using the lookup that matches the
            // chosen range set.
            if (string.Empty != strNeckBefUpDonw)
            {
                if (neckpos == 0)
                {
                    this.cmbUpDown.SelectedIndex = m_combobox_list.SelectIndexNeckUpDown(strNeckBefUpDonw);
                }
                else
                {
                    this.cmbUpDown.SelectedIndex = m_combobox_list.SelectIndexNeckUpDown_2(strNeckBefUpDonw);
                }
            }

            if (string.Empty != strNeckBefRightLeft)
            {
                if (neckpos == 0)
                {
                    this.cmbRightLeft.SelectedIndex = m_combobox_list.SelectIndexNeckRightLeft(strNeckBefRightLeft);
                }
                else
                {
                    this.cmbRightLeft.SelectedIndex = m_combobox_list.SelectIndexNeckRightLeft_2(strNeckBefRightLeft);
                }
            }
        }

        /// <summary>
        /// Sends a hand-built HTTP/1.1 GET over a TCP socket to port 80 of the first address DNS
        /// returns. It reads the reply until the server closes, takes the version from the line
        /// starting with the application name, and shows a notice when that version is newer than
        /// longarrVersion. Every failure before the version parse writes to the console and returns
        /// without a message box.
        /// </summary>
        private void callback_CheckVersion()
        {
            string APPLICATION_NAME = "ChottoCommander";
            string HOST_NAME = "www.gadget-portal.example";
            // The query string carries a fixed client version, the application name and a device
            // type.
            string GET_REQUEST = "/palro/palro_service/GadgetVersion.php?SapieVersion=4.0.0&gadget_name=" + APPLICATION_NAME;
            GET_REQUEST += "&device_type=2";

            String[] allLineArray;
            IPAddress remoteIpAddress;

            try
            {
                // DNSサーバーからホスト名に対応する IP アドレスを得ます。
                remoteIpAddress = Dns.GetHostAddresses(HOST_NAME)[0];
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine("fw start failure.");
                return;
            }


            // リクエストメッセージを生成します。
            string requestMessage =
                "GET " + GET_REQUEST + " HTTP/1.1\r\n" +
                "Host: " + HOST_NAME + "\r\n" +
                "Connection: Close\r\n" +
                "\r\n";
            // 文字列を UTF-8 のバイト配列に変換します。
            Encoding encoding = Encoding.GetEncoding("utf-8");
            // The request ends with an empty line, as HTTP requires, and is sent as UTF-8 bytes.
            byte[] requestMessageBytes = encoding.GetBytes(requestMessage);

            // HTTPサーバーのエンドポイントを作成します。
            IPEndPoint remoteEndpoint = new IPEndPoint(remoteIpAddress, 80);

            // WEBサーバーにアクセスするための Socket を生成します。
            Socket socket = new Socket(
                AddressFamily.InterNetwork,
                SocketType.Stream,
                ProtocolType.Tcp
                );
            //ここでタイムアップ時間を設定
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 3000);

            // The receive timeout set just above makes a stalled Receive throw a SocketException
            // after 3000 ms; the receive loop catches it, closes the socket and returns. A failed
            // connect is handled the same way.
            try
            {
                // サーバーに接続します。
                socket.Connect(remoteEndpoint);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine("chotto start failure.");
                socket.Close();
                return;
            }

            // HTTPリクエストを送信します。
            socket.Send(requestMessageBytes, requestMessageBytes.Length, SocketFlags.None);


            // HTTPレスポンスを受信して、コンソール出力します。
            // 受信バッファです。
            byte[] buffer = new byte[1024];
            // バッファから溢れた分を保存するメモリストリームです。
            MemoryStream responseStream = new MemoryStream();

            // サーバーが処理を終了するまで受信処理を繰り返します。
            while (true)
            {
                // サーバーからデータを受信し、受信したバイト数を取得します。
                int responseLength;
                // Receive returns 0 once the server closes the connection, which the "Connection:
                // Close" header asks for after one response. That 0 ends the loop.
                try
                {
                    responseLength = socket.Receive(buffer, buffer.Length, SocketFlags.None);
                }
                catch (SocketException ex)
                {
                    // 3秒のタイムアップ
                    Console.WriteLine(ex.Message);
                    socket.Close();
                    return;
                }
                // 受信したバイト数をチェックし、0ならループを抜けます。
                if (responseLength == 0)
                {
                    break;
                }

                // バッファからデータを書き出します。
                responseStream.Write(buffer, 0, responseLength);
            }

            // 受信したメッセージをテキスト文字列に変換します。
            string responseMessage = encoding.GetString(responseStream.GetBuffer(),
                0, (int)responseStream.Length);

            // メモリストリームを解放します。
            responseStream.Close();

            // コネクションを破棄します。
            socket.Shutdown(SocketShutdown.Both);
            // The whole response, headers included, was decoded as UTF-8 just above, using only
            // the stream's written length and not its full buffer.
            socket.Close();

            //============================================
            // 以下は命令処理部分
            Console.WriteLine(responseMessage);

            // 行毎に分ける
            String[] delimiterStr = { "\r\n" };
            // Splits the response into non-empty lines. Header lines stay in the list but only
            // match if they begin with the application name.
            allLineArray = responseMessage.ToString().Split(delimiterStr, StringSplitOptions.RemoveEmptyEntries);
    
            String fileCheckVer = "";
            int i;
            for (i = 0; i < allLineArray.Length; i++)
            {
                // IndexOf returning 0 means the line starts with the name. Removing the name plus
                // one separator character turns "<name>X1.2.3" into "1.2.3". If several lines
                // match, the last one wins.
                if (0 == allLineArray[i].IndexOf(APPLICATION_NAME))
                {
                    // アプリケーション名と区切り文字を外す
                    fileCheckVer = allLineArray[i].Remove(0, APPLICATION_NAME.Length + 1);
                }
            }

            // バージョン比較
            String[] fileCheckVerArray = fileCheckVer.ToString().Split('.');

            // Fewer than three dot-separated parts ends the check silently. When no line matched,
            // "".Split('.') gives one empty part, so that case ends here too.
            if (3 > fileCheckVerArray.Length)
            {
                return;
            }

            String strCheckVer = fileCheckVerArray[0] + "." + fileCheckVerArray[1] + "." + fileCheckVerArray[2];

            long[] longarrCheckVer = { 0, 0, 0 };
            longarrCheckVer[0] = long.Parse(fileCheckVerArray[0]);
            longarrCheckVer[1] = long.Parse(fileCheckVerArray[1]);
            longarrCheckVer[2] = long.Parse(fileCheckVerArray[2]);

            bool bUpdate = false;

            // This is a strict "newer than" test, field by field. Against a current version of
            // 1.2.3: 1.2.4 and 1.3.0 and 2.0.0 give true, while 1.2.3, 1.1.9 and 0.9.9 give false.
            if (longarrCheckVer[0] == longarrVersion[0])
            {
                if (longarrCheckVer[1] == longarrVersion[1])
                {
                    if (longarrCheckVer[2] != longarrVersion[2])
                    {
                        if (longarrCheckVer[2] >= longarrVersion[2])
                        {
                            bUpdate = true;
                        }
                    }
                }
                else if (longarrCheckVer[1] >= longarrVersion[1])
                {
                    bUpdate = true;
                }
            }
            else if (longarrCheckVer[0] >= longarrVersion[0])
            {
                bUpdate = true;
            }

            if (bUpdate)
            {
                // ShowErrDialog re-invokes itself on the UI thread when this runs on another
                // thread.
                ShowErrDialog("新しい PALRO ちょっと Commander があります。" + Environment.NewLine + "PALRO ガーデンを確認して、アップデートしてください。",
                            this.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// On the UI thread this shows an OK box owned by the form, titled with the form's Text and
        /// using the given icon. Exceptions are written to the console.
        /// </summary>
        internal void ShowErrDialog(string strErrMsg, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new ShowErrDialogDelegate(ShowErrDialog), new object[] { strErrMsg, caption, buttons, icon });
                }
                else
                {
                    MessageBox.Show(this, strErrMsg, this.Text, MessageBoxButtons.OK, icon);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #region LED
        /// <summary>
        /// Opens the LED editor only while connected and while m_nCountUserLed is below
        /// FILE_UPDATE_MAX_NUM. A count equal to the limit is already refused.
        /// </summary>
        private void label_createLED_Click(object sender, EventArgs e)
        {
            System.Drawing.Color back_color = System.Drawing.Color.White;

            if (!this.m_bConnect)
            {
                // 非接続証メッセージを表示
                using (dlgMsgBox2 frmdlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    SetDummyFocus();
                    frmdlg.Owner = this;
                    frmdlg.StartPosition = FormStartPosition.CenterScreen;
                    frmdlg.ShowDialog();
                }

                return;
            }

            if (FILE_UPDATE_MAX_NUM <= this.m_nCountUserLed)
            {
                string strErrMsg = string.Empty;

                strErrMsg = string.Format("覚えられる件数を超えています。削除してから、使用するＬＥＤを登録してください。");
                MessageBox.Show(strErrMsg, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            StartGradation( ref back_color );
            
            // A new editor is created on each click, given this form, shown modally, then disposed
            // and the field cleared, so m_frmLedEditor is only set while the editor is open.
            this.m_frmLedEditor = new LEDEditor.frmLEDEditor( this );
            this.m_frmLedEditor.Owner = this;
            this.m_frmLedEditor.StartPosition = FormStartPosition.CenterScreen;
            this.m_frmLedEditor.strAplname = strAplname;
            this.m_frmLedEditor.ShowDialog();
            this.m_frmLedEditor.Dispose();
            this.m_frmLedEditor = null;

            // The reset request runs while the overlay is still shown; the overlay is removed only
            // after it finishes.
            this.LEDReset();

            EndGradation( back_color );
        }
		private void pnlLed_Paint(object sender, PaintEventArgs e)
        {

        }


        /// <summary>
        /// LEDプレビュー
        /// </summary>
        /// <returns></returns>
        public bool LEDPreview(object sender, EventArgs e)
        {
            string strErrMsg = string.Empty;

            string strFileTtitle = string.Empty;
            string strPathAndLEDFile = string.Empty;

            bool bUploadExec = false;
            bool bEditFileTitle = false;

            int nLedId = 0;
            stDataInfo stLEDInfo = new stDataInfo();

            bool bRet = false;
			
            //OpenFileDialogの設定
            this.openFileDialog1.Title = "PALRO LEDファイル選択";
            openFileDialog1.CheckFileExists = true;
            this.openFileDialog1.Filter = "PALRO LEDファイル(*.led)|*.led";

            do
            {
                bEditFileTitle = false;
                nLedId = 0;
                stLEDInfo = new stDataInfo();

                strFileTtitle = "tmp";

                // A user entry already titled "tmp" supplies its key as the id, as in UpdateSound.
                foreach (KeyValuePair<int, stDataInfo> led_pair in m_led_info_list)
                {
                    if (strFileTtitle == led_pair.Value.strTitle)
                    {
                        bEditFileTitle = true;
                        nLedId = led_pair.Key;
                        stLEDInfo = led_pair.Value;
                    }
                }


                if (bEditFileTitle)
                {
                    //既存のファイル名だったら確認
                    if (0 == stLEDInfo.nDataType)
                    {
                        strErrMsg = string.Format("「{0}」はシステムデータとして既に存在します。\r\n他の名前を入力してください。", strFileTtitle);
                        MessageBox.Show(strErrMsg, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        bUploadExec = false;
                        strFileTtitle = string.Empty;
                    }
                    else if (2 == stLEDInfo.nDataType)
                    {
                        strErrMsg = string.Format("「{0}」は既に存在します。\r\n上書きしますか？", strFileTtitle);
                        if (DialogResult.Yes == MessageBox.Show(strErrMsg, strAplname, MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                        {
                            bUploadExec = true;
                        }
                        else
                        {
                            bUploadExec = false;
                        }
                    }

                    if (!bUploadExec)
                    {
                        break;
                    }
                }
                else
                {
                    bUploadExec = true;
                }

            } while (!bUploadExec);

            if (bUploadExec)
            {
                this.Cursor = Cursors.WaitCursor;

                #region ＬＥＤアップロード
                strErrMsg = string.Empty;

                try
                {
                    // The LED grid and upload button are disabled while the request runs and
                    // enabled again after it.
                    this.grdLed.Enabled = false;
                    this.btnLedUpload.Enabled = false;

                    this.m_strLedTitle = strFileTtitle;

                    // Path.GetTempPath gives the current user's temp folder. The file has to exist
                    // already; otherwise FileMode.Open throws, the catch below ends the attempt,
                    // and the method returns false.
                    strPathAndLEDFile = Path.GetTempPath() + "\\tmp.led";

                    //---LED登録
                    ClearHttpRescode();

                    this.m_strPostdata = string.Empty;

                    this.m_clsActiveManager.SetQuery( true, "ReqMode_LedPreview", "" );

                    FileStream beffileStream = new FileStream( strPathAndLEDFile, FileMode.Open, FileAccess.Read);

                    byte[] arrbyteRawData = new byte[beffileStream.Length];

                    beffileStream.Read(arrbyteRawData, 0, (int)beffileStream.Length);

                    beffileStream.Close();

                    // Same id, title and Base64 file body as the sound save, using the LED id.
                    this.m_strPostdata = SCE_SAVE_PARAM_ID + nLedId.ToString();
                    this.m_strPostdata += "&";
                    this.m_strPostdata += SCE_SAVE_PARAM_TITLE + Uri.EscapeDataString(strFileTtitle);
                    this.m_strPostdata += "&";
                    this.m_strPostdata += SCE_SAVE_PARAM_FILE + Convert.ToBase64String(arrbyteRawData);


                    if (this.m_bConnect)
                    {
                        bRet = StartCommunicat();

                        while (WaitHttpResponseThread())
                        {
                            Application.DoEvents();
                        }
                        m_clsHttpClient.SetStopHealthCheck( true );
                    }

                    this.grdLed.Enabled = true;
                    this.btnLedUpload.Enabled = true;
                    #endregion

                }
                catch (Exception ex)
                {
                }

                this.Cursor = Cursors.Default;
            }

            // Clears the shared command flag on exit, though this method never checks or sets it.
            bIsCmdExec = false;

            return bRet;
        }

        /// <summary>
        /// LEDのリセット
        /// </summary>
        /// <returns></returns>
        public bool LEDReset()
        {
            bool bRet = false;

            #region ＬＥＤリセット
            string strErrMsg = string.Empty;

            try
            {
                this.grdLed.Enabled = false;
                this.btnLedUpload.Enabled = false;

                ClearHttpRescode();
                this.m_strPostdata = string.Empty;

                m_clsActiveManager.SetQuery( true, "ReqMode_LedReset", "" );

                if (this.m_bConnect)
                {
                    bRet = StartCommunicat();

                    while (WaitHttpResponseThread())
                    {
                        Application.DoEvents();
                    }
                    m_clsHttpClient.SetStopHealthCheck( true );
                }


                this.grdLed.Enabled = true;
                this.btnLedUpload.Enabled = true;

            }
            catch (Exception ex)
            {
            }

            #endregion

            this.Cursor = Cursors.Default;

            return bRet;
        }
        #endregion

        #region ＬＥＤエディタ

        /// <summary>
        /// Same editor flow as label_createLED_Click, without the connection and count checks. The
        /// default colour is only a placeholder that StartGradation overwrites.
        /// </summary>
        private void lblNewLed_Click(object sender, EventArgs e)
        {
            System.Drawing.Color back_color = new System.Drawing.Color();

            StartGradation( ref back_color );


            this.m_frmLedEditor = new LEDEditor.frmLEDEditor( this );
            this.m_frmLedEditor.Owner = this;
            this.m_frmLedEditor.StartPosition = FormStartPosition.CenterScreen;
            this.m_frmLedEditor.strAplname = strAplname;
            this.m_frmLedEditor.ShowDialog();
            this.m_frmLedEditor.Dispose();
            this.m_frmLedEditor = null;

            this.LEDReset();

            EndGradation( back_color );
        }

        private void lblOpenLed_Click(object sender, EventArgs e)
        {
            // Reloads the LED list only when UpdateLed returns true. The cache is cleared before
            // LoadList, so entries removed on the device do not remain.
            if (UpdateLed())
            {
                this.Cursor = Cursors.WaitCursor;

                EnabledControls(false);
        
                this.m_led_info_list.Clear();
                LoadList(REQ_MODE_LED_LIST);
                DrawLedList();
        
                EnabledControls(true);

                this.Cursor = Cursors.Default;
            }

            // bIsCmdExec is cleared whether or not the upload succeeded.
            bIsCmdExec = false;
        }
        /// <summary>
        /// Same reload as lblOpenLed_Click, but callable from any thread. The Invoke branch returns
        /// straight away, so the body runs only on the UI thread. Controls are re-enabled before
        /// the list is redrawn.
        /// </summary>
        public void ModifyLedList()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ModifyLedListDelegate(ModifyLedList), new object[] { });
                return;
            }

            this.Cursor = Cursors.WaitCursor;
        
            EnabledControls(false);

            m_led_info_list.Clear();
            LoadList(REQ_MODE_LED_LIST);
            
            EnabledControls(true);
            
            DrawLedList();

            this.Cursor = Cursors.Default;
        
            bIsCmdExec = false;
        }

        #endregion

        #region motion
        private void lblCreateMotion_Click(object sender, EventArgs e)
        {
            if (!this.m_bConnect)
            {
                // 非接続証メッセージを表示
                using (dlgMsgBox2 frmdlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    SetDummyFocus();
                    frmdlg.Owner = this;
                    frmdlg.StartPosition = FormStartPosition.CenterScreen;
                    frmdlg.ShowDialog();
                }

                return;
            }

            // As with LEDs, reaching FILE_UPDATE_MAX_NUM user motions blocks creation; otherwise
            // CreateMotion is called with 0 and an empty string.
            if (FILE_UPDATE_MAX_NUM <= this.m_nCountUserMotion)
            {
                string strErrMsg = string.Empty;

                strErrMsg = string.Format("ふやせる件数を超えています。削除してから、モーションを覚えてください。");
                MessageBox.Show(strErrMsg, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            
            CreateMotion(0, "");
        }
        #endregion

        #region thread
        /// <summary>
        /// Shows an empty line, waits one second, then shows the message and waits three seconds.
        /// Thread.Sleep blocks whichever thread runs this for about four seconds in total.
        /// </summary>
        private void ThreadTorqueOffStartProgress()
        {
            m_dlgPalroMsgBox.SetMessage_1("", dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_AFTER_CHAR);
            Thread.Sleep(1000);

            m_dlgPalroMsgBox.SetMessage_1("首と腕の力を抜きますね...", dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_NEXT_LINE);
            Thread.Sleep(3 * 1000);
        }

        /// <summary>
        /// Shows the closing message through the second message slot, then blocks the running
        /// thread for two seconds.
        /// </summary>
        private void ThreadTorqueOffEndProgress()
        {
            m_dlgPalroMsgBox.SetMessage_2("準備OKです。", dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_NONE);
            Thread.Sleep(2 * 1000);
        }

        #endregion
    }
}
