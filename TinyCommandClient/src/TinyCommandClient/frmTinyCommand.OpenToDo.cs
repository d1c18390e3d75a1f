using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using Microsoft.VisualBasic.FileIO;

namespace TinyCommandClient
{
    public partial class frmTinyCommand : Form
    {
        /// <summary>
        /// 指定行に行情報を挿入する
        /// </summary>
        /// <param name="nRow">指定行</param>
        private void InsertLineInfo(int nRow)
        {
            // The list is copied first because the field is cleared and rebuilt from the copy,
            // with entries at or after nRow moved down one key. Example: keys 0,1,2 with nRow 1
            // become 0,2,3, and the blank entry then takes key 1, so the shifted keys never
            // collide on Add.
            SortedDictionary<int, stLineInfo> work_line_info_list = new SortedDictionary<int, stLineInfo>(m_line_info_list);

            m_line_info_list.Clear();

            foreach (KeyValuePair<int, stLineInfo> item in work_line_info_list)        // 行情報リストの行番号と行情報
            {
                if (item.Key < nRow)
                {
                    m_line_info_list.Add(item.Key, item.Value);
                }
                else
                {
                    m_line_info_list.Add(item.Key + 1, item.Value);
                }
            }

            // The new row starts with exec number 0 and an empty command, parameter and display
            // text, so it holds nothing until filled in.
            stLineInfo lineInfo = new stLineInfo();
            lineInfo.nExecNo = 0;
            lineInfo.strCmd = string.Empty;
            lineInfo.strParam = string.Empty;
            lineInfo.strDispText = string.Empty;
            m_line_info_list.Add(nRow, lineInfo);

            // Photo placeholders are shifted the same way so they stay with their rows, but no
            // placeholder is added for the inserted row; a row without a photo command has no
            // entry here.
            SortedDictionary<int, PictureBox> work_image_info_list = new SortedDictionary<int, PictureBox>(m_image_info_list);

            m_image_info_list.Clear();

            // 画像情報リスト数分実施
            foreach (KeyValuePair<int, PictureBox> item in work_image_info_list)        // 画像情報リストの行番号と画像情報
            {
                if (item.Key < nRow)
                {
                    m_image_info_list.Add(item.Key, item.Value);
                }
                else
                {
                    m_image_info_list.Add(item.Key + 1, item.Value);
                }
            }
        }
        /// <summary>
        /// 行情報リスト、画像情報リスト初期化
        /// </summary>
        /// <param name="bReadOnly">command_sequenceタグから取得の場合はtrue</param>
        /// <param name="caiwa_info_list">会話情報リスト</param>
        /// <param name="line_info_list">初期化する行情報リスト</param>
        /// <param name="image_info_list">初期化する画像情報リスト</param>
        private void ClearDictionaryList(bool bReadOnly, ref Dictionary<int, stCaiwaInfo> caiwa_info_list, ref SortedDictionary<int, stLineInfo> line_info_list, ref SortedDictionary<int, PictureBox> image_info_list)
        {
            // The dictionaries are emptied in place, so any other variable holding the same
            // instances sees them empty as well.
            caiwa_info_list.Clear();

            line_info_list.Clear();

            // リードオンリーでは無い場合は、画像ファイル情報を削除
            if (!bReadOnly)
            {
                // Only when not read-only are the picture boxes taken off the photo panel and
                // disposed; in read-only mode the list just drops its references and the controls
                // are left as they are.
                foreach (KeyValuePair<int, PictureBox> item in image_info_list)        // 画像情報リストの行番号と画像情報
                {
                    PictureBox pb = item.Value;
                    if (pb != null)
                    {
                        pnlPhoto.Controls.Remove(pb);
                        pb.Dispose();
                        // Setting pb to null only clears the loop variable; the dictionary entries
                        // go away with the Clear below.
                        pb = null;
                    }
                }
            }

            image_info_list.Clear();
        }

