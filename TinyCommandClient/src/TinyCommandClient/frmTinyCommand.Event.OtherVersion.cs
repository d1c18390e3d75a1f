/*
 * Handles the command-editing form's events: connecting to and disconnecting from the device link,
 * choosing a device through the selector, and keeping per-row side tables in step with the program
 * grid dgvPrgList. ShowSelector sets m_bOldVersion and m_bSapieVerFourEight from the version
 * string the selector reports, and SetCommand then rebuilds the command list, the name-to-code map
 * and the version-dependent labels from those flags. m_line_info_list, m_caiwa_info_list and
 * m_image_info_list are all keyed by grid row index, so every row insert or delete must be
 * mirrored through the matching Insert/Delete helper or the keys drift away from their rows. Most
 * toolbar handlers do nothing while bIsCmdExec is set, and save and preview both run btnRun_Click
 * with m_exec_cmd naming the request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using PalroSelector;

namespace TinyCommandClient
{
	public partial class frmTinyCommand : Form
	{
		/// <summary>
		/// Tears down the link and resets the connection indicator, timers and m_bConnect. The
		/// disconnect request and thread waits only happen once a first connection has been made.
		/// </summary>
		private void Disconnect()
		{
			// Re-entry guard: the wait loops below pump messages with DoEvents, so a second click
			// or timer tick could call Disconnect again before the first call finishes.
			if( true == m_bInDisconn )
			{
				return;
			}

			m_bInDisconn = true;

			if( true == m_bFirstConnected )
			{
				m_clsHttpClient.SetStopHealthCheck( false );

				m_strPostdata = string.Empty;

				// The query is queued with an empty payload after m_strPostdata is cleared, so no
				// pending post data goes out with the disconnect request.
				m_clsActiveManager.SetQuery( false, "ReqMode_Disconn", "" );

				m_clsHttpClient.SetExecHealthCheck( false );

				m_clsHttpClient.StartConnectCheck();

				// Pumps the message loop while the connect-check thread runs so the form stays
				// responsive; the same pattern waits for the finalize thread below.
				while( m_clsHttpClient.WaitConnectThread() )
				{
					Application.DoEvents();
				}

				m_clsHttpClient.FinalizeConnect();

				while( true == m_clsHttpClient.WaitFinThread() )
				{
					Application.DoEvents();
				}
			}


			// Timers are stopped whether or not a connection had been made, so the indicator and
			// m_bConnect always end in the disconnected state.
			if( true == m_tmHealthCheck.Enabled)
			{
				m_tmHealthCheck.Stop();
			}

			tmConCheck.Stop();

			picConState.Image = m_bmpDisconn;

			m_bConnect = false;

			m_bInDisconn = false;
		}

		private void frmTinyCommand_Activated(object sender, EventArgs e)
		{
			// Activated fires on every focus return, so the flag limits the automatic connect and
			// grid focus to the first activation.
			if( true == m_bFirstActivate )
			{
				m_bFirstActivate = false;

				Connect();

				dgvPrgList.Focus();
			}
		}

		public void pbConState_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// The indicator click is ignored while a command runs, so the link cannot be
				// toggled mid-execution.
				if (true == bIsCmdExec)
				{
					return;
				}

				if (true == m_bConnect)
				{
					// m_connect_info is set before Disconnect runs, so code that reads it later
					// can tell a user-requested disconnect from other causes.
					m_connect_info = CONNECT_INFO.USER_DISCONNECT;
					Disconnect();
				}
				else
				{
					Connect();
				}
			}
		}

		private void frmTinyCommand_Shown(object sender, EventArgs e)
		{
			// Only a form taller than the screen is shrunk to screenWidth by screenHeight, with
			// scrolling turned on so the clipped controls stay reachable.
			if( screenHeight < this.Size.Height )
			{
				this.Height = screenHeight;
				this.Width = screenWidth;
				this.AutoScroll = true;
			}
		}

		/// <summary>
		/// Opens the device selector, stores the chosen address and serial number in settings, and
		/// derives the version flags before rebuilding the command set. Returns the chosen address,
		/// or an empty string when nothing was picked.
		/// </summary>
		string ShowSelector( bool reconnect )
		{
			// Reset first so a cancelled selection falls back to the non-old command names; the
			// other version flags keep their previous values in that case.
			m_bOldVersion = false;

			PalroSelector.PalroSelector cls = new PalroSelector.PalroSelector();

			string strPalroIP = TinyCommandClient.Properties.Settings.Default.strPalroIP;

			cls.SetApplicationPort( 50072 );
			cls.SetReadyMsg("ちょっとCommanderを準備しています。");
			cls.SetDefaultPalro(PalroSelector.LastSelectType.SERIAL_NUMBER, TinyCommandClient.Properties.Settings.Default.LastSeleltedSerialNo);
			cls.SetListIcon( this.Icon.ToBitmap() );  // 2012.07.12

			string[] strArrVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Split( '.' );
			string strVer = strArrVer[0] + '.' + strArrVer[1] + '.' + strArrVer[2];
			Console.WriteLine("strArrVer[0]" + strArrVer[0]);
			Console.WriteLine("strArrVer[1]" + strArrVer[1]);
			Console.WriteLine("strArrVer[2]" + strArrVer[2]);


			// Both branches pass false as the third argument: the else branch sets reconnect to
			// true before negating it. Only the else branch also passes m_strSerialNo.
			if (reconnect)
			{
				strPalroIP = cls.ShowSelector( this, "REQ LAUNCH NEW_TINYCMD WIN " + strVer, !reconnect );
			}
			else
			{
				reconnect = true;
				strPalroIP = cls.ShowSelector( this, "REQ LAUNCH NEW_TINYCMD WIN " + strVer, !reconnect, m_strSerialNo, string.Empty );
			}

			// An empty result means no device was chosen, so settings, host and version flags are
			// left as they were.
			if( 0 < strPalroIP.Length )
			{
				TinyCommandClient.Properties.Settings.Default.LastSeleltedSerialNo = cls.GetSerialNum();
				TinyCommandClient.Properties.Settings.Default.strPalroIP = strPalroIP;
				TinyCommandClient.Properties.Settings.Default.Save();

				m_clsHttpClient.SetHost( strPalroIP );

				string strSapieVersion = cls.GetSapieVersion();
				CSapieVersion.SapieVersion = strSapieVersion;
				Console.WriteLine("sapie version : " + strSapieVersion);

				string[] strArrSapieVersion2 = strSapieVersion.Split( '.' );

				if ( 1 <= strArrSapieVersion2.Length )
				{
					// Any major version below 4 marks the device as old; m_clsHttpClient gets the
					// same flag on the next line.
					m_bOldVersion = (4 > int.Parse(strArrSapieVersion2[0])) ? (true) : (false);
				}

				m_clsHttpClient.OldVersion = m_bOldVersion;

				// Traced examples: "4.8.x" sets m_bSapieVerFourEight; "4.7.95" takes the second
				// branch and "4.7.x.y.z" (five parts) the third, both leaving it false; "5.0.1"
				// fails this test because its minor part 0 is below 8, but the check at the end of
				// the block then sets every flag for major 5 and above.
				if ( ( 4 <= int.Parse( strArrSapieVersion2[0] )) && ( 8 <= int.Parse( strArrSapieVersion2[1] ) ) )
				{
					// サピエ4.8    のバージョン一致判定
					m_bVersionMismatch = false;

					// サピエ5.0以上以下の判定
					m_bSapieVerFive = false;	// サピエ5.0以下

					// サピエ4.8以上の判定
					m_bSapieVerFourEight = true;
				}
				// サピエ4.7.90 以上
				else if ( ( 4 == int.Parse( strArrSapieVersion2[0] ) ) && ( 7 == int.Parse( strArrSapieVersion2[1] ) ) && ( 90 <= int.Parse( strArrSapieVersion2[2] ) ) )
				{
					// m_bVersionMismatch ends up false on every path in this block.
					m_bVersionMismatch = false;

					// サピエ5.0以下
					m_bSapieVerFive = false;

					//サピエ4.8以下
					m_bSapieVerFourEight = false;
				}
				// ②対応までのサピエ4.7
				else if ( ( 4 == int.Parse( strArrSapieVersion2[0] ) ) && ( 7 == int.Parse( strArrSapieVersion2[1] ) ) && ( 5 == strArrSapieVersion2.Length ) )
				{
					m_bVersionMismatch = false;

					// サピエ4.8以下
					m_bSapieVerFourEight = false;

					// サピエ5.0以下
					m_bSapieVerFive = false;
				}
				else
				{
					m_bVersionMismatch = false;

					// サピエ5.0以下
					m_bSapieVerFive = false;

					// サピエ4.8以下
					m_bSapieVerFourEight = false;
				}

				// Applied after the chain above so that any major version of 5 or more overrides
				// whatever the minor part produced.
				if ( ( 5 <= int.Parse( strArrSapieVersion2[0] ) ))
				{
					m_bVersionMismatch = false;
					m_bSapieVerFive = true;
					m_bSapieVerFourEight = true;
				}
			}

			// Runs even when no device was chosen, so the combo list and command set always
			// reflect the current flags.
			m_combobox_list.m_bSapieVer = m_bSapieVerFourEight;

			SetCommand();

			return strPalroIP;
		}


		/// <summary>
		/// Rebuilds the command choices from m_bSapieVerFourEight and m_bOldVersion, so it must run
		/// after those flags are set.
		/// </summary>
		void SetCommand()
		{
			if( m_bSapieVerFourEight )
			{
				// Index 0 is an empty entry for "no command". EXEC_CMD_NAME_EXEC_APP appears only
				// in this list, just before GOTO.
				arstrCommand = new string[] {
					"",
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
					EXEC_CMD_NAME_END,
				};
			}
			else
			{
				arstrCommand = new string[] {
					"",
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
					EXEC_CMD_NAME_END,	//2018.08.21
				};
			}


			// Maps each display name to its command code. The empty name maps to an empty code,
			// which matches index 0 of arstrCommand.
			m_command_info_list.Clear();
			m_command_info_list.Add( "", "" );
			m_command_info_list.Add( EXEC_CMD_NAME_TALK, EXEC_CMD_TALK );
			m_command_info_list.Add( EXEC_CMD_NAME_TALK_MOTION, EXEC_CMD_TALK_MOTION );
			m_command_info_list.Add( EXEC_CMD_NAME_QUESTION, EXEC_CMD_QUESTION );
			m_command_info_list.Add( EXEC_CMD_NAME_VOLUME, EXEC_CMD_VOLUME );
			m_command_info_list.Add( EXEC_CMD_NAME_LISTEN, EXEC_CMD_LISTEN );
			m_command_info_list.Add( EXEC_CMD_NAME_PAUSE, EXEC_CMD_PAUSE );
			m_command_info_list.Add( EXEC_CMD_NAME_NECKSP, EXEC_CMD_NECKSP );
			m_command_info_list.Add( EXEC_CMD_NAME_STANDUP, EXEC_CMD_STANDUP );
			m_command_info_list.Add( EXEC_CMD_NAME_SITDOWN, EXEC_CMD_SITDOWN );
			m_command_info_list.Add( EXEC_CMD_NAME_MOTION, EXEC_CMD_MOTION );
			m_command_info_list.Add( EXEC_CMD_NAME_WALK, EXEC_CMD_WALK );
			m_command_info_list.Add( EXEC_CMD_NAME_TURN, EXEC_CMD_TURN );
			// The LED display names differ by version, but both variants map to the same
			// EXEC_CMD_STARTLED and EXEC_CMD_STOPLED codes.
			if( true == m_bOldVersion )
			{
				m_command_info_list.Add( EXEC_CMD_NAME_STARTLED_OLD, EXEC_CMD_STARTLED );
				m_command_info_list.Add( EXEC_CMD_NAME_STOPLED_OLD, EXEC_CMD_STOPLED );
			}
			else
			{
				m_command_info_list.Add( EXEC_CMD_NAME_STARTLED, EXEC_CMD_STARTLED );
				m_command_info_list.Add( EXEC_CMD_NAME_STOPLED, EXEC_CMD_STOPLED );
			}
			m_command_info_list.Add( EXEC_CMD_NAME_PHOTO, EXEC_CMD_PHOTO );
			m_command_info_list.Add( EXEC_CMD_NAME_RECORD, EXEC_CMD_RECORD );
			m_command_info_list.Add( EXEC_CMD_NAME_PLAYBACK, EXEC_CMD_PLAYBACK );
			m_command_info_list.Add( EXEC_CMD_NAME_SOUND, EXEC_CMD_SOUND );
			if( true == m_bSapieVerFourEight )
			{
				m_command_info_list.Add( EXEC_CMD_NAME_EXEC_APP, EXEC_CMD_EXEC_APP );
			}
			m_command_info_list.Add( EXEC_CMD_NAME_GOTO, EXEC_CMD_GOTO );
			m_command_info_list.Add( EXEC_CMD_NAME_END, EXEC_CMD_END );

			// Both neck names are mapped even though neither is in arstrCommand, so they can be
			// looked up but not picked from the list.
			m_command_info_list.Add( EXEC_CMD_NAME_NECK, EXEC_CMD_NECK );
			m_command_info_list.Add( EXEC_CMD_NAME_NECK_OLD, EXEC_CMD_NECK_OLD );

			cmbWalk.Items.Clear();
			// Walk choices depend on m_bOldVersion; the selection is reset to the first entry.
			cmbWalk.Items.AddRange( m_combobox_list.GetWalkInfo( m_bOldVersion ) );
			cmbWalk.SelectedIndex = 0;

			// The LED labels are renamed to match the illumination naming used for non-old
			// devices.
			if( true == m_bOldVersion )
			{
				label3.Text = "どのLEDを点けますか？";
				label29.Text = "LEDをふやす";
			}
			else
			{
				// イルミネーションの名称を変更する　2012.08.30
				label3.Text = "どのスティップリングレンズを点けますか？";
				label29.Text = "スティップリングレンズをふやす";
			}
		}
		
		private void lblNewFile_MouseClick(object sender, MouseEventArgs e)
		{
			if (true == bIsCmdExec)
			{
				return;
			}

			this.Cursor = Cursors.WaitCursor;

			NewFile(sender, e);

			this.Cursor = Cursors.Default;
		}

		private void lblOpenFile_MouseClick(object sender, MouseEventArgs e)
		{
			if (true == bIsCmdExec)
			{
				return;
			}

			// Refreshes the command combo box before a file is opened, as Delete and Insert below
			// also do.
			SetExecCmdComboBox();

			this.Cursor = Cursors.WaitCursor;
			// m_exec_cmd is set only for the duration of OpenFile and cleared afterwards, so later
			// runs do not inherit the list request.
			m_exec_cmd = REQ_MODE_SCE_LIST;
			OpenFile(sender, e);
			m_exec_cmd = string.Empty;
			this.Cursor = Cursors.Default;
		}

		private void lblSaveFile_MouseClick(object sender, MouseEventArgs e)
		{
			if( true == bIsCmdExec )
			{
				return;
			}

			this.Cursor = Cursors.WaitCursor;

			// Save reuses the run path: controls are enabled, btnRun_Click runs with m_exec_cmd
			// set to the save request, then both are reverted in reverse order.
			EnabledFunctionCtrl( true );

			m_exec_cmd = REQ_MODE_SCE_SAVE;

			btnRun_Click( sender, e );

			m_exec_cmd = string.Empty;

			EnabledFunctionCtrl( false );

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Unlike the other toolbar handlers there is no bIsCmdExec check here; the preview request
		/// goes through btnRun_Click with REQ_MODE_PREVIEW.
		/// </summary>
		private void btnPreview_MouseClick(object sender, MouseEventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			EnabledFunctionCtrl( true );

			m_exec_cmd = REQ_MODE_PREVIEW;

			btnRun_Click(sender, e);

			m_exec_cmd = string.Empty;

			EnabledFunctionCtrl( false );

			this.Cursor = Cursors.Default;
		}

		private void lblStop_MouseClick(object sender, MouseEventArgs e)
		{
			if( false == bIsCmdExec )
			{
				this.Cursor = Cursors.Default;
				return;
			}

			// bIsCmdExecStop blocks a second stop request while one is pending. It is reset here
			// only when the stop fails, so a successful stop leaves it set.
			if( true == bIsCmdExecStop )
			{
				return;
			}

			bIsCmdExecStop = true;

			this.Cursor = Cursors.WaitCursor;

			if( false == StopPreview() )
			{
				bIsCmdExecStop = false;
			}

			this.Cursor = Cursors.WaitCursor;
		}


		/// <summary>
		/// Sends the stop request for a running preview and stops the exec and photo timers on
		/// success. Returns false when nothing is running, when the request fails, or when an
		/// exception is caught.
		/// </summary>
		public bool StopPreview()
		{
			if( false == bIsCmdExec )
			{
				return false;
			}

			bool bRet = false;
			string strSceTitle = string.Empty;
			strSceTitle = txtSceTitle.Text;

			try 
			{
				if (this.InvokeRequired)
				{
					// When called off the UI thread, the method re-invokes itself on the UI thread
					// and returns that call's result.
					bRet = (bool)this.Invoke(new StopPreviewCallback(StopPreview));
				}
				else
				{
					bRet = CHttpClient.StopPreview( "ReqMode_Adequate_Stop" );

					if( true == bRet )
					{
						m_tmExec.Stop();
						m_tmPhoto.Stop();
					}
					else
					{
						string strMsgTxt = string.Empty;

						// The warning names the scenario title when there is one, otherwise it
						// uses a generic message.
						if( string.Empty == strSceTitle )
						{
							strMsgTxt = string.Format("プレビューの中断ができませんでした。");
						}
						else
						{
							strMsgTxt = string.Format("「{0}」のプレビューが中断できませんでした。", strSceTitle);
						}

						MessageBox.Show(strMsgTxt, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
			catch (System.Exception)
			{
			}

			return bRet;
		}

		private void lblStop_MouseEnter( object sender, EventArgs e)
		{
			// Shows a wait cursor over the stop label while a stop request is pending, otherwise a
			// hand cursor; MouseHover below does the same.
			if( true == bIsCmdExecStop )
			{
				this.Cursor = Cursors.WaitCursor;
			}
			else
			{
				this.Cursor = Cursors.Hand;
			}
		}

		private void lblStop_MouseHover( object sender, EventArgs e)
		{
			if( true == bIsCmdExecStop )
			{
				this.Cursor = Cursors.WaitCursor;
			}
			else
			{
				this.Cursor = Cursors.Hand;
			}
		}

		private void lblStop_MouseLeave( object sender, EventArgs e)
		{
			if( true == bIsCmdExecStop )
			{
				return;
			}

			this.Cursor = Cursors.WaitCursor;
		}


		private void btnPreview_MouseLeave( object sender, EventArgs e)
		{
			// Shows the wait cursor on leave while m_bPreviewFlg is set, and the default cursor
			// otherwise.
			if( true == m_bPreviewFlg )
			{
				this.Cursor = Cursors.WaitCursor;
			}
			else
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void lblDelete_MouseClick(object sender, MouseEventArgs e)
		{
			if (true == bIsCmdExec)
			{
				return;
			}

			SetExecCmdComboBox();
			Delete();
		}

		private void lblInsert_MouseClick(object sender, MouseEventArgs e)
		{
			if (true == bIsCmdExec)
			{
				return;
			}

			SetExecCmdComboBox();
			Insert();
		}

		private void lblExit_MouseClick(object sender, MouseEventArgs e)
		{
			if (true == bIsCmdExec)
			{
				return;
			}

			this.Close();
		}

		/// <summary>
		/// Saves the question fields for the current row when focus leaves the question box, then
		/// may offer the recommended-ending dialog.
		/// </summary>
		private void txtQuestion_Leave(object sender, EventArgs e)
		{
			// メッセージダイアログが起動中はチェックしない  No.64　起動中に他の行を選択したときの不具合
			if (null != m_dlgMsgBox)
			{
				// While the message dialog is open, moving focus to it fires Leave again;
				// returning here stops a second save and a nested dialog.
				return;
			}

			// 保持しているデータを保存
			CreateCaiwaInfo("");

			// 推奨語尾表示のために「質問の終了」チェックに着色しているが、
			// そのように着色しているときに「質問の終了」チェックボタンにフォーカスが入ったときは、
			// 推奨語尾確認ダイアログを起動しない
			if (false == btnQuestionEnd.Focused)
			{
				// 推奨語尾確認ダイアログを表示
				CheckQuestionEnd();

				// Set only when the dialog check ran; the Enter handlers of the yes and no boxes
				// clear it again.
				m_bQuestionEnd = true;
			}
		}

		// 推奨語尾のフォームを表示 (v4.3.2.25系の文章に置き換えました)
		private void CheckQuestionEnd()
		{
			// ダイアログ表示中は表示しない 2012.09.12
			// 正しくは、複数ダイアログ表示は発生しないはずだが、一応
			if (null != m_dlgMsgBox)
			{
				return;
			}

			if (true == m_bPreviewFlg)
			{
				return;
			}

			if( 0 < dgvPrgList.SelectedRows.Count )
			{
				int nRow = dgvPrgList.SelectedRows[0].Index;

				// 保持しているデータを確認
				if (m_caiwa_info_list.ContainsKey(nRow))
				{
					frmTinyCommand.stCaiwaInfo caiwa_info = m_caiwa_info_list[nRow];

					// 質問を含んでいる場合
					if ( "" != caiwa_info.strQuestion )
					{
						// 質問の終了に、推奨語尾が入っていない場合
						if (null == caiwa_info.strQuestionEndText || "" == caiwa_info.strQuestionEndText)
						{
							// 推奨語尾を使うならはい、特に使わないならいいえ のダイアログを表示
							// メッセージ枠を表示
							string strMsgTxt = "";
							strMsgTxt += @"推奨語尾を使えば、";
							strMsgTxt += System.Environment.NewLine;
							strMsgTxt += @"「はい。」「いいえ。」以外に、";	// v4.3.2.25
							strMsgTxt += System.Environment.NewLine;
							strMsgTxt += @"「いいよ。」「そうです。」「知ってる。」「思う。」など、";
							strMsgTxt += System.Environment.NewLine;
							strMsgTxt += @"質問の語尾に応じた自然な受け答えを認識できるようになります。";
							strMsgTxt += System.Environment.NewLine;
							strMsgTxt += System.Environment.NewLine;
							strMsgTxt += @"推奨語尾を使いますか？";

							// m_dlgMsgBox stays non-null for the whole modal call, which is what
							// the null checks in txtQuestion_Leave and here rely on; it is
							// disposed and cleared afterwards.
							m_dlgMsgBox = new dlgMsgBox(strMsgTxt);
							m_dlgMsgBox.Owner = this;
							m_dlgMsgBox.StartPosition = FormStartPosition.CenterScreen;

							// Only a Yes answer opens the ending editor; any other result leaves
							// the row unchanged.
							if (DialogResult.Yes == m_dlgMsgBox.ShowDialog())
							{
								DrawQuestionEndDlg("");
							}

							m_dlgMsgBox.Dispose();
							m_dlgMsgBox = null;
						}
					}
				}
			}
		}

		private void txtYes_Leave(object sender, EventArgs e)
		{
			CreateCaiwaInfo();	// 保持している情報を保存
		}

		private void txtNo_Leave(object sender, EventArgs e)
		{
			CreateCaiwaInfo();	// 保持している情報を保存
		}

		private void txtYes_TextChanged(object sender, EventArgs e)
		{
			// 不正な文字のチェック
			if( true == ReplaceInvalidString( sender, e ) )
			{
				return;
			}

			CreateCaiwaInfo();	// 保持している情報を保存
		}

		private void txtNo_TextChanged(object sender, EventArgs e)
		{
			// 不正な文字のチェック
			if( true == ReplaceInvalidString( sender, e ) )
			{
				return;
			}

			CreateCaiwaInfo();	// 保持している情報を保存
		}

		private void txtYes_Enter(object sender, EventArgs e)
		{
			m_bQuestionEnd = false;
		}

		private void txtNo_Enter(object sender, EventArgs e)
		{
			m_bQuestionEnd = false;
		}

		///  	@fn		void CreateCaiwaInfo( string strQuestionEndText = "", bool clear = false )
		///	  	@brief	対話コマンドのリストを作成する(コマンドに入力した対話情報作成)
		///	 	@param	strQuestionEndText	質問の終了セット用
		///	 	@param	clear	true=質問の終了を消去する
		///	 	@retval	なし
		void CreateCaiwaInfo( string strQuestionEndText = "", bool clear = false )
		{
			// Saves the question box, answer boxes and jump targets into m_caiwa_info_list under
			// the row key. The row comes from the selected row when there is one, else from the
			// current cell.
			if (dgvPrgList.CurrentCell == null)
			{
				return;
			}

			stCaiwaInfo caiwa_info = new stCaiwaInfo();
			int nCnt = 0;

			int nYesJumpLine = START_REPLY_YES_JUMP;
			int nNoJumpLine = START_REPLY_NO_JUMP;

			int nRow = 0;
			if( 0 < dgvPrgList.SelectedRows.Count )
			{
				nRow = dgvPrgList.SelectedRows[0].Index;
			}
			else
			{
				nRow = dgvPrgList.CurrentCell.RowIndex;
			}

			if (m_caiwa_info_list.ContainsKey(nRow))
			{
				caiwa_info = m_caiwa_info_list[nRow];
				caiwa_info.strQuestion = txtQuestion.Text;
				caiwa_info.strYes = txtYes.Text;
				caiwa_info.strNo = txtNo.Text;
				// The ending text is overwritten only by a non-empty argument, and clear is
				// applied after it, so clear wins when both are given.
				if ("" != strQuestionEndText)
				{
					caiwa_info.strQuestionEndText = strQuestionEndText;
				}
				if (clear)
				{
					caiwa_info.strQuestionEndText = string.Empty;
				}
				// Jump targets are stored as "yes,no", for example "30,40" from boxes holding 30
				// and 40.
				caiwa_info.strQuestionJump  = txtYesJump.Text;
				caiwa_info.strQuestionJump += ",";
				caiwa_info.strQuestionJump += txtNoJump.Text;

				m_caiwa_info_list[nRow] = caiwa_info;
			}
			else
			{
				// A new row's jump lines follow on from the last entry in enumeration order, for
				// example 120 and 130 become 140 and 150. With no entries they start at
				// START_REPLY_YES_JUMP and START_REPLY_NO_JUMP. Existing rows keep the jump lines
				// they were given.
				nCnt = m_caiwa_info_list.Count();
				if (0 < nCnt)
				{
					KeyValuePair<int, stCaiwaInfo> last = m_caiwa_info_list.Last();
					nYesJumpLine = last.Value.nYesJumpLine + 20;
					nNoJumpLine = last.Value.nNoJumpLine + 20;
				}

				caiwa_info.strQuestion = txtQuestion.Text;
				caiwa_info.strYes = txtYes.Text;
				caiwa_info.strNo = txtNo.Text;
				caiwa_info.nYesJumpLine = nYesJumpLine;
				caiwa_info.nNoJumpLine = nNoJumpLine;
				if ("" != strQuestionEndText)
				{
					caiwa_info.strQuestionEndText = strQuestionEndText;
				}
				if (clear)
				{
					caiwa_info.strQuestionEndText = string.Empty;
				}
				caiwa_info.strQuestionJump  = txtYesJump.Text;
				caiwa_info.strQuestionJump += ",";
				caiwa_info.strQuestionJump += txtNoJump.Text;

				m_caiwa_info_list.Add(nRow, caiwa_info);
			}
		}

		///  	@fn		void DeleteCaiwaInfo( int nRow, bool bTargetOnly=false )
		///	  	@brief	対話コマンドのリストから対話情報を削除する
		///	 	@param	nRow: 削除するコマンドの行番号
		///			bTargetOnly: true=指定行のデータだけ削除する / false=削除行以下も削除する
		///	 	@retval	なし
		void DeleteCaiwaInfo( int nRow, bool bTargetOnly=false )
		{
			// 指定行のデータだけ削除する場合
			if( true == bTargetOnly )
			{
				// With bTargetOnly only the key itself is removed and later keys are not shifted,
				// which fits a row that stays in the grid.
				if( true == m_caiwa_info_list.ContainsKey(nRow) )
				{
					// 対話情報リストの内容を削除
					m_caiwa_info_list.Remove(nRow);
				}
			}
			else
			{
				// 保持情報リスト
				Dictionary<int, stCaiwaInfo> dic = new Dictionary<int, stCaiwaInfo>(m_caiwa_info_list);
				m_caiwa_info_list.Clear();

				// 削除対象より上の行はそのままで残す
				foreach (KeyValuePair<int, stCaiwaInfo> item in dic)
				{
					if (item.Key < nRow)
					{
						// Keys below the deleted row are kept, the deleted key is dropped, and
						// later keys move up by one, so {1,3,5} with row 3 deleted becomes {1,4}.
						m_caiwa_info_list.Add(item.Key, item.Value);
					}
					else if( item.Key != nRow )
					{
						// 削除対象行のデータは表示行が繰り上がるため
						// 行番号を-1して、コマンドリストに追加
						m_caiwa_info_list.Add(item.Key - 1, item.Value);
					}
				}

			}
		}

		///  	@fn		void InsertCaiwaInfo( int nRow )
		///	  	@brief	対話コマンドのリストの挿入を行う(対話情報の挿入)
		///	 	@param	nRow は挿入を行う行
		///	 	@retval	なし
		void InsertCaiwaInfo( int nRow )
		{
			// 挿入情報リスト
			Dictionary<int, stCaiwaInfo> dic = new Dictionary<int, stCaiwaInfo>(m_caiwa_info_list);
			m_caiwa_info_list.Clear();

			// 挿入を行った行は空白で文書に挿入される
			// その為、表示行が挿入分繰り下がる。
			// 対話情報は繰り下がっているので、繰り下がっている分へ
			// 情報を持たせるため、キー値を+1して設定
			foreach (KeyValuePair<int, stCaiwaInfo> item in dic)
			{
				if (item.Key < nRow)
				{
					m_caiwa_info_list.Add(item.Key, item.Value);
				}
				else
				{
					m_caiwa_info_list.Add(item.Key + 1, item.Value);
				}
			}
		}
		

		void UpdateCaiwaInfo(  )
		{
		}

		///  	@fn		bool CreateLineInfo( string strCmd )
		///	  	@brief	ダウンロードXML用のテーブル作成
		///	 	@param	strCmd	コマンド名
		///	 	@retval	true
		bool CreateLineInfo( string strCmd )
		{
			if (dgvPrgList.CurrentCell == null)
			{
				return true;
			}

			int nRow = 0;
			if( 0 < dgvPrgList.SelectedRows.Count )
			{
				nRow = dgvPrgList.SelectedRows[0].Index;
			}
			else
			{
				nRow = dgvPrgList.CurrentCell.RowIndex;
			}

			// 生成用情報構造体
			stLineInfo line_info = new stLineInfo();

			// 実行番号
			int nExecNo = 0;

			// コマンド情報がない場合
			if (m_line_info_list.Count() == 0)
			{
				// The first command in an empty table gets execution number 10.
				nExecNo = 10;

				// 表示用の情報
				line_info.nExecNo = nExecNo;
				line_info.strCmd = strCmd;
				line_info.strParam = string.Empty;
				line_info.strDispText = string.Empty;
			}
			else
			{
				// A single pass collects the highest execution number, the highest row holding a
				// non-zero number, and the number of the last entry met above the current row.
				int maxFeedValue = 0; // リスト内の最大の実行番号
				int maxReferencedRowID = 0; // 実行番号を持つ最後の行
				int bottomOrderd = 0; // 現在行より上で最後の実行番号

				// 実行番号が初期値の時は、初期値からスタートする
				foreach (KeyValuePair<int, stLineInfo> item in m_line_info_list)
				{
					if (maxFeedValue < item.Value.nExecNo)
					{
						maxFeedValue = item.Value.nExecNo;
					}

					if (maxReferencedRowID < item.Key && 0 < item.Value.nExecNo)
					{
						maxReferencedRowID = item.Key;
					}

					if (item.Key < nRow && 0 < item.Value.nExecNo)
					{
						bottomOrderd = item.Value.nExecNo;
					}
				}
				// Worked cases: with no non-zero numbers the row gets 10; at or below the last
				// numbered row it gets the highest plus 10, so 30 gives 40; between rows numbered
				// 20 and 30 it gets 20 + 1 = 21, which keeps it ordered between them.
				if (maxFeedValue == 0) // 実行番号がまだない
				{
					maxFeedValue = 10;
				}
				else if (maxReferencedRowID <= nRow) // 最後の行以降への追加
				{
					maxFeedValue += 10;
				}
				else // 途中の行への追加
				{
					maxFeedValue = bottomOrderd + 1;
				}

				nExecNo = maxFeedValue;

				line_info.nExecNo = nExecNo;
				line_info.strCmd = strCmd;
				line_info.strParam = string.Empty;
				line_info.strDispText = string.Empty;
			}

			// 実行するコマンドのリスト
			if (!m_line_info_list.ContainsKey(nRow))
			{
				m_line_info_list.Add(nRow, line_info);
			}
			else
			{
				m_line_info_list[nRow] = line_info;
			}

			// 命令位置にExec値
			dgvPrgList.Rows[nRow].Cells[(int)COL_INDEX.EXEC_NO].Value = nExecNo.ToString();

			// コマンドが　フォト
			if ( (EXEC_CMD_NAME_PHOTO == strCmd) && !m_image_info_list.ContainsKey(nRow) )
			{
				// One hidden picture box per photo row is stacked on pbPhoto's position inside
				// pnlPhoto and keyed by row. The ContainsKey check stops a second box being made
				// for the same row.
				PictureBox pic = new PictureBox();
				((System.ComponentModel.ISupportInitialize)(pic)).BeginInit();
				pic.Image = global::TinyCommandClient.Properties.Resources.InitialImage;
				pic.Location = this.pbPhoto.Location;
				pic.Name = "pic" + nRow.ToString();
				pic.Size = this.pbPhoto.Size;
				pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
				pic.TabStop = false;
				pic.Visible = false;
				pnlPhoto.Controls.Add(pic);
				((System.ComponentModel.ISupportInitialize)(pic)).EndInit();

				m_image_info_list.Add( nRow, pic );
			}

			return true;
		}

		///  	@fn		void InitLineInfo( string strCmd, ref stLineInfo line_info )
		///	  	@brief	コマンドの行情報初期化(コマンドに与えられるパラメータの初期化)
		///	 	@param	なし
		///	 	@retval	なし
		void InitLineInfo( string strCmd, ref stLineInfo line_info )
		{
			// Fills default parameters by command: walk straight (old or new enum), turn "r," plus
			// the straight value, four comma-separated neck values, a pause value, or the
			// recommended volume. Other commands get an empty string, and no other field of
			// line_info is touched.
			if (EXEC_CMD_NAME_WALK == strCmd)
			{
				if (true == m_bOldVersion)
				{
					line_info.strParam = ((int)COMBO_WALK.STRAIGHT).ToString();
				}
				else
				{
					line_info.strParam = ((int)COMBO_WALK_NEW.STRAIGHT).ToString();
				}
			}
			else if (EXEC_CMD_NAME_TURN == strCmd)
			{
				line_info.strParam = string.Empty;
				line_info.strParam += "r";
				line_info.strParam += ",";
				line_info.strParam += ((int)COMBO_TURN.STRAIGHT).ToString();
			}
			else if (EXEC_CMD_NAME_NECKSP == strCmd)
			{
				line_info.strParam = string.Empty;
				line_info.strParam += ((int)COMBO_NECKSP.NEUTRAL).ToString();
				line_info.strParam += ",";
				line_info.strParam += ((int)COMBO_NECKSP.NEUTRAL).ToString();
				line_info.strParam += ",";
				line_info.strParam += ((int)COMBO_NECKSP.ACCEL_RECOMMENDED).ToString();
				line_info.strParam += ",";
				line_info.strParam += ((int)COMBO_NECKSP.SPEED_NORMAL).ToString();
			}
			else if (EXEC_CMD_NAME_PAUSE == strCmd)
			{
				line_info.strParam = ((int)COMBO_PAUSE.M100MSEC).ToString();
			}
			else if (EXEC_CMD_NAME_VOLUME == strCmd)
			{
				line_info.strParam = ((int)COMBO_VOL.RECOMMENDED).ToString();
			}
			else
			{
				line_info.strParam = string.Empty;
			}
		}

		///  	@fn		void DeleteLineInfo( int nRow )
		///	  	@brief	ダウンロードXML用のテーブルから削除
		///	 	@param	nRow	削除する行
		///	 	@retval	なし
		void DeleteLineInfo( int nRow )
		{
			// Rows after the deleted one move up by one, e.g. {0,1,3} with row 1 deleted becomes
			// {0,2}, also when the deleted row had no entry ({0,3} becomes {0,2}).
			if (m_line_info_list.ContainsKey(nRow))
			{
				// 保持情報リスト
				m_line_info_list.Remove(nRow);
			}
			// A sorted copy is walked so keys are rebuilt in ascending order.
			SortedDictionary<int, stLineInfo> dic = new SortedDictionary<int, stLineInfo>(m_line_info_list);
			m_line_info_list.Clear();

			// 削除対象より上の行はそのままで残す
			foreach (KeyValuePair<int, stLineInfo> item in dic)
			{
				if (item.Key < nRow)
				{
					m_line_info_list.Add(item.Key, item.Value);
				}
				else
				{
					// 削除対象行のデータは表示行が繰り上がるため
					// 行番号を-1して、コマンドリストに追加
					m_line_info_list.Add(item.Key - 1, item.Value);
				}
			}

			// フォトコマンドで作るPictureBoxを削除
			DeleteImageInfo(nRow);
		}

		///  	@fn		void DeleteImageInfo( int nRow )
		///	  	@brief	画像テーブルから削除
		///	 	@param	nRow	削除する行
		///	 	@retval	なし
		void DeleteImageInfo( int nRow )
		{
			// 保持情報リスト
			SortedDictionary<int, PictureBox> dic = new SortedDictionary<int, PictureBox>(m_image_info_list);
			m_image_info_list.Clear();

			// 削除対象より上の行はそのままで残す
			foreach (KeyValuePair<int, PictureBox> item in dic)
			{
				if (item.Key < nRow)
				{
					m_image_info_list.Add(item.Key, item.Value);
				}
				else if (item.Key == nRow)
				{
					// PictureBoxを破棄
					PictureBox pic = item.Value;
					if (null != pic)
					{
						pnlPhoto.Controls.Remove(pic);
						pic.Dispose();
						pic = null;
					}
					// Entries are added back in ascending key order, so at this point no entry for
					// nRow has been added yet.
					m_image_info_list.Remove(nRow);
				}
				else
				{
					// 削除対象行のデータは表示行が繰り上がるため
					// 行番号を-1して、コマンドリストに追加
					m_image_info_list.Add(item.Key - 1, item.Value);
				}
			}
		}

		///  	@fn		void UpdateLineInfo( string strCmd="" )
		///	  	@brief	選択行のコマンドの行情報を更新
		///	 	@param	strCmd	コマンド名
		///	 	@retval	なし
		void UpdateLineInfo( string strCmd="" )
		{
			// Updates the current row's stored command. Changing the command clears its parameters
			// and display text, and clearing it to "" also removes its execution number and photo
			// box.
			if (dgvPrgList.CurrentCell == null)
			{
				return;
			}

			int nRow = 0;
			if( 0 < dgvPrgList.SelectedRows.Count )
			{
				nRow = dgvPrgList.SelectedRows[0].Index;
			}
			else
			{
				nRow = dgvPrgList.CurrentCell.RowIndex;
			}

			// 命令コマンドが入力されている場合
			if (m_line_info_list.ContainsKey(nRow))
			{
				stLineInfo lnf = m_line_info_list[nRow];

				// Setting the same command again keeps the existing parameters and display text.
				if (lnf.strCmd != strCmd)
				{
					lnf.strCmd = strCmd;
					lnf.strDispText = string.Empty;
					lnf.strParam = string.Empty;
					dgvPrgList.Rows[nRow].Cells[(int)COL_INDEX.DISP_TEXT].Value = string.Empty;

					// コマンドを消去
					if ("" == strCmd)
					{
						// An execution number of 0 marks the row as unnumbered, which
						// CreateLineInfo skips when working out the next number.
						lnf.nExecNo = 0;

						// 行の実行番号を消去
						dgvPrgList.Rows[nRow].Cells[(int)COL_INDEX.EXEC_NO].Value = string.Empty;

						// フォトコマンドで作るPictureBoxを削除
						// (only this row's: the row stays, so later rows keep their pictures)
						if (m_image_info_list.ContainsKey(nRow))
						{
							pnlPhoto.Controls.Remove(m_image_info_list[nRow]);
							m_image_info_list[nRow].Dispose();
							m_image_info_list.Remove(nRow);
						}
					}
				}

				// The changed entry is written back to the table under the same row key.
				m_line_info_list[nRow] = lnf;
			}

			// コマンドが　フォト
			if ( (EXEC_CMD_NAME_PHOTO == strCmd) && !m_image_info_list.ContainsKey(nRow) )
			{
				PictureBox pic = new PictureBox();
				((System.ComponentModel.ISupportInitialize)(pic)).BeginInit();
				pic.Image = global::TinyCommandClient.Properties.Resources.InitialImage;
				pic.Location = this.pbPhoto.Location;
				pic.Name = "pic" + nRow.ToString();
				pic.Size = this.pbPhoto.Size;
				pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
				pic.TabStop = false;
				pic.Visible = false;
				pnlPhoto.Controls.Add(pic);
				((System.ComponentModel.ISupportInitialize)(pic)).EndInit();

				m_image_info_list.Add(nRow, pic);
			}
		}
	}
}
