/*
 * Builds a download to-do list from folders under the temp directory, and runs part of the command
 * editor form: grid selection, test picture slots, the action-condition dialog and its summary
 * label, control visibility, and the display text for each command line. SetDownloadTodoList walks
 * the folder tree and hands each file to LoadDownloadTodoFile, which fills a task by ref: XML
 * files are deserialized and .plr files only have their path recorded. Grid handlers share
 * m_line_info_list, which is keyed by the row index of dgvPrgList, so rows and entries must stay
 * aligned. GetDispParam picks one GetDispParam* helper by command name. Each helper first empties
 * the output, splits the comma-separated parameters, and then uses a default or leaves the output
 * empty when the flag marks the parameters invalid or the part count does not match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace TinyCommandClient
{
    public partial class frmTinyCommand : Form
    {
		/// <summary>
		/// Appends one stTodoReleaseInfo to m_todo_download_list for each folder at any depth below
		/// each direct child of download_todo. The direct children produce no task of their own.
		/// The list is not cleared first, so a second call adds the same tasks again. An access
		/// error inside one child's tree is logged, ends the scan of that tree, and lets the next
		/// child continue.
		/// </summary>
		private void SetDownloadTodoList()
		{
			// When the folder is missing, Exists is false and nothing is added.
			DirectoryInfo todoDirInfo = new DirectoryInfo(Path.Combine(Path.GetTempPath(),"download_todo"));

			try
			{
				if( true == todoDirInfo.Exists )
				{
					foreach( DirectoryInfo subdir in todoDirInfo.EnumerateDirectories("*") )
					{
						try
						{
							// With AllDirectories, every folder below is visited on its own, and
							// its task reads only the files directly in it.
							foreach( var charedir in subdir.EnumerateDirectories( "*" , SearchOption.AllDirectories ) )
							{
								// The task is passed by ref to the loaders, so their field
								// assignments reach this local before it is added to the list.
								stTodoReleaseInfo task = new stTodoReleaseInfo();

								foreach( var file in charedir.EnumerateFiles( "*" ) )
								{
									try
									{
										Console.WriteLine("{0}",file.FullName);

										// Files are read in enumeration order. If a folder holds
										// two .xml or two .plr files, the later file overwrites
										// the field set by the earlier one.
										LoadDownloadTodoFile( file.FullName, ref task );
									}
									catch( UnauthorizedAccessException e )
									{
										Console.WriteLine( "UnAuthFile: {0}", e.Message );
									}
								}

								// A task is added even when its folder holds no matching file; its
								// fields then keep their initial values.
								m_todo_download_list.Add( task );
							}
						}
						catch( UnauthorizedAccessException e )
						{
							Console.WriteLine( "UnAuthSubDir: {0}", e.Message );
						}
					}
				}
			}
			catch( System.IO.DirectoryNotFoundException e )
			{
				Console.WriteLine("{0}",e.Message);
			}
			catch( UnauthorizedAccessException e )
			{
				Console.WriteLine( "UnAuthDir: {0}", e.Message );
			}
			catch( System.IO.PathTooLongException e )
			{
				Console.WriteLine("{0}",e.Message);
			}
		}

		/// <summary>
		/// The extension includes the dot and is compared case-insensitively, so "a.XML" takes the
		/// XML path. A file with no extension, or any other extension, is only logged to the
		/// console and leaves the task unchanged.
		/// </summary>
		private void LoadDownloadTodoFile( string strFilePath , ref stTodoReleaseInfo todoReleaseInfo )
		{
			string extension = System.IO.Path.GetExtension( strFilePath );

			if( 0 == string.Compare( extension , ".xml" , true ) )
			{
				LoadTodoReleaseXml( strFilePath , ref todoReleaseInfo );

				return;
			}
			else
			if( 0 == string.Compare( extension , ".plr" , true ) )
			{
				LoadTodoReleasePlr( strFilePath , ref todoReleaseInfo );

				return;
			}

			Console.WriteLine( "不明なファイル:{0}" , strFilePath );
		}

		private void LoadTodoReleaseXml( string strFilePath , ref stTodoReleaseInfo todoReleaseInfo )
		{
			try
			{
				using( FileStream fsXml = new FileStream( strFilePath , FileMode.Open ) )
				{
					XmlSerializer srlz = new XmlSerializer( typeof(CTodoRelaseInfo) );

					todoReleaseInfo.todoInfo = ( CTodoRelaseInfo )srlz.Deserialize( fsXml );
				}
			}
			catch(Exception e)
			{
				Console.WriteLine("{0}",e.Message);
			}
		}

		/// <summary>
		/// Only the path is stored; the .plr file itself is not opened here.
		/// </summary>
		private void LoadTodoReleasePlr( string strFilePath , ref stTodoReleaseInfo todoReleaseInfo )
		{
			try
			{
				todoReleaseInfo.strPlrPath = strFilePath;
			}
			catch(Exception e)
			{
				Console.WriteLine("{0}",e.Message);
			}
		}
		// 実施テーマを選択して表示したときのエントリポイント
		private void grdExecApp_SelectionChanged(object sender, EventArgs e)
		{
			// Acts only when both grids have a selection and the selected program row holds the
			// exec-app command. The chosen app row is then written into that line's parameter as
			// "id,description": DataId 12 with Description "Quiz" gives "12,Quiz". If the
			// description contains a comma, the parameter splits into more than two parts, and
			// GetDispParamExecApp then shows nothing.
			if (grdExecApp != null)
			{
				if ((0 < grdExecApp.SelectedRows.Count) && (0 < dgvPrgList.SelectedRows.Count))
				{
					int nIndex = dgvPrgList.SelectedRows[0].Index;

					if (m_line_info_list.ContainsKey(nIndex))
					{
						string strCmd = m_line_info_list[nIndex].strCmd;

						if (EXEC_CMD_NAME_EXEC_APP == strCmd)
						{
							grdExecApp.Height = 380;
							grdExecApp.Width = 426;
							CDataGridViewRow row = (CDataGridViewRow)grdExecApp.SelectedRows[0];

							// The entry is read out, changed, and stored back under the same key,
							// so the dictionary holds the new parameter.
							stLineInfo info = m_line_info_list[nIndex];
							info.strParam = row.DataId.ToString();
							info.strParam += ",";
							info.strParam += row.Description;
							m_line_info_list[nIndex] = info;
							DispParam(info.strParam);

							if (0 < dgvPrgList.SelectedRows.Count)
							{
								dgvPrgList.SelectedRows[0].DefaultCellStyle.ForeColor = Color.Black;
								dgvPrgList.SelectedRows[0].DefaultCellStyle.SelectionForeColor = Color.Black;
								SetDefaultCellStyle();
							}
						}
					}
				}

				// The grid size is set again on every selection change, including when no row
				// matched.
				grdExecApp.Height = 380;
				grdExecApp.Width = 426;
			}
		}

		/// <summary>
		/// Re-invokes itself on the UI thread when called from another thread. It then maps
		/// m_nPreviewLine, which must be above 0, through m_preview_line_list to a grid row and
		/// selects and scrolls to that row. Nothing changes when that row is already selected. Any
		/// exception, such as a row index beyond the grid, is swallowed.
		/// </summary>
		internal void SelectPrgList()
		{
			try
			{
				if (true == this.InvokeRequired)
				{
					this.Invoke(new SelectPrgListCallback(SelectPrgList));
				}
				else
				{
					if ((0 < m_nPreviewLine) && (m_preview_line_list.ContainsKey(m_nPreviewLine)))
					{
						int nCurrentline = m_preview_line_list[m_nPreviewLine];
						int nRowIndex = -1;

						if (0 < dgvPrgList.SelectedRows.Count)
						{
							nRowIndex = dgvPrgList.SelectedRows[0].Index;
						}

						if (nCurrentline != nRowIndex)
						{
							// CurrentCell moves the current row, Selected highlights it, and
							// FirstDisplayedScrollingRowIndex brings it into view at the top.
							dgvPrgList.CurrentCell = dgvPrgList[0, nCurrentline];
							dgvPrgList.Rows[nCurrentline].Selected = true;
							dgvPrgList.FirstDisplayedScrollingRowIndex = nCurrentline;
							dgvPrgList.Select();
							dgvPrgList.SelectedRows[0].Cells[1].Style.SelectionForeColor = Color.Black;
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void btnTest1_Click(object sender, EventArgs e)
		{
			// With chkTest checked, shows only slot 0. Otherwise it does nothing, since slot 0 is
			// never loaded by these buttons.
			if (chkTest.Checked == true)
			{
				VisiblePicture(0);
			}
		}

		private void btnTest2_Click(object sender, EventArgs e)
		{
			// Checked shows slot 1; unchecked creates slot 1 from a fixed image file.
			if (chkTest.Checked == true)
			{
				VisiblePicture(1);
			}
			else
			{
				AddPicture(1, @"C:\Users\sampleuser\Desktop\NEC_1216.jpg");
			}
		}

		private void btnTest3_Click(object sender, EventArgs e)
		{
			// Same as the slot 1 button, but for slot 2 with a different fixed file.
			if (chkTest.Checked == true)
			{
				VisiblePicture(2);
			}
			else
			{
				AddPicture(2, @"C:\Users\sampleuser\Desktop\NEC_1283.jpg");
			}
		}

		/// <summary>
		/// Hides pbPhoto and places a new hidden PictureBox at the same position and size in
		/// pnlPhoto, registered under index. It then loads the file into pbPhoto and gives the new
		/// box a clone of that image. An empty file leaves the new box showing InitialImage. The
		/// box is registered before the file is opened, so a missing file throws after
		/// registration.
		/// </summary>
		private void AddPicture(int index, string file)
		{
			pbPhoto.Visible = false;

			PictureBox newPb = new PictureBox();
			((System.ComponentModel.ISupportInitialize)(newPb)).BeginInit();
			newPb.Image = TinyCommandClient.Properties.Resources.InitialImage;
			newPb.Location = pbPhoto.Location;
			newPb.Name = "pic" + index.ToString();
			newPb.Size = pbPhoto.Size;
			newPb.SizeMode = PictureBoxSizeMode.StretchImage;
			newPb.TabStop = false;
			newPb.Visible = false;
			pnlPhoto.Controls.Add(newPb);
			((System.ComponentModel.ISupportInitialize)(newPb)).EndInit();

			m_image_info_list[index] = newPb;

			// The file is opened here only to test its length; the image bytes are read again
			// separately below.
			FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
			if (0 < fs.Length)
			{
				// The image keeps its own copy of the bytes, which it reads while it lives.
				pbPhoto.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(file)));

				if (m_image_info_list.ContainsKey(index))
				{
					PictureBox pic = m_image_info_list[index];
					// Cloning gives the slot its own Image, independent of pbPhoto.Image, which
					// the next call replaces.
					pic.Image = (Image)pbPhoto.Image.Clone();
					m_image_info_list[index] = pic;
				}
			}
			fs.Close();
		}

		/// <summary>
		/// Shows only the box stored under index and hides every other box. An index with no entry
		/// hides them all.
		/// </summary>
		private void VisiblePicture(int index)
		{
			foreach (KeyValuePair<int, PictureBox> pair in m_image_info_list)
			{
				PictureBox pic = pair.Value;

				if (index == pair.Key)
				{
					pic.Visible = true;
				}
				else
				{
					pic.Visible = false;
				}
			}
		}

		/// <summary>
		/// Takes every box out of pnlPhoto and disposes it, then empties the map, so slots must be
		/// added again before VisiblePicture shows anything.
		/// </summary>
		private void btnTest4_Click(object sender, EventArgs e)
		{
			foreach (KeyValuePair<int, PictureBox> pair in m_image_info_list)
			{
				PictureBox pic = pair.Value;
				if (null != pic)
				{
					pnlPhoto.Controls.Remove(pic);
					pic.Dispose();
					pic = null;
				}
			}

			m_image_info_list.Clear();
		}

		private void tmDebug_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Skipped while a command is executing, so preview requests do not overlap a running
			// command.
			if (bIsCmdExec == true)
			{
				return;
			}

			// Commits a cell still being edited, so the preview sees the typed value.
			if (null != dgvPrgList.EditingControl)
			{
				dgvPrgList.EndEdit();
			}

			// btnRun_Click reads m_exec_cmd, so the preview mode is set only for this call and
			// cleared afterwards.
			m_exec_cmd = REQ_MODE_PREVIEW;
			btnRun_Click(sender, e);
			m_exec_cmd = string.Empty;
		}

		private void txtQuestion_MouseClick(object sender, MouseEventArgs e)
		{
			SelectedQuestionText();
		}

		private void txtQuestion_KeyUp(object sender, KeyEventArgs e)
		{
			Keys keyCode = e.KeyCode;

			// Only arrow keys re-check the selection. Holding Shift asks for an exact caret match,
			// so extending a selection outward does not snap it.
			if ((keyCode == Keys.Left) || (keyCode == Keys.Right) || (keyCode == Keys.Up) || (keyCode == Keys.Down))
			{
				bool bEqual = false;
				if (true == e.Shift)
				{
					bEqual = true;
				}

				SelectedQuestionText(bEqual);
			}
		}

		private void txtQuestion_KeyDown(object sender, KeyEventArgs e)
		{
			Keys keyCode = e.KeyCode;

			// Selects the end-text region when the caret sits exactly at its start, cuts it, and
			// then clears the clipboard so the removed text is not left there.
			if (keyCode == Keys.Delete)
			{
				SelectedQuestionText(true);
				txtQuestion.Cut();
				Clipboard.Clear();
			}
		}

		/// <summary>
		/// Finds the last occurrence of strQuestionEndText in the selected row's stored question
		/// and selects from there to the end. This happens when the caret is past that point, or
		/// exactly at it when bEqual is set. Example: question "Do you like cats? yes/no" with end
		/// text "yes/no" gives start 18. A caret at 20 then selects 6 characters from 18, while
		/// with bEqual only a caret at 18 does. Positions come from the stored string, so they
		/// assume txtQuestion shows that same text.
		/// </summary>
		private void SelectedQuestionText(bool bEqual = false)
		{
			if (0 < dgvPrgList.SelectedRows.Count)
			{
				int nRow = dgvPrgList.SelectedRows[0].Index;

				stCaiwaInfo caiwaInfo = m_caiwa_info_list[nRow];

				bool bIsSelect = false;

				if (string.Empty != caiwaInfo.strQuestionEndText)
				{
					int nStartIndex = caiwaInfo.strQuestion.LastIndexOf(caiwaInfo.strQuestionEndText);

					if (-1 < nStartIndex)
					{
						if (false == bEqual)
						{
							if (nStartIndex < txtQuestion.SelectionStart)
							{
								bIsSelect = true;
							}
						}
						else
						{
							if (nStartIndex == txtQuestion.SelectionStart)
							{
								bIsSelect = true;
							}
						}

						if (true == bIsSelect)
						{
							int nSelectLength = caiwaInfo.strQuestion.Length - nStartIndex;
							txtQuestion.Select(nStartIndex, nSelectLength);
							txtQuestion.SelectionStart = nStartIndex;
						}
					}
				}
			}
		}

		private void btnQuestionEnd_Click(object sender, EventArgs e)
		{
			ShowQuestionEndDlg();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			m_preview_line_list.Clear();
			dgvPrgList.ClearSelection();
			m_preview_line_list.Add(1, 0);
			m_nPreviewLine = 1;
			SelectPrgList();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			m_imgline = 1;
			DrawImageData();
		}

		/* 行動指定リンラベルのクリックイベント */
		private void lblActionBtn_Click(object sender, EventArgs e)
		{
			// Starts the gradation and wait cursor, then opens dlgAction just right of
			// lblActionBtn with a 2-pixel gap, level with lblLine1, seeded from m_action_info.
			// Only OK copies the dialog values back. The label text below is rebuilt on both OK
			// and cancel.
			string strActionMessage = string.Empty;
			string strActionMessageTime = string.Empty;
			this.Cursor = Cursors.WaitCursor;
			Color color = default(Color);
			StartGradation(ref color);

			if (m_bSupportDOW)
			{
				Console.WriteLine("PALROは曜日対応してます");
			}
			else
			{
				Console.WriteLine("PALROは曜日対応してない");
			}

			using (dlgAction dlg = new dlgAction(this))
			{
				dlg.Owner = this;
				System.Drawing.Size size = dlg.Size;
				dlg.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				System.Drawing.Point ptAct = this.lblActionBtn.PointToScreen(new System.Drawing.Point(0, 0));
				System.Drawing.Point ptLine1 = this.lblLine1.PointToScreen(new System.Drawing.Point(0, 0));
				int dlgAntX = ptAct.X + this.lblActionBtn.Width + 2;
				int dlgAntY = ptLine1.Y;
				dlg.Location = new System.Drawing.Point(dlgAntX, dlgAntY);
				dlg.Size = new System.Drawing.Size(size.Width, size.Height);
				dlg.ActionCondition = m_action_info.strCondition;
				dlg.ActionHour = m_action_info.strHour;
				dlg.ActionMinute = m_action_info.strMinute;
				dlg.ActionUserId = m_action_info.nUserId;
				dlg.OldVersion = m_bOldVersion;
				dlg.ActionToDoInterval = m_action_info.nToDoInterval;

				dlg.ActionCondition2 = m_action_info.strCondition2;
				dlg.ActionEndHour = m_action_info.strEndHour;
				dlg.ActionEndMinute = m_action_info.strEndMinute;

				dlg.ActionRepeatInterval = m_action_info.nRepeatInterval;

				dlg.ActionDOW = m_action_info.nDOW;
				dlg.SupportDOW = m_bSupportDOW;

				if (DialogResult.OK == dlg.ShowDialog())
				{
					m_action_info.strCondition = dlg.ActionCondition;
					m_action_info.strHour = dlg.ActionHour;
					m_action_info.strMinute = dlg.ActionMinute;
					m_action_info.nUserId = dlg.ActionUserId;
					m_action_info.strUserName = dlg.ActionUserName;
					m_action_info.nToDoInterval = dlg.ActionToDoInterval;

					m_action_info.strEndHour = dlg.ActionEndHour;
					m_action_info.strEndMinute = dlg.ActionEndMinute;

					m_action_info.strCondition2 = dlg.ActionCondition2;

					m_action_info.nRepeatInterval = dlg.ActionRepeatInterval;

					m_action_info.nDOW = dlg.ActionDOW;
				}

				// The first time a condition other than NONE is chosen, an id of -1 becomes 0.
				// While the condition stays NONE, -1 is kept.
				if (("NONE" != m_action_info.strCondition) && (-1 == m_action_info.nId))
				{
					m_action_info.nId = 0;
				}

				// Two pieces are built: strActionMessageTime holds range or repeat text, and
				// strActionMessage holds the rest. The label shows the time piece first. For
				// HUMAN, user id -1 and 0 get fixed wording and any other id uses strUserName.
				if ("HUMAN" == m_action_info.strCondition)
				{
					if (-1 == m_action_info.nUserId)
					{
						strActionMessage = string.Format(ACTION_MSG_FMT_HUMAN, "誰かの顔");
					}
					else if (0 == m_action_info.nUserId)
					{
						strActionMessage = string.Format(ACTION_MSG_FMT_HUMAN, "ともだち");
					}
					else
					{
						strActionMessage = string.Format(ACTION_MSG_FMT_HUMAN, m_action_info.strUserName);
					}
				}
				else if ("TIME" == m_action_info.strCondition)
				{
					// With AND conditions enabled, a second condition other than NONE gives the
					// from-to format. Otherwise a positive repeat interval gives the repeat
					// format, and otherwise the single-time format. The hour and minute strings
					// must parse as integers, or int.Parse throws before the label, cursor and
					// gradation are restored.
					if (CSapieVersion.IsEnableActionANDcondition)
					{
						if ("NONE" != m_action_info.strCondition2)
						{
							strActionMessageTime = GetDOWStringForActionText() + string.Format(ACTION_MSG_FMT_TIME_FROMTO, int.Parse(m_action_info.strHour), int.Parse(m_action_info.strMinute), int.Parse(m_action_info.strEndHour), int.Parse(m_action_info.strEndMinute));
						}
						else if (0 < m_action_info.nRepeatInterval)
						{
							strActionMessageTime = GetDOWStringForActionText() + string.Format(ACTION_MSG_FMT_TIME_REPEAT, int.Parse(m_action_info.strHour), int.Parse(m_action_info.strMinute), int.Parse(m_action_info.strEndHour), int.Parse(m_action_info.strEndMinute));
						}
						else
						{
							strActionMessage = GetDOWStringForActionText() + string.Format(ACTION_MSG_FMT_TIME, int.Parse(m_action_info.strHour), int.Parse(m_action_info.strMinute));
						}
					}
					else
					{
						strActionMessage = string.Format(ACTION_MSG_FMT_TIME, int.Parse(m_action_info.strHour), int.Parse(m_action_info.strMinute));
					}
				}
				else if ("STANDUP" == m_action_info.strCondition)
				{
					strActionMessage = string.Format(ACTION_MSG_FMT_STANDUP);
				}
				else if ("FALLDOWN" == m_action_info.strCondition)
				{
					strActionMessage = string.Format(ACTION_MSG_FMT_FALLDOWN);
				}
				else if ("PUSH_TOE" == m_action_info.strCondition)
				{
					strActionMessage = string.Format(ACTION_MSG_FMT_PUSH_TOE);
				}

				// The second condition writes into the same two pieces and replaces what the first
				// put there. Example: TIME first with HUMAN second sets the from-to text in the
				// time piece, then the face text in the other, so the label reads range then face.
				if (CSapieVersion.IsEnableActionANDcondition)
				{
					if ("HUMAN" == m_action_info.strCondition2)
					{
						if (-1 == m_action_info.nUserId)
						{
							strActionMessage = string.Format(ACTION_MSG_FMT_HUMAN, "誰かの顔");
						}
						else if (0 == m_action_info.nUserId)
						{
							strActionMessage = string.Format(ACTION_MSG_FMT_HUMAN, "ともだち");
						}
						else
						{
							strActionMessage = string.Format(ACTION_MSG_FMT_HUMAN, m_action_info.strUserName);
						}
					}
					else if ("TIME" == m_action_info.strCondition2)
					{
						// TIME as the second condition always uses the from-to format, including
						// the end hour and minute.
						strActionMessageTime = GetDOWStringForActionText() + string.Format(ACTION_MSG_FMT_TIME_FROMTO, int.Parse(m_action_info.strHour), int.Parse(m_action_info.strMinute), int.Parse(m_action_info.strEndHour), int.Parse(m_action_info.strEndMinute));
					}
					else if ("STANDUP" == m_action_info.strCondition2)
					{
						strActionMessage = string.Format(ACTION_MSG_FMT_STANDUP);
					}
					else if ("PUSH_TOE" == m_action_info.strCondition2)
					{
						strActionMessage = string.Format(ACTION_MSG_FMT_PUSH_TOE);
					}
				}

				lblAction.Text = strActionMessageTime + strActionMessage;
				EndGradation(color);
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Returns an empty string when day-of-week is unsupported. Otherwise bit i of nDOW, for i
		/// from 0 to 6, selects the day name at index i, Monday through Sunday. All seven bits or
		/// none give the every-day text. Otherwise the names are joined with "・" and the day suffix
		/// is added: nDOW 0x05 sets bits 0 and 2 and gives "月・水曜日、".
		/// </summary>
		private string GetDOWStringForActionText()
		{
			string strText = string.Empty;

			if (m_bSupportDOW)
			{
				// Only the low seven bits count, so 0xFF is treated like 0x7F.
				if (((m_action_info.nDOW & 0x7F) == 0x7F) || ((m_action_info.nDOW & 0x7F) == 0))
				{
					strText = "毎日、";
				}
				else
				{
					string[] dowNames = new string[7] { "月", "火", "水", "木", "金", "土", "日" };

					for (int i=0; i<dowNames.Length; i++)
					{
						int bit = (1 << i);

						if ((m_action_info.nDOW & bit) == bit)
						{
							if (strText.Length > 0)
							{
								strText += "・";
							}

							strText += dowNames[i];
						}
					}

					strText += "曜日、";
				}
			}

			return strText;
		}

		/* コントロールの表示、非表示を切り替える処理 */
		private void VisibleControls(bool bVisible)
		{
			// The preview image is refreshed before the controls are shown, so it reflects the
			// current version flag. The file-command labels and their titles are shown or hidden
			// together.
			if (bVisible == true)
			{
				SetPreviewImage();
			}

			lblNewFile.Visible = bVisible;
			lblOpenFile.Visible = bVisible;
			lblSaveFile.Visible = bVisible;
			lblInsert.Visible = bVisible;
			lblDelete.Visible = bVisible;
			lblSetting.Visible = bVisible;
			btnPreview.Visible = bVisible;
			lblExit.Visible = bVisible;

			lblTitleNew.Visible = bVisible;
			lblTitleOpen.Visible = bVisible;
			lblTitleSave.Visible = bVisible;
			lblTitleInsert.Visible = bVisible;
			lblTitleDelete.Visible = bVisible;
			lblTitleSetting.Visible = bVisible;
			lblTitlePreview.Visible = bVisible;
			lblTitleClose.Visible = bVisible;
		}

		/// <summary>
		/// Runs on the UI thread, re-invoking itself if needed. It picks the old or current preview
		/// image from m_bOldVersion; errors are only logged.
		/// </summary>
		private void SetPreviewImage()
		{
			try
			{
				if (InvokeRequired)
				{
					this.Invoke(new SetPreviewImageDelegate(SetPreviewImage));
				}
				else
				{
					if (true == m_bOldVersion)
					{
						btnPreview.Image = TinyCommandClient.Properties.Resources.preview_old;
					}
					else
					{
						btnPreview.Image = TinyCommandClient.Properties.Resources.preview;
					}
				}
			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.Message);
			}
		}
		
		/* コントロールの有効無効を切り替える処理 */
		private void EnabledControls(bool bEnabled)
		{
			// Enables or disables the title box, action label, program grid and every command
			// panel together. The labels handled by VisibleControls are not touched.
			txtSceTitle.Enabled = bEnabled;
			lblActionBtn.Enabled = bEnabled;
			dgvPrgList.Enabled = bEnabled;
			pnlQuestion.Enabled = bEnabled;
			pnlMotion.Enabled = bEnabled;
			pnlLed.Enabled = bEnabled;
			pnlPhoto.Enabled = bEnabled;
			pnlWalk.Enabled = bEnabled;
			pnlTurn.Enabled = bEnabled;
			pnlPause.Enabled = bEnabled;
			pnlVolume.Enabled = bEnabled;
			pnlTalk.Enabled = bEnabled;
			pnlGoto.Enabled = bEnabled;
			pnlNeck.Enabled = bEnabled;
			pnlListen.Enabled = bEnabled;
			pnlSound.Enabled = bEnabled;
			pnlExecApp.Enabled = bEnabled;
		}

		private void tmExec_Tick(object sender, EventArgs e)
		{
			// Stopping on the first tick makes the timer fire once per Start.
			tmExec.Stop();
		}

		private void label10_Click(object sender, EventArgs e)
		{

		}

		private void panel1_Paint(object sender, PaintEventArgs e)
		{

		}

		/// <summary>
		/// Writes strValue into the third column of the selected row, or of the current cell's row
		/// when nothing is selected. This happens only when the stored command for that row equals
		/// strCmd, so a value meant for another command type is dropped.
		/// </summary>
		private void ShowPrgListValue(string strCmd, string strValue)
		{
			int nIndex = -1;
			if (0 < dgvPrgList.SelectedRows.Count)
			{
				nIndex = dgvPrgList.SelectedRows[0].Index;
			}
			else
			{
				nIndex = dgvPrgList.CurrentCell.RowIndex;
			}

			if (m_line_info_list.ContainsKey(nIndex))
			{
				stLineInfo lineInfo = m_line_info_list[nIndex];
				if (strCmd == lineInfo.strCmd)
				{
					dgvPrgList.Rows[nIndex].Cells[2].Value = strValue;
				}
			}
		}

		/// <summary>
		/// Commands without parameters, and any unknown command, leave the output empty. The
		/// invalid flag is passed through, and each helper decides between a default text and an
		/// empty one.
		/// </summary>
		private void GetDispParam(bool bIsInvalidParam, string strCmd, string strPrms, ref string strDispParam)
		{
			strDispParam = string.Empty;

			if ((""==strCmd) || 
				(EXEC_CMD_NAME_STANDUP==strCmd) || 
				(EXEC_CMD_NAME_SITDOWN==strCmd))
			{
			}
			else if (EXEC_CMD_NAME_WALK==strCmd)
			{
				GetDispParamWalk(bIsInvalidParam, strPrms, ref strDispParam);
			}
			else if (EXEC_CMD_NAME_TURN==strCmd)
			{
				GetDispParamTurn(bIsInvalidParam, strPrms, ref strDispParam);
			}
			else if (EXEC_CMD_NAME_NECKSP==strCmd)
			{
				GetDispParamNeckSp(bIsInvalidParam, strPrms, ref strDispParam);
			}
			else if (EXEC_CMD_NAME_PAUSE==strCmd)
			{
				GetDispParamPause(bIsInvalidParam, strPrms, ref strDispParam);
			}
			else if (EXEC_CMD_NAME_VOLUME==strCmd)
			{
				GetDispParamVolume(bIsInvalidParam, strPrms, ref strDispParam);
			}
			else if (EXEC_CMD_NAME_MOTION==strCmd)
			{
				GetDispParamMotion(bIsInvalidParam, strPrms, ref strDispParam);
			}
			else if (EXEC_CMD_NAME_TALK==strCmd)
			{
				GetDispParamTalk(bIsInvalidParam, strPrms, ref strDispParam);
			}
			else if (EXEC_CMD_NAME_TALK_MOTION==strCmd)
			{
				GetDispParamTalkAndMotion(bIsInvalidParam, strPrms, ref strDispParam);
			}
			else if (EXEC_CMD_NAME_QUESTION==strCmd)
			{
				GetDispParamQuestion(bIsInvalidParam, strPrms, ref strDispParam);
			}
			else if ((EXEC_CMD_NAME_STARTLED==strCmd) ||
				     (EXEC_CMD_NAME_STARTLED_OLD==strCmd))
			{
				GetDispParamStartLed(bIsInvalidParam, strPrms, ref strDispParam);
			}
			else if ((EXEC_CMD_NAME_STOPLED==strCmd) ||
				     (EXEC_CMD_NAME_STOPLED_OLD==strCmd) ||
				     (EXEC_CMD_NAME_PHOTO==strCmd) ||
				     (EXEC_CMD_NAME_RECORD==strCmd) ||
				     (EXEC_CMD_NAME_PLAYBACK==strCmd))
			{
			}
			else if(EXEC_CMD_NAME_LISTEN==strCmd)
			{
				GetDispParamListen(bIsInvalidParam, strPrms, ref strDispParam);
			}
			else if(EXEC_CMD_NAME_SOUND==strCmd)
			{
				GetDispParamSound(bIsInvalidParam, strPrms, ref strDispParam);
			}
			else if(EXEC_CMD_NAME_GOTO==strCmd)
			{
				GetDispParamGoto(bIsInvalidParam, strPrms, ref strDispParam);
			}
			else if(EXEC_CMD_NAME_END==strCmd)
			{
			}
			else if(EXEC_CMD_NAME_EXEC_APP==strCmd)
			{
				GetDispParamExecApp(bIsInvalidParam, strPrms, ref strDispParam);
			}
		}

		/// <summary>
		/// Expects exactly one part. An invalid or mismatched parameter falls back to 3 steps in
		/// the old version and 5 otherwise. "4" gives "4歩", while a valid empty string splits to
		/// one empty part and gives no text.
		/// </summary>
		private void GetDispParamWalk(bool bIsInvalidParam, string strPrms, ref string strDispParam)
		{
			strDispParam = string.Empty;

			string[] prms = strPrms.Split(',');
			string strNumber = string.Empty;
			if((false==bIsInvalidParam)&&(1==prms.Length))
			{
				strNumber = prms[0];
			}
			else
			{
				strNumber = (m_bOldVersion==true)? 3.ToString() : 5.ToString();
			}
			if (string.Empty!=strNumber)
			{
				strDispParam = string.Format("{0}歩", strNumber);
			}
		}

		/// <summary>
		/// Expects direction and angle, and shows the angle without its sign: "l,-90" gives angle
		/// "90". The fallback is "r" and 0. Only the old version includes the angle in the text.
		/// The second part must parse as an integer.
		/// </summary>
		private void GetDispParamTurn(bool bIsInvalidParam, string strPrms, ref string strDispParam)
		{
			strDispParam = string.Empty;

			string[] prms = strPrms.Split(',');
			string strDir = string.Empty;
			string strAngle = string.Empty;
			if((false==bIsInvalidParam)&&(2==prms.Length))
			{
				strDir = prms[0];
				strAngle = Math.Abs(int.Parse(prms[1])).ToString();
			}
			else
			{
				strDir = "r";
				strAngle = 0.ToString();
			}
			if ((string.Empty!=strDir) && (string.Empty!=strAngle))
			{
				if(true==m_bOldVersion)
				{
					strDispParam = string.Format("{0}まわりに、{1}度向きを変える", m_combobox_list.GetTurnString(strDir), strAngle);
				}
				else
				{
					strDispParam = string.Format("{0}を向く", m_combobox_list.GetTurnString(strDir));
				}
			}
		}

		/// <summary>
		/// Expects four parts and shows only the first two. There is no fallback, so invalid input
		/// gives no text.
		/// </summary>
		private void GetDispParamNeckSp(bool bIsInvalidParam, string strPrms, ref string strDispParam)
		{
			strDispParam = string.Empty;

			string[] prms = strPrms.Split(',');
			string strX = string.Empty;
			string strY = string.Empty;
			string tmX = string.Empty;
			string tmY = string.Empty;
			if((false==bIsInvalidParam)&&(4==prms.Length))
			{
				strX = prms[0];
				strY = prms[1];
			}
			if ((string.Empty!=strX) && (string.Empty!=strY))
			{
				strDispParam = string.Format("上または下に{0}度、右または左に{1}度動かす", strX, strY);
			}
		}

		/// <summary>
		/// Expects one part, shown as the number of seconds to stop; invalid input falls back to 1
		/// second.
		/// </summary>
		private void GetDispParamPause(bool bIsInvalidParam, string strPrms, ref string strDispParam)
		{
			strDispParam = string.Empty;

			string[] prms = strPrms.Split(',');
			string strTime = string.Empty;
			if((false==bIsInvalidParam)&&(1==prms.Length))
			{
				strTime = prms[0];
			}
			else
			{
				strTime = 1.ToString();
			}
			if (string.Empty!=strTime)
			{
				strDispParam = string.Format("{0}秒間、停止する", strTime);
			}
		}

		/// <summary>
		/// Shows the single value as-is; invalid input shows 0.
		/// </summary>
		private void GetDispParamVolume(bool bIsInvalidParam, string strPrms, ref string strDispParam)
		{
			strDispParam = string.Empty;

			string[] prms = strPrms.Split(',');
			string strValue = string.Empty;
			if((false==bIsInvalidParam)&&(1==prms.Length))
			{
				strValue = prms[0];
			}
			else
			{
				strValue = 0.ToString();
			}
			if (string.Empty!=strValue)
			{
				strDispParam = string.Format("{0}", strValue);
			}
		}

		/// <summary>
		/// Expects a word and a wait time in seconds; there is no fallback.
		/// </summary>
		private void GetDispParamListen(bool bIsInvalidParam, string strPrms, ref string strDispParam)
		{
			strDispParam = string.Empty;

			string[] prms = strPrms.Split(',');
			string strValue = string.Empty;
			string strTime = string.Empty;
			if((false==bIsInvalidParam)&&(2==prms.Length))
			{
				strValue = prms[0];
				strTime = prms[1];
			}
			if ((string.Empty!=strValue) && (string.Empty!=strTime))
			{
				strDispParam = string.Format("「{0}」の言葉を{1}秒間待つ", strValue, strTime);
			}
		}

		/// <summary>
		/// Compares the first part with each motion's strFile and shows the title of the first
		/// match. Split always returns at least one element, so prms[0] exists; extra parts are
		/// ignored and no match gives no text.
		/// </summary>
		private void GetDispParamMotion(bool bIsInvalidParam, string strPrms, ref string strDispParam)
		{
			strDispParam = string.Empty;

			string[] prms = strPrms.Split(',');
			string strValue = string.Empty;
			if (false == bIsInvalidParam)
			{
				foreach (KeyValuePair<int, stDataInfo> pair in m_motion_info_list)
				{
					if (prms[0] == pair.Value.strFile)
					{
						strValue = pair.Value.strTitle;
						break;
					}
				}
			}
			if (string.Empty!=strValue)
			{
				strDispParam = string.Format("{0}", strValue);
			}
		}

		/// <summary>
		/// Expects exactly one part, so talk text containing a comma gives no text. REPLACE_LF
		/// markers become real line breaks.
		/// </summary>
		private void GetDispParamTalk(bool bIsInvalidParam, string strPrms, ref string strDispParam)
		{
			strDispParam = string.Empty;

			string[] prms = strPrms.Split(',');
			string strText = string.Empty;
			if((false==bIsInvalidParam)&&(1==prms.Length))
			{
				strText = prms[0].Replace(REPLACE_LF, Environment.NewLine);
			}
			if (string.Empty!=strText)
			{
				strDispParam = string.Format("{0}", strText);
			}
		}

		/// <summary>
		/// Splits into talk text and motion file, then reuses the talk and motion helpers on each
		/// piece. The result is shown when either piece has text, so a missing motion gives
		/// "text／".
		/// </summary>
		private void GetDispParamTalkAndMotion(bool bIsInvalidParam, string strPrms, ref string strDispParam)
		{
			strDispParam = string.Empty;

			string[] prms = strPrms.Split(',');
			string strValue = string.Empty;
			string strMotion = string.Empty;

			string strTalkText = string.Empty;
			string strMotionText = string.Empty;

			if((false==bIsInvalidParam)&&(2==prms.Length))
			{
				strValue = prms[0];
				strMotion = prms[1];
			}
			
			GetDispParamTalk(bIsInvalidParam, strValue, ref strTalkText);
			GetDispParamMotion(bIsInvalidParam, strMotion, ref strMotionText);

			if ((string.Empty!=strTalkText) || (string.Empty!=strMotionText))
			{
				strDispParam = string.Format("{0}／{1}", strTalkText, strMotionText);
			}
		}

		/// <summary>
		/// Accepts three or five parts and shows the first one, the question text.
		/// </summary>
		private void GetDispParamQuestion(bool bIsInvalidParam, string strPrms, ref string strDispParam)
		{
			strDispParam = string.Empty;

			string[] prms = strPrms.Split(',');
			string strValue = string.Empty;
			if(false==bIsInvalidParam)
			{
				if((3==prms.Length)||(5==prms.Length))
				{
					strValue = prms[0];
				}
			}
			if (string.Empty!=strValue)
			{
				strDispParam = string.Format("{0}", strValue);
			}
		}
	
		/// <summary>
		/// Looks the first part up in m_led_info_list, the same way the motion helper does. It
		/// serves both the current and the old start-LED command names.
		/// </summary>
		private void GetDispParamStartLed(bool bIsInvalidParam, string strPrms, ref string strDispParam)
		{
			strDispParam = string.Empty;

			string[] prms = strPrms.Split(',');
			string strValue = string.Empty;
			if(false==bIsInvalidParam)
			{
				foreach (KeyValuePair<int, stDataInfo> pair in m_led_info_list)
				{
					if (prms[0] == pair.Value.strFile)
					{
						strValue = pair.Value.strTitle;
						break;
					}
				}
			}
			if (string.Empty!=strValue)
			{
				strDispParam = string.Format("{0}", strValue);
			}
		}

		/// <summary>
		/// Expects one part, the target line number, shown as a jump; there is no fallback.
		/// </summary>
		private void GetDispParamGoto(bool bIsInvalidParam, string strPrms, ref string strDispParam)
		{
			strDispParam = string.Empty;

			string[] prms = strPrms.Split(',');
			string strValue = string.Empty;
			if((false==bIsInvalidParam)&&(1==prms.Length))
			{
				strValue = prms[0];
				if (string.Empty!=strValue)
				{
					strDispParam = string.Format("行番号[{0}]へジャンプ", strValue);
				}
			}
		}

		/// <summary>
		/// Looks the first part up in m_sound_info_list by file name and shows the sound's title.
		/// </summary>
		private void GetDispParamSound(bool bIsInvalidParam, string strPrms, ref string strDispParam)
		{
			strDispParam = string.Empty;

			string[] prms = strPrms.Split(',');
			string strValue = string.Empty;
			if(false==bIsInvalidParam)
			{
				foreach (KeyValuePair<int, stDataInfo> pair in m_sound_info_list)
				{
					if (prms[0] == pair.Value.strFile)
					{
						strValue = pair.Value.strTitle;
						break;
					}
				}
			}
			if (string.Empty!=strValue)
			{
				strDispParam = string.Format("{0}", strValue);
			}
		}

		/// <summary>
		/// Expects "id,description" and matches the id against each key's text: "12,Quiz" finds key
		/// 12. It shows the list's title, not the stored description.
		/// </summary>
		private void GetDispParamExecApp(bool bIsInvalidParam, string strPrms, ref string strDispParam)
		{
			strDispParam = string.Empty;

			string[] prms = strPrms.Split(',');
			string strValue = string.Empty;
			if ((false == bIsInvalidParam) && (2 == prms.Length))
			{
				foreach (KeyValuePair<int, frmTinyCommand.stDataInfo> pair in m_exec_app_list)
				{
					if (prms[0] == pair.Key.ToString())
					{
						strValue = pair.Value.strTitle;
						break;
					}
				}
			}
			if (string.Empty != strValue)
			{
				strDispParam = string.Format("{0}", strValue);
			}
		}
    }
}
