/*
 * Loads scenario data into the program grid and the dictionaries keyed by grid row, starting from
 * the scenario list dialog. OpenSceList takes the bIsCmdExec guard and calls GetSceList.
 * GetSceList requests the list over HTTP, shows dlgSceList through DrawSceList, and then acts on
 * the user's choice: it fetches and shows a server scenario (DrawSce, DrawSceData, OpenSceFile),
 * runs the upload or download flows, or loads a local file with OpenSceFile_2. Each grid row index
 * is also the key into m_line_info_list, the caiwa dictionary and the PictureBox dictionary, and
 * InsertLineInfo keeps those keys in step when a row is inserted. Methods that touch controls call
 * themselves again through Invoke when they are reached off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Resources;

namespace TinyCommandClient
{
	/// <summary>
	/// TinyCommand
	/// </summary>
	public partial class frmTinyCommand : Form
	{
		/// <summary>
		/// Makes room for a new row at nRow by moving every line entry with key nRow or above up by
		/// one and putting a blank entry at nRow. For example, keys 0, 1 and 2 with nRow 1 become
		/// 0, 2 and 3, plus a new blank 1.
		/// </summary>
		private void InsertLineInfo(int nRow)
		{
			// Dictionary keys cannot be changed in place, so the entries are copied to a snapshot,
			// the live dictionary is cleared and the entries are added back from the snapshot.
			SortedDictionary<int, stLineInfo> sortedDict1 = new SortedDictionary<int, stLineInfo>(m_line_info_list);
			m_line_info_list.Clear();

			foreach (KeyValuePair<int, stLineInfo> Original in sortedDict1)
			{
				if (Original.Key < nRow)
				{
					m_line_info_list.Add(Original.Key, Original.Value);
					stLineInfo cmdData1 = Original.Value;
				}
				else
				{
					m_line_info_list.Add(Original.Key + 1, Original.Value);
				}
			}

			stLineInfo cmdData2 = new stLineInfo();
			cmdData2.nExecNo = 0;
			cmdData2.strCmd = string.Empty;
			cmdData2.strParam = string.Empty;
			cmdData2.strDispText = string.Empty;
			// The blank entry has exec number 0 and empty command, parameter and display text. It
			// is added after the shift, so key nRow is already free.
			m_line_info_list.Add(nRow, cmdData2);
			
			// Picture boxes are shifted the same way, but no picture entry is created for the
			// inserted row.
			SortedDictionary<int, PictureBox> sortedDict2 = new SortedDictionary<int, PictureBox>(m_image_info_list);
			m_image_info_list.Clear();
			foreach (KeyValuePair<int, PictureBox> Original in sortedDict2)
			{
				if (Original.Key < nRow)
				{
					m_image_info_list.Add(Original.Key, Original.Value);
				}
				else
				{
					m_image_info_list.Add(Original.Key + 1, Original.Value);
				}
			}
		}

		/// <summary>
		/// Empties the three row-keyed dictionaries before a scenario is loaded. The dictionaries
		/// are passed by ref, so the caller's own instances are the ones cleared.
		/// </summary>
		private void ClearDictionaryList(bool bReadOnly, ref Dictionary<int, stCaiwaInfo> caiwa_info_list, ref SortedDictionary<int, stLineInfo> line_info_list, ref SortedDictionary<int, PictureBox> image_info_list)
		{

			caiwa_info_list.Clear();
			line_info_list.Clear();

			// In read-only mode the picture boxes are left on pnlPhoto and not disposed. Only the
			// dictionary that refers to them is cleared.
			if (false == bReadOnly)
			{
				// The pictures of the image_info_list argument are removed and disposed.
				foreach (KeyValuePair<int, PictureBox> Original in image_info_list)
				{


					PictureBox pb = Original.Value;
					if (pb != null)
					{
						pnlPhoto.Controls.Remove(pb);
						pb.Dispose();
						pb = null;
					}
				}
			}

			// The picture dictionary is cleared in both modes, so after this call no row has a
			// picture entry.
			image_info_list.Clear();
		}

		/// <summary>
		/// シナリオ一覧外部起動（実行系）
		/// </summary>
		/// <returns></returns>
		public bool OpenSceList()
		{
			// Off the UI thread the whole call runs there, before the guard and its flag are set.
			if (this.InvokeRequired)
			{
				return (bool)this.Invoke(new OpenSceListCallback(this.OpenSceList));
			}
			// When a command is already running, the call returns false at once and leaves the
			// flag and the controls as they are.
			if (false != bIsCmdExec)
			{
				return false;
			}
			bool bResult = false;
			bIsCmdExec = true;

			// 送信中は、操作を無効
			EnabledControls(false);

			try
			{
				if (this.InvokeRequired)
				{
					this.Invoke(new OpenSceListCallback(this.OpenSceList));
				}
				else
				{
					GetSceList();
				}
			}
			catch (Exception ex)
			{
			}
			finally
			{
				// m_exec_cmd is cleared whether GetSceList returns normally or throws, because the
				// empty catch above swallows the exception.
				m_exec_cmd = string.Empty;
			}

			// The flag and the controls are restored only after GetSceList has finished, including
			// any dialogs and transfers started from it.
			bIsCmdExec = false;
			EnabledControls(true);
			return bResult;
		}

		/// <summary>
		/// シナリオ一覧取得（内部）
		/// </summary>
		internal void GetSceList()
		{
			// Fetches the scenario list and keeps showing the list dialog until the user either
			// opens a scenario or leaves the dialog without asking for an upload.
			try
			{
				if (this.InvokeRequired)
				{
					// m_exec_cmdは引き継ぐ
					this.Invoke(new GetSceListCallback(this.GetSceList));
				}
				else
				{
					ClearHttpRescode();

					// シナリオ一覧取得
					m_strPostdata = string.Empty;
					// Puts the request into list mode with an empty post body before the transfer
					// starts.
					m_clsActiveManager.SetQuery(true, "ReqMode_SceList", "");

					// When there is no connection, no request is sent and no dialog is shown; only
					// the finally block runs.
					if (true == m_bConnect)
					{
						StartCommunicat();

						// Keeps the UI responsive by pumping messages with DoEvents while
						// WaitHttpResponseThread reports that the response is still pending.
						while (true == WaitHttpResponseThread())
						{
							Application.DoEvents();
						}

						// Each pass shows the list dialog again. Upload, and a download that
						// returns false, fall through to another pass. Opening a scenario or any
						// other result leaves the loop.
						while (true)
						{
							SHOW_TODO showTodo = SHOW_TODO.SHOW_TODO_NONE;
							DrawSceList(ref showTodo);
							m_exec_cmd = string.Empty;

							if (SHOW_TODO.SHOW_TODO == showTodo)
							{
								DrawSce();
								break;
							}
							else if (SHOW_TODO.SHOW_TODO_UPLOAD == showTodo)
							{
								// The upload history is reset before DrawTodoUpload, so each
								// upload begins with a new CTodoRelaseInfo and no file path.
								m_todo_update_hist.todoInfo = new CTodoRelaseInfo();
								m_todo_update_hist.strPlrPath = string.Empty;

								DrawTodoUpload();
							}
							else if (SHOW_TODO.SHOW_TODO_DOWNLOAD == showTodo)
							{
								// A false result from the download list goes back to the scenario
								// list instead of opening a scenario.
								if (false == DrawTodoDownloadList())
								{
									continue;
								}

								DrawSce();
								break;
							}
							else
							{
								// This also covers the local-file case. OpenSceFile_2 has already
								// loaded the file inside DrawSceList, so nothing is left to fetch.
								break;
							}
						}
					}
				}
				return;
			}
			catch (Exception ex)
			{
				return;
			}
			finally
			{
				// Health checks are stopped and m_exec_cmd is cleared on every exit path,
				// including the early returns in the try block.
				m_clsHttpClient.SetStopHealthCheck(true);
				m_exec_cmd = string.Empty;
			}
		}

		/// <summary>
		/// シナリオを表示する
		/// </summary>
		internal void DrawSce()
		{
			// Downloads the scenario chosen in the list (m_nSelSceId) and shows it in dgvPrgList,
			// then refreshes the action label.
			try
			{
				if (this.InvokeRequired)
				{
					// m_exec_cmdは引き継ぐ
					this.Invoke(new DrawSceCallback(this.DrawSce));
				}
				else
				{
					// m_exec_cmd holds the request mode while the transfer runs and is cleared
					// once the wait loop ends.
					m_exec_cmd = REQ_MODE_SCE_DATA;

					ClearHttpRescode();

					// シナリオ取得
					m_strPostdata = string.Empty;
					m_clsActiveManager.SetQuery(true, "ReqMode_SceData", "");
					m_strPostdata = string.Empty;
					// The post body is SCE_SAVE_PARAM_ID followed by the decimal scenario ID. The
					// empty assignments just before it discard any earlier body.
					m_strPostdata = SCE_SAVE_PARAM_ID;
					m_strPostdata += m_nSelSceId.ToString();
					StartCommunicat();

					// Message pumping continues until the response thread finishes. Only after
					// that is the scenario file read below.
					while (true == WaitHttpResponseThread())
					{
						Application.DoEvents();
					}
					m_exec_cmd = string.Empty;
					m_clsHttpClient.SetStopHealthCheck(true);

					bool bReadOnly = false;
					bool bVisibleError = true;
					// The empty target name makes DrawSceData read the default temp file. The file
					// is loaded editable, errors are shown, and the result goes into the member
					// dictionaries.
					DrawSceData(dgvPrgList, bReadOnly, bVisibleError, ref m_caiwa_info_list, ref m_line_info_list, ref m_image_info_list, "");
					txtSceTitle.Text = m_strSelSceTitle;
					
					// Runs after the grid is filled so that lblAction describes the scenario that
					// was just loaded.
					DrawActionData();
				}
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// シナリオ一覧を表示する
		/// </summary>
		internal void DrawSceList(ref SHOW_TODO showTodo)
		{
			// Shows dlgSceList and reports the user's choice through showTodo. A Yes result loads
			// a local file directly.
			try
			{
				if (this.InvokeRequired)
				{
					// m_exec_cmdは引き継ぐ
					object[] args = { showTodo };
					// When the call is marshalled, the ref argument travels in the args array, and
					// Invoke writes the updated value back into args[0]. That is why it is copied
					// out after the call.
					this.Invoke(new DrawSceListCallback(this.DrawSceList), args);
					showTodo = (SHOW_TODO)args[0];
				}
				else
				{
					// Starts at SHOW_TODO_NONE, so Cancel or any unhandled dialog result leads
					// GetSceList out of its loop.
					showTodo = SHOW_TODO.SHOW_TODO_NONE;
					m_strSelSceTitle = string.Empty;

					m_dlgSceList = new dlgSceList(this);
					m_dlgSceList.m_bSapieVer = m_bSapieVerFive;
					m_dlgSceList.Owner = this;
					m_dlgSceList.StartPosition = FormStartPosition.CenterScreen;
					m_dlgSceList.OldVersion = m_bOldVersion;
					DialogResult result = m_dlgSceList.ShowDialog();

					// OK means a server scenario was picked. Its ID and title are stored for
					// DrawSce, and the upload and download flags decide the next step.
					if (DialogResult.OK == result)
					{
						Cursor.Current = Cursors.WaitCursor;
						m_nSelSceId = 0;
						m_strSelSceTitle = string.Empty;
						m_nSelSceId = m_dlgSceList.SceId;
						m_strSelSceTitle = m_dlgSceList.SceTitle;
						// When both flags are set, upload is chosen before download.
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
					else if (DialogResult.Yes == result)
					{
						// Yes means a local file was picked. The title comes from the file name
						// without its extension, the ID is set to 0, and the file is loaded
						// straight into the grid.
						Cursor.Current = Cursors.WaitCursor;
						m_nSelSceId = 0;
						m_strSelSceTitle = Path.GetFileNameWithoutExtension(m_dlgSceList.SelectedFileName);
						txtSceTitle.Text = m_strSelSceTitle;
						OpenSceFile_2(m_dlgSceList.SelectedFileName);
						InitActionInfo();
						// The -1 values put the action settings into an unset state, and the label
						// is cleared to match.
						m_action_info.nId = -1;
						m_action_info.nToDoInterval = -1;
						m_action_info.nRepeatInterval = -1;
						lblAction.Text = string.Empty;
					}

					// When the scenario that is currently selected was deleted in the dialog, the
					// selection and the action ID are cleared so that neither still refers to it.
					foreach (int id in m_dlgSceList.DeleteSceIdList)
					{
						if (m_nSelSceId == id)
						{
							m_nSelSceId = 0;
							m_strSelSceTitle = string.Empty;
							m_action_info.nId = -1;
							break;
						}
					}
					// The dialog is disposed and the field is set to null once its results have
					// been read, so a new dialog is created on each call.
					m_dlgSceList.Dispose();
					m_dlgSceList = null;
				}
			}
			catch (Exception ex)
			{
			}
		}

		internal void DrawActionData()
		{
			// Builds the text for lblAction from the trigger condition in m_action_info. joken
			// receives the condition text and joken2 receives a day-of-week and time prefix.
			if (this.InvokeRequired)
			{
				this.Invoke(new DrawActionDataCallback(this.DrawActionData));
			}
			else
			{
				string joken;
				string joken2;
				joken = string.Empty;
				joken2 = string.Empty;
				if ("HUMAN" == m_action_info.strCondition)
				{
					// User ID -1 shows the fallback face text, 0 shows the friend text, and any
					// other ID is looked up by name in m_user_info_list.
					if (-1 == m_action_info.nUserId)
					{
						joken = string.Format(ACTION_MSG_FMT_HUMAN, "誰かの顔");
					}
					else if (m_action_info.nUserId == 0)
					{
						joken = string.Format(ACTION_MSG_FMT_HUMAN, "ともだち");
					}
					else
					{
						m_action_info.strUserName = string.Empty;
						foreach (KeyValuePair<int, string> ID in m_user_info_list)
						{
							if (m_action_info.nUserId == ID.Key)
							{
								m_action_info.strUserName = ID.Value;
								joken = string.Format(ACTION_MSG_FMT_HUMAN, m_action_info.strUserName);
								break;
							}
						}

						// When the ID is not found in m_user_info_list, it is reset to -1 and the
						// fallback text is used, so the stored action no longer refers to the
						// missing user.
						if (string.Empty == m_action_info.strUserName)
						{
							m_action_info.nUserId = -1;
							joken = string.Format(ACTION_MSG_FMT_HUMAN, "誰かの顔");
						}
					}
				}
				else if ("TIME" == m_action_info.strCondition)
				{
					// When AND conditions are enabled, a TIME trigger goes into joken2 if a second
					// condition is set or a repeat interval is positive, so that text can be
					// placed before the second condition's text. A plain TIME trigger goes into
					// joken.
					if (true == CSapieVersion.IsEnableActionANDcondition)
					{
						if ("NONE" != m_action_info.strCondition2)
						{
							// Hour and minute strings are parsed to int before formatting. A
							// stored "07" is passed as 7, so the format alone decides how it
							// appears.
							joken2 = GetDOWStringForActionText() + string.Format(ACTION_MSG_FMT_TIME_FROMTO, (int.Parse(m_action_info.strHour)), (int.Parse(m_action_info.strMinute)), (int.Parse(m_action_info.strEndHour)), (int.Parse(m_action_info.strEndMinute)));
						}
						else if(0 < m_action_info.nRepeatInterval)
						{
							joken2 = GetDOWStringForActionText() + string.Format(ACTION_MSG_FMT_TIME_REPEAT, (int.Parse(m_action_info.strHour)), (int.Parse(m_action_info.strMinute)), (int.Parse(m_action_info.strEndHour)), (int.Parse(m_action_info.strEndMinute)));
						}
						else
						{
							joken = GetDOWStringForActionText() + string.Format(ACTION_MSG_FMT_TIME, (int.Parse(m_action_info.strHour)), (int.Parse(m_action_info.strMinute)));
						}
					}
					else
					{
						joken = string.Format(ACTION_MSG_FMT_TIME, (int.Parse(m_action_info.strHour)), (int.Parse(m_action_info.strMinute)));
					}
				}
				else if ("STANDUP" == m_action_info.strCondition)
				{
					// These triggers use fixed texts with no arguments.
					joken = string.Format(ACTION_MSG_FMT_STANDUP);
				}
				else if ("FALLDOWN" == m_action_info.strCondition)
				{
					joken = string.Format(ACTION_MSG_FMT_FALLDOWN);
				}
				else if ("PUSH_TOE" == m_action_info.strCondition)
				{
					joken = string.Format(ACTION_MSG_FMT_PUSH_TOE);
				}
				else
				{
					joken = string.Empty;
				}

				// The second condition is applied after the first, so for HUMAN, STANDUP or
				// PUSH_TOE it replaces whatever the first condition put in joken.
				if (true == CSapieVersion.IsEnableActionANDcondition)
				{
					if ("HUMAN" == m_action_info.strCondition2)
					{
						if (-1 == m_action_info.nUserId)
						{
							joken = string.Format(ACTION_MSG_FMT_HUMAN, "誰かの顔");
						}
						else if (m_action_info.nUserId == 0)
						{
							joken = string.Format(ACTION_MSG_FMT_HUMAN, "ともだち");
						}
						else
						{
							m_action_info.strUserName = string.Empty;
							foreach (KeyValuePair<int, string> ID in m_user_info_list)
							{
								if (m_action_info.nUserId == ID.Key)
								{
									m_action_info.strUserName = ID.Value;
									joken = string.Format(ACTION_MSG_FMT_HUMAN, m_action_info.strUserName);
									break;
								}
							}

							if (string.Empty == m_action_info.strUserName)
							{
								m_action_info.nUserId = -1;
								joken = string.Format(ACTION_MSG_FMT_HUMAN, "誰かの顔");
							}
						}
					}
					else if ("TIME" == m_action_info.strCondition2)
					{
						joken2 = GetDOWStringForActionText() + string.Format(ACTION_MSG_FMT_TIME_FROMTO, (int.Parse(m_action_info.strHour)), (int.Parse(m_action_info.strMinute)), (int.Parse(m_action_info.strEndHour)), (int.Parse(m_action_info.strEndMinute)));
					}
					else if ("STANDUP" == m_action_info.strCondition2)
					{
						joken = string.Format(ACTION_MSG_FMT_STANDUP);
					}
					else if ("PUSH_TOE" == m_action_info.strCondition2)
					{
						joken = string.Format(ACTION_MSG_FMT_PUSH_TOE);
					}
				}

				// joken2 comes first. For example, TIME with a second condition HUMAN and user 0
				// shows the day-of-week and from-to time text followed by the friend text.
				lblAction.Text = joken2 + joken;

				// The action that is now displayed is stored as m_org_action_info.
				m_org_action_info = m_action_info;
			}
		}

		/// <summary>
		/// シナリオデータを画面のグリッドに表示する
		/// </summary>
		/// <param name="grdData">データグリッド</param>
		/// <param name="bReadOnly">読み取り専用か</param>
		/// <param name="bVisibleError">エラーを表示するか</param>
		public void DrawSceData(DataGridView grdData, bool bReadOnly, bool bVisibleError, ref Dictionary<int, stCaiwaInfo> caiwa_info_list, ref SortedDictionary<int, stLineInfo> line_info_list, string strTargetFile = "")
		{
			// A new empty picture dictionary is passed in, so picture boxes created while loading
			// go into a list the caller never sees.
			SortedDictionary<int, System.Windows.Forms.PictureBox> dummyList = new SortedDictionary<int, PictureBox>();

			DrawSceData(grdData, bReadOnly, bVisibleError, ref caiwa_info_list, ref line_info_list, ref dummyList, strTargetFile);
		}

		public void DrawSceData(DataGridView grdData, bool bReadOnly, bool bVisibleError, ref Dictionary<int, stCaiwaInfo> caiwa_info_list, ref SortedDictionary<int, stLineInfo> line_info_list, ref SortedDictionary<int, System.Windows.Forms.PictureBox> image_info_list, string strTargetFile = "")
		{
			try
			{
				string strSceFile = string.Empty;
				// An empty target name selects the default file chottoscenario.plr in the temp
				// folder.
				if (0 == strTargetFile.Length)
				{
					strSceFile = Path.GetTempPath() + "\\chottoscenario.plr";
				}
				else
				{
					strSceFile = strTargetFile;
				}

				if (this.InvokeRequired)
				{
					// The original strTargetFile is passed on, so the UI-thread call works out the
					// file path again itself.
					this.Invoke(new DrawSceDataCallback(this.DrawSceData), new object[] { grdData, bReadOnly, bVisibleError, caiwa_info_list, line_info_list, image_info_list, strTargetFile });
				}
				else
				{
					// When the file does not exist, nothing is cleared and the grid keeps its
					// current rows.
					if (true == File.Exists(strSceFile))
					{
						m_line_info_list.Clear();
						OpenSceFile(strSceFile, grdData, bReadOnly, bVisibleError, ref caiwa_info_list, ref line_info_list, ref image_info_list);
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions from loading are written to the console and are not passed to the
				// caller.
				Console.WriteLine("{0}", ex.Message);
			}
		}

		/// <summary>
		/// シナリオデータ（ファイル）を画面のグリッドに表示する
		/// </summary>
		/// <param name="strSceFile">シナリオファイル</param>
		/// <param name="grdData">データグリッド</param>
		/// <param name="bReadOnly">読み取り専用か</param>
		/// <param name="bVisibleError">エラーを表示するか</param>
		internal void OpenSceFile(string strSceFile, DataGridView grdData, bool bReadOnly, bool bVisibleError, ref Dictionary<int, stCaiwaInfo> caiwa_info_list, ref SortedDictionary<int, stLineInfo> line_info_list, ref SortedDictionary<int, System.Windows.Forms.PictureBox> image_info_list)
		{
			// A pending cell edit is committed before the rows are cleared, so the edit never
			// lands on a row that has been removed.
			if (null != grdData.EditingControl)
			{
				grdData.EndEdit();
			}

			// Parses a tab-separated UTF-8 scenario file into grid rows and into the line, caiwa
			// and picture dictionaries, which are keyed by the row index returned from Rows.Add.
			StreamReader objReader = new StreamReader(strSceFile, Encoding.UTF8);

			string strLine;
			string strExecNo = "0";
			string strCmdTmp = string.Empty;
			string strParam = string.Empty;
			string strCmd;
			string strParamTmp;
			int nSplitPos;
			bool bResult = true;
			string[] stringSeparators = new string[] { "\t" };
			string[] lines;

			//String型の配列に格納する
			string strFormatVer = "none";

			//データグリッドビューの行数を指定する

			grdData.Rows.Clear();
			grdData.ClearSelection();

			// Read-only callers keep their picture boxes on pnlPhoto. In every case the three
			// dictionaries start out empty.
			ClearDictionaryList(bReadOnly, ref caiwa_info_list, ref line_info_list, ref image_info_list);
			// nCaiwaSet, strCaiwaYes and strCaiwaNo hold a question's pending yes and no jump
			// values until they are written as "yes,no" into that question's strQuestionJump.
			int nCaiwaSet = -1;
			string strCaiwaYes = string.Empty;
			string strCaiwaNo = string.Empty;
			while ((strLine = objReader.ReadLine()) != null)
			{
				bool bIsError = false;
				// The format is decided once, from the text before the first tab on the first
				// line, and then applies to every later line.
				if (strFormatVer == "none")
				{
					nSplitPos = strLine.IndexOf("\t");
					if(strLine.Substring(0, nSplitPos).Trim() != "1")
					{
						strFormatVer = "3.5";
					}
					else
					{
						strFormatVer = "3.5";
					}

				}

				if (strFormatVer == "3.4")
				{
					nSplitPos = strLine.IndexOf("\t");
					strCmdTmp = strLine.Substring(0, nSplitPos).Trim();
					strParamTmp = strLine.Substring(nSplitPos, strLine.Length - nSplitPos).Trim();
				}
				else
				{
					// Each line needs at least three fields: exec number, command token and
					// parameter. Shorter lines are skipped.
					lines = strLine.Split(stringSeparators, StringSplitOptions.None);
					if (lines.Length < 3)
					{
						continue;
					}
					strExecNo = lines[0];
					strCmdTmp = lines[1];
					strParamTmp = lines[2];
				}

				// Only lines whose exec number is below START_REPLY_YES_JUMP are turned into rows.
				// Other lines are skipped unless the question block below reads them directly.
				if(START_REPLY_YES_JUMP > int.Parse(strExecNo))
				{
					//通常のコマンド実行
					if (-1 != nCaiwaSet)
					{
						// When a jump pair is pending for row nCaiwaSet, it is written into that
						// row's caiwa entry before the next ordinary command, and then the pending
						// state is reset.
						string strCaiwaSetTmp = string.Empty;
						strCaiwaSetTmp += strCaiwaYes;
						strCaiwaSetTmp += ",";
						strCaiwaSetTmp += strCaiwaNo;

						if (true == caiwa_info_list.ContainsKey(nCaiwaSet))
						{
							stCaiwaInfo caiwaInfo = caiwa_info_list[nCaiwaSet];
							caiwaInfo.strQuestionJump = strCaiwaSetTmp;
							caiwa_info_list[nCaiwaSet] = caiwaInfo;
						}
					}
					nCaiwaSet = -1;
					strCaiwaYes = string.Empty;
					strCaiwaNo = string.Empty;

					// m_command_info_list maps display name to file token. The first key whose
					// value matches the token is used as the command name, and lines with an
					// unknown token are dropped.
					if (true == m_command_info_list.ContainsValue(strCmdTmp))
					{
						strCmd = m_command_info_list.FirstOrDefault(x => x.Value == strCmdTmp).Key;
						// Both neck command names are loaded as the relative neck command, NECKSP.
						if (EXEC_CMD_NAME_NECK == strCmd || EXEC_CMD_NAME_NECK_OLD == strCmd)
						{
							// シナリオ実行系のSAQファイルだとvol2用は首振りコマンド相対移動(SP)に統合されている
							strCmd = TinyCommandClient.frmTinyCommand.EXEC_CMD_NAME_NECKSP;
						}

						// A parameter that fails checkParam marks the row as an error but still
						// loads it.
						if (false == checkParam(strExecNo, strCmd, strParamTmp, true))
						{
							bIsError = true;
						}

						string strParamDisp = string.Empty;
						// The row is added with an empty parameter cell. The text for that cell is
						// filled in after SetDispParam has stored the parsed parameter.
						int nInsertRow = grdData.Rows.Add((object[])(new object[] { strExecNo, strCmd, strParamDisp }));

						// Error rows are shown in red, including when selected, only when
						// bVisibleError is set. bResult then triggers one summary message after
						// loading.
						if (true == bVisibleError)
						{
							if (true == bIsError)
							{
								grdData.Rows[nInsertRow].DefaultCellStyle.ForeColor = Color.Red;
								grdData.Rows[nInsertRow].DefaultCellStyle.SelectionForeColor = Color.Red;
								bResult = false;
							}
						}

						// The line entry starts with an empty parameter. SetDispParam fills it for
						// this row index, and the entry is read back to build the display text.
						stLineInfo cmdData = new stLineInfo();
						cmdData.nExecNo = int.Parse(strExecNo);
						cmdData.strCmd = strCmd;
						cmdData.strParam = string.Empty;
						m_line_info_list.Add(nInsertRow, cmdData);

						grdData.ClearSelection();
						grdData.CurrentCell = grdData[0, nInsertRow];

						SetDispParam(strCmd, strParamTmp, true, nInsertRow);
						cmdData = m_line_info_list[nInsertRow];
						GetDispParam(false, strCmd, cmdData.strParam, ref strParamDisp);

						grdData.Rows[nInsertRow].Cells[2].Value = strParamDisp;

						// A question line is followed in the file by its answer and jump lines,
						// which are read here directly instead of going through the outer loop.
						if (EXEC_CMD_NAME_QUESTION == strCmd)
						{
							bool isQuestEnd = false;
							stCaiwaInfo caiwaInfo;
							caiwaInfo = new stCaiwaInfo();
							string[] param = strParamTmp.Split(',');
							// The parameter must have exactly three comma-separated parts: the
							// question text, the yes jump line and the no jump line. Any other
							// count leaves the row without a caiwa entry.
							if (3 == param.Count())
							{
								caiwaInfo.strQuestion = param[0];
								caiwaInfo.nYesJumpLine = int.Parse(param[1]);
								caiwaInfo.nNoJumpLine = int.Parse(param[2]);
								caiwaInfo.strQuestionEndText = string.Empty;
								caiwaInfo.strQuestionJump = string.Empty;
								caiwaInfo.strYes = string.Empty;
								caiwaInfo.strNo = string.Empty;

								#region v5.12.0以降、もたれは添付文字をエンコードしたものを付与する
								// Among the m_aylstQuestionEnd entries whose second element ends
								// the question, the one that starts earliest (the longest matching
								// suffix) is replaced by that entry's first element. With the
								// question "abcXY" and entries {"E1","Y"} and {"E2","XY"}, the
								// matches start at 4 and 3, so the result is "abcE2".
								int nFindMyoraeru = -1;
								foreach (string[] strQuestionEndText in m_aylstQuestionEnd)
								{
									if (0 < strQuestionEndText.Count())
									{
										if (caiwaInfo.strQuestion.EndsWith(strQuestionEndText[1]))
										{
											int nEndPos = caiwaInfo.strQuestion.LastIndexOf(strQuestionEndText[1]);
											if (-1 < nEndPos)
											{
												if ((nEndPos < nFindMyoraeru) || (-1 == nFindMyoraeru))
												{
												nFindMyoraeru = nEndPos;
												caiwaInfo.strQuestionEndText = strQuestionEndText[0];
												}
											}
										}
									}
								}
								if (-1 < nFindMyoraeru)
								{
									caiwaInfo.strQuestion = caiwaInfo.strQuestion.Substring(0, nFindMyoraeru);
									caiwaInfo.strQuestion += caiwaInfo.strQuestionEndText;
								}
								#endregion

								// The next four lines are, in order: the yes text, the yes jump,
								// the no text and the no jump. A line with fewer than three fields
								// ends the question early, and no caiwa entry is stored for it.
								if ((strLine = objReader.ReadLine()) != null)
								{
									lines = strLine.Split(stringSeparators, StringSplitOptions.None);
									if (lines.Length < 3)
									{
										continue;
									}
									caiwaInfo.strYes = lines[2];
								}

								if ((strLine = objReader.ReadLine()) != null)
								{
									lines = strLine.Split(stringSeparators, StringSplitOptions.None);
									if (lines.Length < 3)
									{
										continue;
									}
									strCaiwaYes = lines[2];
								}
								
								if ((strLine = objReader.ReadLine()) != null)
								{
									lines = strLine.Split(stringSeparators, StringSplitOptions.None);
									if (lines.Length < 3)
									{
										continue;
									}
									// When an END line comes where the no text is expected, the no
									// text is read from the line after it instead, and one extra
									// line is skipped at the end of the block.
									if (EXEC_CMD_END == lines[1])
									{
										isQuestEnd = true;
										if ((strLine = objReader.ReadLine()) != null)
										{
											lines = strLine.Split(stringSeparators, StringSplitOptions.None);
											if (lines.Length < 3)
											{
												continue;
											}
											caiwaInfo.strNo = lines[2];
										}
									}
									else
									{
										caiwaInfo.strNo = lines[2];
									}
								}

								if ((strLine = objReader.ReadLine()) != null)
								{
									lines = strLine.Split(stringSeparators, StringSplitOptions.None);
									if (lines.Length < 3)
									{
										continue;
									}
									strCaiwaNo = lines[2];
								}
								// 選択肢ブロック終端の'4'情報まで読んでしまう
								if (isQuestEnd)
								{
									// Reads the closing line of the choice block so that the outer
									// loop does not treat it as a command.
									strLine = objReader.ReadLine();
								}
								else if (string.Empty != strCaiwaYes && string.Empty != strCaiwaNo)
								{
									// When both jumps were read, they are stored at once as
									// "yes,no" and nothing is left pending. Otherwise the pending
									// state is simply cleared.
									string strCaiwaSet = string.Empty;
									strCaiwaSet += strCaiwaYes;
									strCaiwaSet += ",";
									strCaiwaSet += strCaiwaNo;

									caiwaInfo.strQuestionJump = strCaiwaSet;
									nCaiwaSet = -1;
									strCaiwaYes = string.Empty;
									strCaiwaNo = string.Empty;
								}
								else
								{
									nCaiwaSet = -1;
									strCaiwaYes = string.Empty;
									strCaiwaNo = string.Empty;
								}

								// The caiwa entry is keyed by this question's row, and the grid
								// shows the question text instead of the display parameter.
								caiwa_info_list[nInsertRow] = caiwaInfo;
								grdData.Rows[nInsertRow].Cells[2].Value = caiwaInfo.strQuestion;
							}
						}
						else if (EXEC_CMD_NAME_PHOTO == strCmd)
						{
							// A photo row gets a hidden PictureBox with the placeholder image. It
							// copies the location and size of pbPhoto, is added to pnlPhoto and is
							// stored under the row index.
							if (false == image_info_list.ContainsKey(nInsertRow))
							{
								System.Windows.Forms.PictureBox picImage = new System.Windows.Forms.PictureBox();
								((System.ComponentModel.ISupportInitialize)(picImage)).BeginInit();

								picImage.Image = global::TinyCommandClient.Properties.Resources.InitialImage;
								picImage.Location = pbPhoto.Location;
								picImage.Name = "pic" + nInsertRow.ToString();
								picImage.Size = pbPhoto.Size;
								picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
								picImage.TabStop = false;
								picImage.Visible = false;

								pnlPhoto.Controls.Add(picImage);
								((System.ComponentModel.ISupportInitialize)(picImage)).EndInit();

								image_info_list.Add(nInsertRow, picImage);
							}
						}
					}
				}
			}
			// The reader is closed here. An exception thrown above skips this step.
			objReader.Close();
			objReader.Dispose();

			// A pending jump pair left over when the file ends is written as well, but only when
			// both of its values are non-empty.
			if (-1 != nCaiwaSet && string.Empty != strCaiwaYes && string.Empty != strCaiwaNo)
			{
				string strCaiwaSetTmp = string.Empty;
				strCaiwaSetTmp += strCaiwaYes;
				strCaiwaSetTmp += ",";
				strCaiwaSetTmp += strCaiwaNo;

				if (true == caiwa_info_list.ContainsKey(nCaiwaSet))
				{
					stCaiwaInfo caiwaInfo = caiwa_info_list[nCaiwaSet];
					caiwaInfo.strQuestionJump = strCaiwaSetTmp;
					caiwa_info_list[nCaiwaSet] = caiwaInfo;
				}
			}

			grdData.ClearSelection();
			// When the grid has rows, the first one becomes current and selected.
			if (0 < grdData.Rows.Count)
			{
				grdData.CurrentCell = grdData.Rows[0].Cells[0];
				grdData.Rows[0].Selected = true;
			}
			
			if (true == bVisibleError)
			{
				if (false == bResult)
				{
					MessageBox.Show("設定内容に誤りがあります。\r\n赤文字で表示された設定内容を確認してください。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

			// The history list and both history positions are reset, so they start empty for the
			// newly loaded rows.
			listHitoryML.Clear();
			iHistPosML = -1;
			iSavePosML = -1;

			// Rows are recorded in the m_line_info_list field, and the ref argument is pointed at
			// that same dictionary, so afterwards the caller and the form share one instance.
			line_info_list = m_line_info_list;
		}

		/// <summary>
		/// Loads a local scenario file into dgvPrgList and the member dictionaries. It shows errors
		/// in every case and adapts parameters from older file layouts, and it has no handling for
		/// question blocks.
		/// </summary>
		private void OpenSceFile_2(string strSceFile)
		{
			if (null != dgvPrgList.EditingControl)
			{
				dgvPrgList.EndEdit();
			}

			StreamReader objReader = new StreamReader(strSceFile, Encoding.UTF8);

			string strLine;
			string strExecNo = "0";
			string strCmdTmp = string.Empty;
			string strCmd;
			string strParamTmp;
			int nSplitPos;
			int nExecNoTmp = 0;
			bool bResult = true;
			string[] stringSeparators = new string[] { "\t" };
			string[] lines;

			//String型の配列に格納する
			string strFormatVer = "none";

			//データグリッドビューの行数を指定する
			dgvPrgList.Rows.Clear();

			bool bReadOnly = false;

			// Loads in editable mode, so picture boxes from the previous scenario are removed from
			// pnlPhoto and disposed.
			ClearDictionaryList(bReadOnly, ref m_caiwa_info_list, ref m_line_info_list, ref m_image_info_list);

			while ((strLine = objReader.ReadLine()) != null)
			{
				bool bIsError = false;
				// In this method, a first field other than "1" selects the layout without exec
				// numbers, and "1" selects the tab-separated layout.
				if (strFormatVer == "none")
				{
					nSplitPos = strLine.IndexOf("\t");
					if (strLine.Substring(0, nSplitPos).Trim() != "1")
					{
						strFormatVer = "3.4";
					}
					else
					{
						strFormatVer = "3.5";
					}
				}

				if (strFormatVer == "3.4")
				{
					nSplitPos = strLine.IndexOf("\t");
					// Without exec numbers in the file, lines are numbered 10, 20, 30 in order of
					// reading.
					nExecNoTmp += 10;
					strExecNo = nExecNoTmp.ToString();
					strCmdTmp = strLine.Substring(0, nSplitPos).Trim();
					strParamTmp = strLine.Substring(nSplitPos, strLine.Length - nSplitPos).Trim();
				}
				else
				{
					lines = strLine.Split(stringSeparators, StringSplitOptions.None);
					if (lines.Length < 3)
					{
						continue;
					}
					// The file's exec number is multiplied by ten. "3\tX\tp" becomes exec number
					// 30, and the START_REPLY_YES_JUMP check below uses the scaled value.
					nExecNoTmp = (int.Parse(lines[0]) * 10);
					strExecNo = nExecNoTmp.ToString();
					strCmdTmp = lines[1];
					strParamTmp = lines[2];
				}

				if (START_REPLY_YES_JUMP > int.Parse(strExecNo))
				{
					if (true == m_command_info_list.ContainsValue(strCmdTmp))
					{
						strCmd = m_command_info_list.FirstOrDefault(x => x.Value == strCmdTmp).Key;
						// Parameters are adapted per command. Motion, sound and app-launch
						// parameters are cleared, and the others go through their convertParam
						// helper.
						if (EXEC_CMD_NAME_MOTION == strCmd)
						{
							strParamTmp = "";
						}
						else if (EXEC_CMD_NAME_NECKSP == strCmd)
						{
							//from 2.0.0 3 params
							string[] param = strParamTmp.Split(',');
							// A NECKSP parameter is converted only when it has exactly three
							// comma-separated fields. Any other count clears it.
							if (3 == param.Length)
							{
								strParamTmp = convertParamNeckSp(strParamTmp);
							}
							else
							{
								strParamTmp = "";
							}
						}
						else if (EXEC_CMD_NAME_NECK == strCmd || EXEC_CMD_NAME_NECK_OLD == strCmd)
						{
							// Old neck commands get their parameter converted and are renamed to
							// NECKSP.
							strParamTmp = convertParamNeck(strParamTmp);
							strCmd = TinyCommandClient.frmTinyCommand.EXEC_CMD_NAME_NECKSP;
						}
						else if (EXEC_CMD_NAME_SOUND == strCmd)
						{
							strParamTmp = "";
						}
						else if (EXEC_CMD_NAME_VOLUME == strCmd)
						{
							strParamTmp = convertParamVolume(strParamTmp);
						}
						else if (EXEC_CMD_NAME_LISTEN == strCmd)
						{
							//from 2.2.0 1 params
							//from 3.0.0 1 params
							//from 4.7.0 gucchoki support
							strParamTmp = convertParamListen(strParamTmp);
						}
						else if (EXEC_CMD_NAME_PAUSE == strCmd)
						{
							strParamTmp = convertParamPause(strParamTmp);
						}
						else if (EXEC_CMD_NAME_WALK == strCmd)
						{
							//from 3.0.0 5 params
							//from 4.7.0 2 mot support
							strParamTmp = convertParamWalk(strParamTmp);
						}
						else if (EXEC_CMD_NAME_TURN == strCmd)
						{
							//from 3.0.0 3 params
							strParamTmp = convertParamTurn(strParamTmp);
						}
						else if (EXEC_CMD_NAME_EXEC_APP == strCmd)
						{
							strParamTmp = ""; // ignore param
						}

						// checkParam is called with false here, whereas OpenSceFile passes true.
						if (false == checkParam(strExecNo, strCmd, strParamTmp, false))
						{
							bIsError = true;
						}

						string strParamDisp = string.Empty;
						int nInsertRow = dgvPrgList.Rows.Add((object[])(new object[] { strExecNo, strCmd, strParamDisp }));

						if (true == bIsError)
						{
							dgvPrgList.Rows[nInsertRow].DefaultCellStyle.ForeColor = Color.Red;
							dgvPrgList.Rows[nInsertRow].DefaultCellStyle.SelectionForeColor = Color.Red;
							bResult = false;
						}

						stLineInfo cmdData = new stLineInfo();
						cmdData.nExecNo = int.Parse(strExecNo);
						cmdData.strCmd = strCmd;
						cmdData.strParam = string.Empty;
						m_line_info_list.Add(nInsertRow, cmdData);

						dgvPrgList.ClearSelection();
						dgvPrgList.CurrentCell = dgvPrgList[0, nInsertRow];

						SetDispParam(strCmd, strParamTmp, true, nInsertRow);
						cmdData = m_line_info_list[nInsertRow];
						GetDispParam(false, strCmd, cmdData.strParam, ref strParamDisp);

						dgvPrgList.Rows[nInsertRow].Cells[2].Value = strParamDisp;

						// Picture boxes are created the same way as in OpenSceFile, but they go
						// into m_image_info_list.
						if (EXEC_CMD_NAME_PHOTO == strCmd)
						{
							if (false == m_image_info_list.ContainsKey(nInsertRow))
							{
								System.Windows.Forms.PictureBox picImage = new System.Windows.Forms.PictureBox();
								((System.ComponentModel.ISupportInitialize)(picImage)).BeginInit();

								picImage.Image = global::TinyCommandClient.Properties.Resources.InitialImage;
								picImage.Location = pbPhoto.Location;
								picImage.Name = "pic" + nInsertRow.ToString();
								picImage.Size = pbPhoto.Size;
								picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
								picImage.TabStop = false;
								picImage.Visible = false;

								pnlPhoto.Controls.Add(picImage);
								((System.ComponentModel.ISupportInitialize)(picImage)).EndInit();

								m_image_info_list.Add(nInsertRow, picImage);
							}
						}
						

						// This repeats the red error styling applied above; the result is the
						// same.
						if (true == bIsError)
						{
							dgvPrgList.Rows[nInsertRow].DefaultCellStyle.ForeColor = Color.Red;
							dgvPrgList.Rows[nInsertRow].DefaultCellStyle.SelectionForeColor = Color.Red;
							bResult = false;
						}
					} 
				}
			}
			objReader.Close();
			objReader.Dispose();
			dgvPrgList.ClearSelection();
			if (0 < dgvPrgList.Rows.Count)
			{
				dgvPrgList.CurrentCell = dgvPrgList.Rows[0].Cells[0];
				dgvPrgList.Rows[0].Selected = true;
			}
			
			// A single summary message follows loading when any row failed checkParam.
			if (false == bResult)
			{
				MessageBox.Show("設定内容に誤りがあります。\r\n赤文字で表示された設定内容を確認してください。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			// The history list and both history positions are reset, as after any scenario load.
			listHitoryML.Clear();
			iHistPosML = -1;
			iSavePosML = -1;
		}
	}
}