        #region REQ_MODE_SCE_LIST, REQ_MODE_SCE_DATA処理
        /// <summary>
        /// シナリオ一覧開く
        /// </summary>
        public bool OpenSceList()
        {
            // Off the UI thread the whole call runs there, before the guard and its flag are set.
            if (InvokeRequired)
            {
                return (bool)Invoke(new OpenSceListCallback(OpenSceList));
            }

            // bIsCmdExec is the busy flag; a call that arrives while it is set returns false at
            // once without touching the controls.
            if (bIsCmdExec)
            {
                return false;
            }

            bool bRet = false;

            bIsCmdExec = true;

            // Controls stay disabled for the whole dialog flow; because the catch below swallows
            // exceptions, the flag reset and re-enable after it are still reached when the list
            // flow throws.
            EnabledControls(false);

            try
            {
                if (InvokeRequired)
                {
                    Invoke(new OpenSceListCallback(OpenSceList));
                }
                else
                {
                    GetSceList();   // シナリオ一覧の表示
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // m_exec_cmd is reset whether GetSceList finished or threw, so no command name is
                // left pending.
                m_exec_cmd = string.Empty;
            }

            bIsCmdExec = false;

            EnabledControls(true);

            return bRet;
        }
        #endregion

        #region REQ_MODE_SCE_LIST
        /// <summary>
        /// シナリオ一覧
        /// </summary>
        internal void GetSceList()
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new GetSceListCallback(GetSceList));
                }
                else
                {
                    // The previous result code is cleared before this request so it cannot be
                    // mixed up with the reply to this one.
                    ClearHttpRescode();         // 結果コードをクリア

                    m_strPostdata = string.Empty;

                    // The list query is set up here; with no connection nothing is sent and the
                    // list dialog is not shown at all.
                    m_clsActiveManager.SetQuery(true, "ReqMode_SceList", "");

                    if (m_bConnect)
                    {
                        StartCommunicat();       // 通信開始

                        // WaitHttpResponseThread returns true while the reply is pending; DoEvents
                        // keeps the window repainting and responding meanwhile, since this loop
                        // runs on the UI thread.
                        while (WaitHttpResponseThread() == true)            //通信完了待機
                        {
                            Application.DoEvents();
                        }

                        SHOW_TODO showTodo;

                        // Loops on the list dialog: a plain choice loads the scenario and ends, a
                        // download that leaves a scenario selected loads it and ends, an upload or
                        // a cancelled download shows the list again, and any other result ends the
                        // loop.
                        do
                        {
                            // Reset on each pass so a value from the previous pass cannot be taken
                            // as the new choice.
                            showTodo = SHOW_TODO.SHOW_TODO_NONE;
                            DrawSceList(ref showTodo);

                            m_exec_cmd = string.Empty;

                            if (showTodo == SHOW_TODO.SHOW_TODO)
                            {
                                DrawSce();
                                break;
                            }
                            else if (showTodo == SHOW_TODO.SHOW_TODO_UPLOAD)
                            {
                                // The upload starts with a fresh release info and no file path, so
                                // nothing from an earlier upload carries over.
                                m_todo_update_hist.todoInfo = new CTodoRelaseInfo();
                                m_todo_update_hist.strPlrPath = string.Empty;

                                // No break follows, so after the upload the loop shows the
                                // scenario list again.
                                DrawTodoUpload();
                            }
                            else if (showTodo == SHOW_TODO.SHOW_TODO_DOWNLOAD)
                            {
                                if (DrawTodoDownloadList())
                                {
                                    // todo一覧表示後、シナリオ一覧が選択されていればシナリオ表示を実施
                                    DrawSce();
                                    break;
                                }
                                // todoキャンセル処理なら再度シナリオ一覧表示
                                continue;
                            }
                            else
                            {
                                break;
                            }

                        } while (true);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on every exit, including after an exception, to stop the client's health
                // check and clear the command name.
                m_clsHttpClient.SetStopHealthCheck(true);

                m_exec_cmd = string.Empty;
            }
        }
        #endregion

        #region REQ_MODE_SCE_DATA処理
        //--------------------------------------------------------------------------------
        //  シナリオ一覧でダブルクリックした場合、シナリオ一覧の表示
        //  シナリオ一覧へ行動設定、シナリオ情報になる
        //--------------------------------------------------------------------------------
        /// <summary>
        /// シナリオ表示
        /// </summary>
        internal void DrawSce()
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new DrawSceCallback(DrawSce));
                }
                else
                {
                    // The command name marks a scenario data request in progress until it is
                    // cleared after the reply.
                    m_exec_cmd = REQ_MODE_SCE_DATA;

                    ClearHttpRescode();         // 結果コードをクリア

                    m_strPostdata = string.Empty;

                    m_clsActiveManager.SetQuery(true, "ReqMode_SceData", "");

                    m_strPostdata = string.Empty;
                    // The post body is the id parameter name followed by the selected id, e.g.
                    // SCE_SAVE_PARAM_ID followed by "12" for scenario 12.
                    m_strPostdata = SCE_SAVE_PARAM_ID;
                    m_strPostdata += m_nSelSceId.ToString();

                    StartCommunicat();       // 通信開始

                    while (WaitHttpResponseThread() == true)            //通信完了待機
                    {
                        Application.DoEvents();
                    }

                    m_exec_cmd = string.Empty;

                    m_clsHttpClient.SetStopHealthCheck(true);

                    //階層化対応 プログラム詳細画面反映
                    bool bReadOnly = false;
                    bool bVisibleError = true;
                    // With no file argument DrawSceData reads the default file in the temp folder;
                    // read-only is false, so the old photo placeholders are disposed, and rows
                    // with bad parameters are shown in red with a message.
                    DrawSceData(dgvPrgList, bReadOnly, bVisibleError, ref m_caiwa_info_list, ref m_line_info_list,ref m_image_info_list);
                    // The title comes from the value kept when the list dialog closed with OK.
                    txtSceTitle.Text = m_strSelSceTitle;
                    DrawActionData();
                }
            }
            catch (Exception)
            {
            }

        }
        #endregion

        /// <summary>
        /// シナリオ内容を表示する
        /// </summary>
        /// <param name="showTodo">todo表示か</param>
        internal void DrawSceList(ref SHOW_TODO showTodo)
        {
            try
            {
                if (InvokeRequired)
                {
                    // Invoke cannot hand a ref argument back directly, so the value travels in an
                    // array and is read back from args[0] once the call returns.
                    object[] args = { showTodo };
                    Invoke(new DrawSceListCallback(DrawSceList), args);
                    showTodo = (SHOW_TODO)args[0];
                }
                else
                {
                    // Defaults to no action, which is what a cancelled dialog leaves.
                    showTodo = SHOW_TODO.SHOW_TODO_NONE;
                    m_strSelSceTitle = String.Empty;

                    // A new dialog is built on each call; it is disposed and the field set to null
                    // at the end.
                    m_dlgSceList = new dlgSceList(this);
                    m_dlgSceList.m_bSapieVer = m_bSapieVerFive;
                    m_dlgSceList.Owner = this;
                    m_dlgSceList.StartPosition = FormStartPosition.CenterScreen;
                    m_dlgSceList.OldVersion = m_bOldVersion;


                    DialogResult result = m_dlgSceList.ShowDialog();

                    // OK means a scenario on the server was chosen: its id and title are kept for
                    // DrawSce, and the dialog's upload flag, then its download flag, decide the
                    // follow-up action.
                    if (result == DialogResult.OK)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        m_nSelSceId = 0;
                        m_strSelSceTitle = String.Empty;

                        m_nSelSceId = m_dlgSceList.SceId;
                        m_strSelSceTitle = m_dlgSceList.SceTitle;

                        if (m_dlgSceList.TodoUpload)
                        {
                            showTodo = SHOW_TODO.SHOW_TODO_UPLOAD;
                        }
                        else if (m_dlgSceList.TodoDownload)
                        {
                            showTodo = SHOW_TODO.SHOW_TODO_DOWNLOAD;
                        }
                        else
                        {
                            showTodo = SHOW_TODO.SHOW_TODO;
                        }
                    }
                    else if(result == DialogResult.Yes)
                    {
                        // Yes means a local file was picked: there is no server id, so the id is 0
                        // and the title is the file name without extension, e.g. "walk.plr" gives
                        // "walk".
                        Cursor.Current = Cursors.WaitCursor;
                        m_nSelSceId = 0;
                        m_strSelSceTitle = Path.GetFileNameWithoutExtension(m_dlgSceList.SelectedFileName);

                        txtSceTitle.Text = m_strSelSceTitle;
                        // Read as the ToDos from the robot are: the file Save writes has their form.
                        DrawSceData(dgvPrgList, false, true, ref m_caiwa_info_list, ref m_line_info_list, ref m_image_info_list, m_dlgSceList.SelectedFileName);

                        // A file loaded this way has no action setting, so the action info is
                        // reset, its id and both intervals set to -1, and the action label
                        // cleared.
                        InitActionInfo();
                        m_action_info.nId = -1;
                        m_action_info.nToDoInterval = -1;
                        m_action_info.nRepeatInterval = -1;
                        lblAction.Text = string.Empty;

                    }
                    else
                    {
                        DrawSelectedCommandController();

                    }
                    // If the dialog deleted the scenario that is currently selected, the selection
                    // and the action id are cleared so nothing points at a removed scenario; after
                    // a local file this compares against id 0.
                    foreach (int item in m_dlgSceList.DeleteSceIdList)
                    {
                        if(m_nSelSceId == item)
                        {
                            m_nSelSceId = 0;
                            m_strSelSceTitle = String.Empty;
                            m_action_info.nId = -1;
                            break;
                        }
                    }
                    // The dialog is released only after all its results have been read.
                    m_dlgSceList.Dispose();
                    m_dlgSceList = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 行動設定情報表示
        /// </summary>
        internal void DrawActionData()
        {
            // There is no try block here, so a non-numeric hour or minute makes Int32.Parse throw
            // to the caller.
            if (InvokeRequired)
            {
                Invoke(new DrawActionDataCallback(DrawActionData));
            }
            else
            {
                // 行動条件の表示
                string strActionText = String.Empty;
                string strActionText2 = String.Empty;

                // 起動条件

                if (m_action_info.strCondition == "HUMAN")
                {
                    // User id -1 means any face and 0 means a friend; any other id is looked up by
                    // key in m_user_info_list.
                    if (-1 == m_action_info.nUserId)
                    {
                        strActionText = String.Format(ACTION_MSG_FMT_HUMAN, "誰かの顔");
                    }
                    else if (0 == m_action_info.nUserId)
                    {
                        strActionText = String.Format(ACTION_MSG_FMT_HUMAN, "ともだち");
                    }
                    else
                    {
                        // The name is cleared first so the empty check below can detect an id that
                        // is not in the list.
                        m_action_info.strUserName = String.Empty;
                        foreach (KeyValuePair<int, string> item in m_user_info_list)        //取得ユーザーリスト数分実施
                        {
                            if (m_action_info.nUserId == item.Key)
                            {
                                m_action_info.strUserName = item.Value;
                                strActionText = String.Format(ACTION_MSG_FMT_HUMAN, m_action_info.strUserName);
                                break;
                            }
                        }
                        // An unknown id is reset to -1 in the stored action info, so the setting
                        // itself falls back to any face, not just the label.
                        if (String.Empty == m_action_info.strUserName)
                        {
                            m_action_info.nUserId = -1;
                            strActionText = String.Format(ACTION_MSG_FMT_HUMAN, "誰かの顔");
                        }
                    }
                }
                else if (m_action_info.strCondition == "TIME")
                {
                    // With AND conditions supported, a time trigger paired with a second
                    // condition, or with a repeat interval, is shown as a range in strActionText2;
                    // otherwise it is a single time. Both forms start with the day-of-week text.
                    if (CSapieVersion.IsEnableActionANDcondition)
                    {
                        if (m_action_info.strCondition2 != "NONE")
                        {
                            strActionText2 = GetDOWStringForActionText()
                                           + String.Format(ACTION_MSG_FMT_TIME_FROMTO,
                                                                               Int32.Parse(m_action_info.strHour),
                                                                               Int32.Parse(m_action_info.strMinute),
                                                                               Int32.Parse(m_action_info.strEndHour),
                                                                               Int32.Parse(m_action_info.strEndMinute));
                        }
                        else if(0 < m_action_info.nRepeatInterval)
                        {
                            // A repeat interval above 0 selects the repeat format, which still
                            // takes both the start and the end time.
                            strActionText2 = GetDOWStringForActionText()
                                           + String.Format(ACTION_MSG_FMT_TIME_REPEAT,
                                                                               Int32.Parse(m_action_info.strHour),
                                                                               Int32.Parse(m_action_info.strMinute),
                                                                               Int32.Parse(m_action_info.strEndHour),
                                                                               Int32.Parse(m_action_info.strEndMinute));
                        }
                        else
                        {
                            // Hours and minutes are stored as strings and parsed first, so "07"
                            // and "5" are passed as 7 and 5 and the format string decides the
                            // padding.
                            strActionText = GetDOWStringForActionText()
                                          + String.Format(ACTION_MSG_FMT_TIME,
                                                                      Int32.Parse(m_action_info.strHour),
                                                                      Int32.Parse(m_action_info.strMinute));
                        }
                    }
                    else
                    {
                        // Without AND support the day-of-week text is left out and only the start
                        // time is shown.
                        strActionText = String.Format(ACTION_MSG_FMT_TIME,
                                                                      Int32.Parse(m_action_info.strHour),
                                                                      Int32.Parse(m_action_info.strMinute));
                    }
                }
                else if (m_action_info.strCondition == "STANDUP")
                {
                    // These fixed messages take no arguments; an unrecognised condition gives an
                    // empty text.
                    strActionText = String.Format(ACTION_MSG_FMT_STANDUP);
                }
                else if (m_action_info.strCondition == "FALLDOWN")
                {
                    strActionText = String.Format(ACTION_MSG_FMT_FALLDOWN);
                }
                else if (m_action_info.strCondition == "PUSH_TOE")
                {
                    strActionText = String.Format(ACTION_MSG_FMT_PUSH_TOE);
                }
                else
                {
                    strActionText = String.Empty;
                }

                // The second condition overwrites strActionText for HUMAN, STANDUP and PUSH_TOE,
                // while a second TIME condition fills strActionText2, so a time range and a
                // non-time condition can both reach the label.
                if (CSapieVersion.IsEnableActionANDcondition)
                {
                    if (m_action_info.strCondition2 == "HUMAN")
                    {
                        if (-1 == m_action_info.nUserId)
                        {
                            strActionText = String.Format(ACTION_MSG_FMT_HUMAN, "誰かの顔");
                        }
                        else if (0 == m_action_info.nUserId)
                        {
                            strActionText = String.Format(ACTION_MSG_FMT_HUMAN, "ともだち");
                        }
                        else
                        {
                            m_action_info.strUserName = String.Empty;
                            foreach (KeyValuePair<int, string> item in m_user_info_list)        //取得ユーザーリスト数分実施
                            {
                                if (m_action_info.nUserId == item.Key)
                                {
                                    m_action_info.strUserName = item.Value;
                                    strActionText = String.Format(ACTION_MSG_FMT_HUMAN, m_action_info.strUserName);
                                    break;
                                }
                            }
                            if (String.Empty == m_action_info.strUserName)
                            {
                                m_action_info.nUserId = -1;
                                strActionText = String.Format(ACTION_MSG_FMT_HUMAN, "誰かの顔");
                            }
                        }
                    }
                    else if (m_action_info.strCondition2 == "TIME")
                    {
                        strActionText2 = GetDOWStringForActionText()
                                       + String.Format(ACTION_MSG_FMT_TIME_FROMTO,
                                                                           Int32.Parse(m_action_info.strHour),
                                                                           Int32.Parse(m_action_info.strMinute),
                                                                           Int32.Parse(m_action_info.strEndHour),
                                                                           Int32.Parse(m_action_info.strEndMinute));
                    }
                    else if (m_action_info.strCondition2 == "STANDUP")
                    {
                        strActionText = String.Format(ACTION_MSG_FMT_STANDUP);
                    }
                    else if (m_action_info.strCondition2 == "PUSH_TOE")
                    {
                        strActionText = String.Format(ACTION_MSG_FMT_PUSH_TOE);
                    }
                }


                // The time part comes first, e.g. a day-and-time range followed by the face text.
                lblAction.Text = strActionText2 + strActionText;

                // This is recorded after the unknown-user fallback above, so m_org_action_info
                // includes any user id reset to -1.
                m_org_action_info = m_action_info;
            }
        }

        /// <summary>
        /// Loads a scenario into any grid without touching the form's photo placeholders: a fresh
        /// image list is passed, and m_line_info_list, which OpenSceFile clears and refills, is
        /// copied beforehand and put back afterwards.
        /// </summary>
        public void DrawSceData(DataGridView grdData, bool bReadOnly, bool bVisibleError, ref Dictionary<int, stCaiwaInfo> caiwa_info_list, ref SortedDictionary<int, stLineInfo> line_info_list, string strTargetFile = "")
        {
            SortedDictionary<int, PictureBox> image_info_list = new SortedDictionary<int, PictureBox>();        // 画像情報リスト
            var saved_line_info_list = new SortedDictionary<int, stLineInfo>(m_line_info_list);

            DrawSceData(grdData, bReadOnly, bVisibleError, ref caiwa_info_list, ref line_info_list, ref image_info_list, strTargetFile);

            // When run on the UI thread, line_info_list now refers to the dictionary OpenSceFile
            // filled while the field gets its saved copy back, so the caller holds the loaded rows
            // and the form keeps its own.
            m_line_info_list = saved_line_info_list;
        }

        /// <summary>
        /// シナリオ情報表示
        /// </summary>
        /// <param name="grdData">対象データグリッドビュー</param>
        /// <param name="bReadOnly">リードオンリーか</param>
        /// <param name="bVisibleError">エラー表示するか</param>
        /// <param name="caiwa_info_list">会話情報リスト</param>
        /// <param name="line_info_list">行情報リスト</param>
        /// <param name="image_info_list">画像情報リスト</param>
        /// <param name="strTargetFile">対象一時ファイル</param>
        public void DrawSceData(DataGridView grdData, bool bReadOnly, bool bVisibleError,ref Dictionary<int, stCaiwaInfo> caiwa_info_list, ref SortedDictionary<int, stLineInfo> line_info_list, ref SortedDictionary<int, PictureBox> image_info_list, string strTargetFile = "")
        {
            try
            {
                // シナリオファイルのフルパス
                string strSceFile = String.Empty;

                // An empty target means the default scenario file in the temp folder; otherwise
                // the given path is used as is.
                if (strTargetFile.Length == 0)
                {
                    // 一時フォルダはC:\Windows\Temp or %temp%\Temp
                    strSceFile = Path.GetTempPath() + "\\chottoscenario.plr";
                }
                else
                {
                    strSceFile = strTargetFile;
                }

                if (InvokeRequired)
                {
                    // Invoke receives the lists in an array, so reassignments of the ref
                    // parameters made on the UI thread are not copied back to this caller.
                    Invoke(new DrawSceDataCallback(DrawSceData), new object[] { grdData, bReadOnly, bVisibleError, caiwa_info_list, line_info_list, image_info_list, strTargetFile });
                }
                else if (File.Exists(strSceFile))
                {
                    // Reached only when the file exists; a missing file leaves the grid and lists
                    // unchanged. OpenSceFile fills m_line_info_list, so it is emptied first.
                    m_line_info_list.Clear();

                    OpenSceFile(strSceFile, grdData, bReadOnly, bVisibleError,ref caiwa_info_list,ref line_info_list,ref image_info_list);       // シナリオファイルオープン

                }
            }
            catch (Exception e)
            {
                // Errors, including a bad number in the file, are only written to the console; the
                // grid keeps whatever rows were added before the failure.
                Console.WriteLine("{0}", e.Message);
            }
        }

        /// <summary>
        /// Reads a tab-separated scenario file line by line into grdData; each kept line becomes a
        /// grid row, and its line info, question info and photo placeholder are stored under the
        /// row index returned by Rows.Add.
        /// </summary>
        internal void OpenSceFile(string strSceFile, DataGridView grdData, bool bReadOnly, bool bVisibleError, ref Dictionary<int, stCaiwaInfo> caiwa_info_list, ref SortedDictionary<int, stLineInfo> line_info_list, ref SortedDictionary<int, PictureBox> image_info_list)
        {
            // An open cell edit is ended before the grid is cleared and refilled.
            if (grdData.EditingControl != null)
            {
                grdData.EndEdit();
            }

            // The file is read as UTF-8.
            StreamReader cStreamReader = new StreamReader(strSceFile, Encoding.UTF8);
            string line;
            string strExecNo = "0";
            string strCmdTmp = String.Empty;
            string strDispText = string.Empty;
            string strCmd, strParam;
            int nIndex;
            bool bAllParamOk = true;
            string[] delimiters = { "\t" };
            string[] tabs;
            string strVersion = "none";
            int nJumpLine = -1;
            string strYesJump = string.Empty;
            string strNoJump = string.Empty;

            grdData.Rows.Clear();
            grdData.ClearSelection();

            // The passed lists are cleared; with bReadOnly false the old photo placeholders are
            // also removed from the panel and disposed.
            ClearDictionaryList(bReadOnly, ref caiwa_info_list, ref line_info_list, ref image_info_list);

            // Each line is expected to hold an exec number, a command name and a parameter,
            // separated by tabs.
            while ((line = cStreamReader.ReadLine()) != null)
            {
                bool bParamNg = false;

                if (strVersion == "none")
                {
                    nIndex = line.IndexOf("\t");
                    if ((line.Substring(0, nIndex)).Trim() != "1")
                    {
                        strVersion = "3.5";
                    }
                    else
                    {
                        strVersion = "3.5";
                    }
                }
                if (strVersion == "3.4")
                {
                    nIndex = line.IndexOf("\t");
                    strCmdTmp = (line.Substring(0, nIndex)).Trim();
                    strParam = (line.Substring(nIndex, line.Length - nIndex)).Trim();
                }
                else
                {
                    // Fields beyond the third are ignored, and lines with fewer than three fields
                    // are skipped.
                    tabs = line.Split(delimiters, System.StringSplitOptions.None);
                    if (tabs.Length < 3)
                    {
                        continue;
                    }
                    strExecNo = tabs[0];
                    strCmdTmp = tabs[1];
                    strParam = tabs[2];
                }
                // Only lines numbered below START_REPLY_YES_JUMP become rows; higher numbers are
                // skipped here and are read only as the answer lines after a question. A
                // non-numeric first field makes Int32.Parse throw out of this method.
                if (START_REPLY_YES_JUMP > Int32.Parse(strExecNo))
                {
                    if (-1 != nJumpLine)
                    {
                        string strJumpTemp = String.Empty;
                        strJumpTemp += strYesJump;
                        strJumpTemp += ",";
                        strJumpTemp += strNoJump;
                        if (caiwa_info_list.ContainsKey(nJumpLine))
                        {
                            stCaiwaInfo work_caiwa = caiwa_info_list[nJumpLine];
                            work_caiwa.strQuestionJump = strJumpTemp;
                            caiwa_info_list[nJumpLine] = work_caiwa;
                        }
                    }
                    nJumpLine = -1;
                    strYesJump = string.Empty;
                    strNoJump = string.Empty;

                    // The file stores the command's value from m_command_info_list; the first key
                    // with that value becomes the grid command, and lines with unknown commands
                    // are dropped.
                    if (m_command_info_list.ContainsValue(strCmdTmp))
                    {
                        strCmd = m_command_info_list.FirstOrDefault(x => x.Value == strCmdTmp).Key;
                        if (EXEC_CMD_NAME_NECK == strCmd || EXEC_CMD_NAME_NECK_OLD == strCmd)
                        {
                            //ため読み上げはなくなったため付け足し
                            strCmd = EXEC_CMD_NAME_NECKSP;
                        }
                        // checkParam's result only colours the row; the line is loaded either way.
                        if (!checkParam(strExecNo, strCmd, strParam, true))
                        {
                            bParamNg = true;
                        }
                        strDispText = String.Empty;
                        // The grid was cleared above, so the returned indexes run 0, 1, 2 and
                        // match the keys used in every list.
                        int nRowIndex = grdData.Rows.Add(strExecNo, strCmd, strDispText);

                        // 赤色
                        if (bVisibleError)
                        {
                            if (bParamNg)
                            {
                                grdData.Rows[nRowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                                grdData.Rows[nRowIndex].DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Red;
                                bAllParamOk = false;
                            }
                        }

                        //行情報
                        stLineInfo lineInfo = new stLineInfo();
                        // The entry is added with an empty parameter and read back after
                        // SetDispParam, so the display text is built from whatever parameter the
                        // entry holds by then.
                        lineInfo.nExecNo = Int32.Parse(strExecNo);
                        lineInfo.strCmd = strCmd;
                        lineInfo.strParam = string.Empty;
                        m_line_info_list.Add(nRowIndex, lineInfo);

                        grdData.ClearSelection();
                        grdData.CurrentCell = grdData[0, nRowIndex];

                        SetDispParam(strCmd, strParam, true, nRowIndex);

                        lineInfo = m_line_info_list[nRowIndex];
                        GetDispParam(false, strCmd, lineInfo.strParam, ref strDispText);
                        // Column 2 shows the display text; for a question it is replaced by the
                        // question text further down.
                        grdData.Rows[nRowIndex].Cells[2].Value = strDispText;
                        if (EXEC_CMD_NAME_QUESTION == strCmd)
                        {
                            bool question_end = false;
                            stCaiwaInfo question_info = new stCaiwaInfo();
                            // A question parameter must split into exactly three comma parts
                            // (text, yes jump line, no jump line), e.g. "Ready?,100,200"; text
                            // containing its own comma gives more parts, so no question info is
                            // stored.
                            string[] question_params = strParam.Split(',');
                            if (3 == question_params.Count())
                            {
                                question_info.strQuestion = question_params[0];
                                question_info.nYesJumpLine = Int32.Parse(question_params[1]);
                                question_info.nNoJumpLine = Int32.Parse(question_params[2]);

                                question_info.strQuestionEndText = String.Empty;
                                question_info.strQuestionJump = String.Empty;

                                question_info.strYes = String.Empty;
                                question_info.strNo = String.Empty;
                                int nLastEndIndx = -1;
                                // Each end entry holds a replacement text at [0] and a suffix at
                                // [1]. Among the suffixes the question ends with, the one starting
                                // earliest, i.e. the longest, wins: "ka" and "desuka" both match
                                // "...desuka", and "desuka" starts earlier.
                                foreach (string[] question_end_info in m_aylstQuestionEnd)
                                {
                                    if (0 < question_end_info.Count() && question_info.strQuestion.EndsWith(question_end_info[1]))
                                    {
                                        int last_index = question_info.strQuestion.LastIndexOf(question_end_info[1]);
                                        if (-1 < last_index)
                                        {
                                            if (last_index < nLastEndIndx || -1 == nLastEndIndx)
                                            {
                                                nLastEndIndx = last_index;
                                                question_info.strQuestionEndText = question_end_info[0];
                                            }
                                        }
                                    }
                                }
                                // The matched suffix is cut off and that entry's replacement text
                                // appended.
                                if (-1 < nLastEndIndx)
                                {
                                    question_info.strQuestion = question_info.strQuestion.Substring(0, nLastEndIndx);
                                    question_info.strQuestion += question_info.strQuestionEndText;
                                }


                                //yes
                                if ((line = cStreamReader.ReadLine()) != null)
                                {
                                    // The four lines after a question are read here, not by the
                                    // main loop: yes text, yes jump, no text and no jump, each
                                    // from the third field. A line with fewer than three fields
                                    // restarts the main loop, and the question info is then not
                                    // stored.
                                    tabs = line.Split(delimiters, System.StringSplitOptions.None);
                                    if (tabs.Length < 3)
                                    {
                                        continue;
                                    }
                                    question_info.strYes = tabs[2];

                                }
                                //if yes jump
                                if((line = cStreamReader.ReadLine()) != null)
                                {
                                    tabs = line.Split(delimiters, System.StringSplitOptions.None);
                                    if (tabs.Length < 3)
                                    {
                                        continue;
                                    }
                                    strYesJump = tabs[2];
                                }
                                //no
                                if ((line = cStreamReader.ReadLine()) != null)
                                {
                                    tabs = line.Split(delimiters, System.StringSplitOptions.None);
                                    if (tabs.Length < 3)
                                    {
                                        continue;
                                    }
                                    // If the third line is an end command, the no text is on the
                                    // next line, so one extra line is read here.
                                    if (EXEC_CMD_END == tabs[1])
                                    {
                                        question_end = true;
                                        if ((line = cStreamReader.ReadLine()) != null)
                                        {
                                            tabs = line.Split(delimiters, System.StringSplitOptions.None);
                                            if (tabs.Length < 3)
                                            {
                                                continue;
                                            }
                                            question_info.strNo = tabs[2];
                                        }

                                    }
                                    else
                                    {
                                        question_info.strNo = tabs[2];
                                    }
                                }
                                // if no jump
                                if ((line = cStreamReader.ReadLine()) != null)
                                {
                                    tabs = line.Split(delimiters, System.StringSplitOptions.None);
                                    if (tabs.Length < 3)
                                    {
                                        continue;
                                    }
                                    strNoJump = tabs[2];
                                }
                                // After an end command one more line, following the no jump, is
                                // read and discarded.
                                if (question_end)
                                {
                                    line = cStreamReader.ReadLine();
                                }
                                else if(string.Empty != strYesJump && string.Empty != strNoJump)
                                {
                                    //読み込んだ値をセット
                                    string strJumpTemp = String.Empty;
                                    // Both jumps are joined as "yes,no", e.g. "3" and "5" give
                                    // "3,5"; if either is empty the jump text stays empty.
                                    strJumpTemp += strYesJump;
                                    strJumpTemp += ",";
                                    strJumpTemp += strNoJump;

                                    question_info.strQuestionJump = strJumpTemp;

                                    nJumpLine = -1;
                                    strYesJump = string.Empty;
                                    strNoJump = string.Empty;
                                }
                                else
                                {
                                    nJumpLine = -1;
                                    strYesJump = string.Empty;
                                    strNoJump = string.Empty;
                                }

                                // Stored under the row index, replacing any earlier entry for that
                                // row.
                                caiwa_info_list[nRowIndex] = question_info;

                                // The grid shows the question with its end text rather than the
                                // parameter display text.
                                grdData.Rows[nRowIndex].Cells[2].Value = question_info.strQuestion;

                            }
                  
                        }
                        else if (EXEC_CMD_NAME_PHOTO == strCmd && !image_info_list.ContainsKey(nRowIndex))        //撮影の場合、予測用画像を作成
                        {
                            // A hidden placeholder with the initial image, sized and placed like
                            // pbPhoto, is added to the photo panel for each photo row; the key
                            // check keeps Add from throwing for a row that already has one.
                            PictureBox foreImage = new PictureBox();
                            ((System.ComponentModel.ISupportInitialize)(foreImage)).BeginInit();
                            foreImage.Image = global::TinyCommandClient.Properties.Resources.InitialImage;
                            foreImage.Location = pbPhoto.Location;
                            foreImage.Name = "pic" + nRowIndex.ToString();
                            foreImage.Size = pbPhoto.Size;
                            foreImage.SizeMode = PictureBoxSizeMode.StretchImage;
                            foreImage.TabStop = false;
                            foreImage.Visible = false;
                            pnlPhoto.Controls.Add(foreImage);
                            ((System.ComponentModel.ISupportInitialize)(foreImage)).EndInit();
                            image_info_list.Add(nRowIndex, foreImage);
                        }
                    }
                }
            }

            // The reader is closed only after the whole file has been read.
            cStreamReader.Close();
            cStreamReader.Dispose();

            if(-1 != nJumpLine && string.Empty != strYesJump && string.Empty != strNoJump)
            {
                string strJumpTemp = String.Empty;
                strJumpTemp += strYesJump;
                strJumpTemp += ",";
                strJumpTemp += strNoJump;
                if(caiwa_info_list.ContainsKey(nJumpLine))
                {
                    stCaiwaInfo work_caiwa = caiwa_info_list[nJumpLine];
                    work_caiwa.strQuestionJump = strJumpTemp;
                    caiwa_info_list[nJumpLine] = work_caiwa;
                }
            }

            // After loading, the first row, if any, is made current and selected.
            grdData.ClearSelection();
            if (0 < grdData.Rows.Count)
            {
                grdData.CurrentCell = grdData.Rows[0].Cells[0];
                grdData.Rows[0].Selected = true;
            }

            if (bVisibleError)
            {
                if (!bAllParamOk)
                {
                    // One message covers all red rows and appears only when errors are to be
                    // shown.
                    MessageBox.Show("設定内容に誤りがあります。\r\n赤文字で表示された設定内容を確認してください。",
                                    strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            // The history list and both positions are reset so the loaded rows start with no
            // history.
            listHitoryML.Clear();

            iHistPosML = -1;
            iSavePosML = -1;

            // The ref parameter now refers to the same dictionary as m_line_info_list, which holds
            // the rows just read.
            line_info_list = m_line_info_list;
        }

        /// <summary>
        /// Imports a file in one of two older layouts into dgvPrgList and the form's own lists,
        /// converting the parameters of several commands and numbering steps in tens.
        /// </summary>
        private void OpenSceFile_2(string strSceFile)
        {
            if (dgvPrgList.EditingControl != null)
            {
                dgvPrgList.EndEdit();
            }

            StreamReader cStreamReader = new StreamReader(strSceFile, Encoding.UTF8);
            string line;
            string strExecNo = "0";
            string strCmdTmp = String.Empty;
            string strCmd, strParam;
            int nIndex, nStep = 0;
            bool bAllParamOk = true;

            string[] delimiters = { "\t" };
            string[] tabs;
            string strVersion = "none";
            dgvPrgList.Rows.Clear();
            bool bReadOnly = false;
            // Always clears as not read-only, so existing photo placeholders are removed and
            // disposed.
            ClearDictionaryList(bReadOnly, ref m_caiwa_info_list, ref m_line_info_list, ref m_image_info_list);

            while ((line = cStreamReader.ReadLine()) != null)
            {
                bool bParamNg = false;

                // The layout is decided once, from the first line: a first field of "1" means the
                // tab layout, anything else the older command-then-parameter layout.
                if (strVersion == "none")
                {
                    nIndex = line.IndexOf("\t");
                    if ((line.Substring(0, nIndex)).Trim() != "1")
                    {
                        strVersion = "3.4";
                    }
                    else
                    {
                        strVersion = "3.5";
                    }
                }
                // The older layout has no number column, so steps are numbered 10, 20, 30 in file
                // order, and the parameter is everything after the first tab, trimmed.
                if (strVersion == "3.4")
                {
                    nIndex = line.IndexOf("\t");
                    nStep += 10;
                    strExecNo = nStep.ToString();
                    strCmdTmp = (line.Substring(0, nIndex)).Trim();
                    strParam = (line.Substring(nIndex, line.Length - nIndex)).Trim();
                }
                else
                {
                    tabs = line.Split(delimiters, System.StringSplitOptions.None);
                    if (tabs.Length < 3)
                    {
                        continue;
                    }
                    // In the tab layout the file's number is multiplied by ten, e.g. 3 becomes
                    // "30".
                    nStep = Int32.Parse(tabs[0]) * 10;
                    strExecNo = nStep.ToString();
                    strCmdTmp = tabs[1];
                    strParam = tabs[2];
                }
                // The range check uses the number after multiplying, so a line is kept only if its
                // number times ten is below START_REPLY_YES_JUMP and its command is known.
                if (START_REPLY_YES_JUMP > Int32.Parse(strExecNo) && m_command_info_list.ContainsValue(strCmdTmp))
                {
                    strCmd = m_command_info_list.FirstOrDefault(x => x.Value == strCmdTmp).Key;
                    // Motion, sound and app commands lose their parameter; the plain neck kinds
                    // are converted and renamed to NECKSP; a NECKSP parameter without exactly
                    // three comma parts is emptied; volume, listen, pause, walk and turn
                    // parameters go through their converters.
                    if (EXEC_CMD_NAME_MOTION == strCmd)
                    {
                        strParam = "";
                    }
                    else if (EXEC_CMD_NAME_NECKSP == strCmd)
                    {
                        string[] strParamTemp = strParam.Split(',');

                        if (strParamTemp.Length == 3)
                        {
                            strParam = convertParamNeckSp(strParam);
                        }
                        else
                        {
                            strParam = "";
                        }
                    }
                    else if (EXEC_CMD_NAME_NECK == strCmd || EXEC_CMD_NAME_NECK_OLD == strCmd)
                    {
                        strParam = convertParamNeck(strParam);
                        strCmd = EXEC_CMD_NAME_NECKSP;
                    }
                    else if (EXEC_CMD_NAME_SOUND == strCmd)
                    {
                        strParam = "";
                    }
                    else if (EXEC_CMD_NAME_VOLUME == strCmd)
                    {
                        strParam = convertParamVolume(strParam);
                    }
                    else if (EXEC_CMD_NAME_LISTEN == strCmd)
                    {
                        strParam = convertParamListen(strParam);
                    }
                    else if (EXEC_CMD_NAME_PAUSE == strCmd)
                    {
                        strParam = convertParamPause(strParam);
                    }
                    else if (EXEC_CMD_NAME_WALK == strCmd)
                    {
                        strParam = convertParamWalk(strParam);
                    }
                    else if (EXEC_CMD_NAME_TURN == strCmd)
                    {
                        strParam = convertParamTurn(strParam);
                    }
                    else if (EXEC_CMD_NAME_EXEC_APP == strCmd)
                    {
                        strParam = "";
                    }

                    // checkParam gets false here, unlike in OpenSceFile, and a failing row is
                    // always painted red because this method has no flag to hide errors.
                    if (!checkParam(strExecNo, strCmd, strParam, false))
                    {
                        bParamNg = true;
                    }
                    string strDispText = string.Empty;

                    // Rows are appended to a grid cleared above, so the index matches the keys in
                    // m_line_info_list and m_image_info_list.
                    int nRowIndex = dgvPrgList.Rows.Add(strExecNo, strCmd, strDispText);

                    // 赤色
                    if (bParamNg)
                    {
                        dgvPrgList.Rows[nRowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                        dgvPrgList.Rows[nRowIndex].DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Red;
                        bAllParamOk = false;
                    }

                    //行情報
                    stLineInfo lineInfo = new stLineInfo();
                    // As in OpenSceFile, the line info starts with an empty parameter and is read
                    // back after SetDispParam to build the display text.
                    lineInfo.nExecNo = Int32.Parse(strExecNo);
                    lineInfo.strCmd = strCmd;
                    lineInfo.strParam = string.Empty;
                    m_line_info_list.Add(nRowIndex, lineInfo);

                    dgvPrgList.ClearSelection();
                    dgvPrgList.CurrentCell = dgvPrgList[0, nRowIndex];

                    SetDispParam(strCmd, strParam, true, nRowIndex);

                    lineInfo = m_line_info_list[nRowIndex];
                    GetDispParam(false, strCmd, lineInfo.strParam, ref strDispText);
                    dgvPrgList.Rows[nRowIndex].Cells[2].Value = strDispText;

                    // The same hidden photo placeholder as in OpenSceFile, stored in the form's
                    // m_image_info_list.
                    if (EXEC_CMD_NAME_PHOTO == strCmd && !m_image_info_list.ContainsKey(nRowIndex))        //撮影の場合、予測用画像を作成
                    {
                        PictureBox foreImage = new PictureBox();
                        ((System.ComponentModel.ISupportInitialize)(foreImage)).BeginInit();
                        foreImage.Image = global::TinyCommandClient.Properties.Resources.InitialImage;
                        foreImage.Location = pbPhoto.Location;
                        foreImage.Name = "pic" + nRowIndex.ToString();
                        foreImage.Size = pbPhoto.Size;
                        foreImage.SizeMode = PictureBoxSizeMode.StretchImage;
                        foreImage.TabStop = false;
                        foreImage.Visible = false;
                        pnlPhoto.Controls.Add(foreImage);
                        ((System.ComponentModel.ISupportInitialize)(foreImage)).EndInit();
                        m_image_info_list.Add(nRowIndex, foreImage);
                    }

                    if (bParamNg)
                    {
                        dgvPrgList.Rows[nRowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                        dgvPrgList.Rows[nRowIndex].DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Red;
                        bAllParamOk = false;
                    }
                }
            }

            cStreamReader.Close();
            cStreamReader.Dispose();

            // As in OpenSceFile, the first row, if any, is made current and selected.
            dgvPrgList.ClearSelection();
            if (0 < dgvPrgList.Rows.Count)
            {
                dgvPrgList.CurrentCell = dgvPrgList.Rows[0].Cells[0];
                dgvPrgList.Rows[0].Selected = true;
            }

            if (!bAllParamOk)
            {
                MessageBox.Show("設定内容に誤りがあります。\r\n赤文字で表示された設定内容を確認してください。",
                                strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // The history is reset as after OpenSceFile, so the imported rows start with no
            // history.
            listHitoryML.Clear();

            iHistPosML = -1;
            iSavePosML = -1;
        }
    }
}
