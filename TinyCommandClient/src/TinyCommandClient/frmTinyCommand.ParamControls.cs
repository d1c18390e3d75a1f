/*
 * Keeps the command-list editor's parameter panel and the per-row parameter strings in step.
 * Control events build a comma-separated parameter string from the panel and hand it to DispParam.
 * DispParam finds the target row and calls SetDispParam, which splits the string, sets the
 * matching controls and writes a normalized string back into m_line_info_list. DispParam then
 * formats that stored value into the list grid's third column. The same part of the form also
 * filters typed keys, runs a timed preview, positions the settings dialog and rebuilds the sound
 * list, clearing program lines that point at a sound file no longer selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ionic.Zip;

namespace TinyCommandClient
{
	public partial class frmTinyCommand : Form
	{
		#region Param設定処理
		// パラメータ表示
		private void DispParam(string strPrms)
		{
			// The target row is the first selected row, or the current cell's row when nothing is
			// selected; with neither, the call does nothing. Rows without an entry in
			// m_line_info_list are ignored too.
			int nTargetRow = 0;
			if (0 < dgvPrgList.SelectedRows.Count)
			{
				nTargetRow = dgvPrgList.SelectedRows[0].Index;
			}
			else
			{
				if (null == dgvPrgList.CurrentCell)
				{
					return;
				}
				nTargetRow = dgvPrgList.CurrentCell.RowIndex;
			}

			if (m_line_info_list.ContainsKey(nTargetRow))
			{
				stLineInfo stInfo = m_line_info_list[nTargetRow];
				string strCmd = stInfo.strCmd;

				// Passing bSetPrm as true makes the per-command setter store its normalized
				// parameter into this row's entry, not just update the controls.
				SetDispParam(strCmd, strPrms, true);

				// The entry is read again so the parameter just stored by SetDispParam is what
				// gets formatted, not the value fetched before the call.
				stInfo = m_line_info_list[nTargetRow];
				string strDispString = "";
				GetDispParam(false, strCmd, stInfo.strParam, ref strDispString);

				// Column 2 of the program list holds the human-readable form of the parameter.
				dgvPrgList.Rows[nTargetRow].Cells[2].Value = strDispString;
			}
		}

		// 操作パネル表示を更新
		private void SetDispParam(string strCmd, string strPrms, bool bSetPrm = false, int nTargetRow = -1)
		{
			// Stays -1 when bSetPrm is false, and every setter below skips its write-back on -1,
			// so only the controls change.
			int nTargetRowIndex = -1;

			if (true == bSetPrm)
			{
				// An explicit row wins; otherwise the selected row is used, then the current
				// cell's row.
				if (-1 != nTargetRow)
				{
					nTargetRowIndex = nTargetRow;
				}
				else
				{
					if (0 < dgvPrgList.SelectedRows.Count)
					{
						nTargetRowIndex = dgvPrgList.SelectedRows[0].Index;
					}
					else
					{
						nTargetRowIndex = dgvPrgList.CurrentCell.RowIndex;
					}
				}
			}

			// Commands in this and the other empty branches take no parameters, so their stored
			// parameter is left as it is.
			if ((strCmd == "") ||
				(strCmd == EXEC_CMD_NAME_STANDUP) ||
				(strCmd == EXEC_CMD_NAME_SITDOWN))
			{
				// 処理なし
			}
			else if (strCmd == EXEC_CMD_NAME_WALK)
			{
				SetDispParamWalk(strPrms, nTargetRowIndex);
			}
			else if (strCmd == EXEC_CMD_NAME_TURN)
			{
				SetDispParamTurn(strPrms, nTargetRowIndex);
			}
			else if (strCmd == EXEC_CMD_NAME_NECKSP)
			{
				SetDispParamNeckSp(strPrms, nTargetRowIndex);
			}
			else if (strCmd == EXEC_CMD_NAME_PAUSE)
			{
				SetDispParamPause(strPrms, nTargetRowIndex);
			}
			else if (strCmd == EXEC_CMD_NAME_VOLUME)
			{
				SetDispParamVolume(strPrms, nTargetRowIndex);
			}
			else if (strCmd == EXEC_CMD_NAME_MOTION)
			{
				SetDispParamMotion(strPrms, nTargetRowIndex);
			}
			else if (strCmd == EXEC_CMD_NAME_TALK)
			{
				SetDispParamTalk(strPrms, nTargetRowIndex);
			}
			else if (strCmd == EXEC_CMD_NAME_TALK_MOTION)
			{
				SetDispParamTalkAndMotion(strPrms, nTargetRowIndex);
			}
			else if (strCmd == EXEC_CMD_NAME_QUESTION)
			{
				SetDispParamQuestion(strPrms, nTargetRowIndex);
			}
			else if (strCmd == EXEC_CMD_NAME_STARTLED || strCmd == EXEC_CMD_NAME_STARTLED_OLD)
			{
				SetDispParamStartLed(strPrms, nTargetRowIndex);
			}
			else if (strCmd == EXEC_CMD_NAME_STOPLED ||
				strCmd == EXEC_CMD_NAME_STOPLED_OLD ||
				strCmd == EXEC_CMD_NAME_PHOTO ||
				strCmd == EXEC_CMD_NAME_RECORD ||
				strCmd == EXEC_CMD_NAME_PLAYBACK)
			{
				// 処理なし
			}
			else if (strCmd == EXEC_CMD_NAME_LISTEN)
			{
				SetDispParamListenWait(strPrms, nTargetRowIndex);
			}
			else if (strCmd == EXEC_CMD_NAME_SOUND)
			{
				SetDispParamSound(strPrms, nTargetRowIndex);
			}
			else if (strCmd == EXEC_CMD_NAME_GOTO)
			{
				SetDispParamGoto(strPrms, nTargetRowIndex);
			}
			else if (strCmd == EXEC_CMD_NAME_END)
			{
				// 処理なし
			}
			else if (strCmd == EXEC_CMD_NAME_EXEC_APP)
			{
				SetDispParamExecApp(strPrms, nTargetRowIndex);
			}
		}
		// 操作パネル表示を更新：移動動作
		private void SetDispParamWalk(string strPrms, int nRow = -1)
		{
			int nWalkIndex = 0;
			// Split always yields at least one element, so a single value gives length 1; any
			// extra comma makes the input fall back to index 0.
			string[] arrStrParam = strPrms.Split(',');
			if (arrStrParam.Length == 1)
			{
				nWalkIndex = m_combobox_list.SelectIndexWalk(arrStrParam[0], m_bOldVersion);
			}

			// Setting SelectedIndex to a different value raises cmbWalk_SelectedIndexChanged,
			// which re-enters DispParam with the value for that index.
			cmbWalk.SelectedIndex = nWalkIndex;
			if (-1 < nRow)
			{
				stLineInfo stInfo = m_line_info_list[nRow];
				// The stored parameter is rebuilt from the chosen index, so it always matches an
				// entry the combo box offers rather than the raw input text.
				stInfo.strParam = m_combobox_list.SelectValueWalk(nWalkIndex, m_bOldVersion);
				m_line_info_list[nRow] = stInfo;
			}
		}
		// 操作パネル表示を更新：静止動作
		private void SetDispParamTurn(string strPrms, int nRow = -1)
		{
			int nTurnIndex = 0;
			int nTurnDegreeIndex = 0;
			string strTurn = string.Empty;
			string strTurnDegree = string.Empty;

			string[] arrStrParam = strPrms.Split(',');
			// Exactly two fields, direction then degree, are needed; anything else leaves both
			// indices at 0.
			if (arrStrParam.Length == 2)
			{
				// The sign of the degree is dropped before the lookup, so "R,-90" and "R,90"
				// select the same degree entry; direction comes only from the first field.
				// An empty or non-numeric degree counts as 0.
				int nDegree;
				int.TryParse(arrStrParam[1], out nDegree);
				strTurnDegree = Math.Abs(nDegree).ToString();
				nTurnIndex = m_combobox_list.SelectIndexTurn(arrStrParam[0]);
				nTurnDegreeIndex = m_combobox_list.SelectIndexTurnDegree(strTurnDegree);
			}

			// Only in old-version mode are the two combo boxes driven; otherwise the direction
			// shows through the radio buttons alone.
			if (m_bOldVersion)
			{
				cmbTurn.SelectedIndex = nTurnIndex;
				cmbTurnDegree.SelectedIndex = nTurnDegreeIndex;
			}

			// Index 0 maps to the right-hand radio button and every other index to the left one,
			// matching setTurnParam(0) and setTurnParam(1).
			if (nTurnIndex == 0)
			{
				optRight.Checked = true;
			}
			else
			{
				optLeft.Checked = true;
			}

			if (-1 < nRow)
			{
				strTurn = m_combobox_list.SelectValueTurn(nTurnIndex);
				strTurnDegree = m_combobox_list.SelectValueTurnDegree(nTurnDegreeIndex);

				// Written back as "direction,degree" from the looked-up indices, so a negative
				// degree is stored without its sign.
				stLineInfo stInfo = m_line_info_list[nRow];
				stInfo.strParam = strTurn;
				stInfo.strParam += ",";
				stInfo.strParam += strTurnDegree;
				m_line_info_list[nRow] = stInfo;
			}
		}
		// 操作パネル表示を更新：頭部動作
		private void SetDispParamNeckSp(string strPrms, int nRow = -1)
		{
			int nUpDownIndex = 0;
			int nLeftRightIndex = 0;
			int nMoveTimeIndex = 0;
			int nOptionIndex = 0;

			string[] arrStrParam = strPrms.Split(',');
			// Four fields are expected: up/down, left/right, move time and option; other counts
			// leave every index at 0.
			if (arrStrParam.Length == 4)
			{
				// An option field of exactly "0" uses the first pair of position tables; any other
				// value uses the _2 tables.
				if (arrStrParam[3] == "0")
				{
					nUpDownIndex = m_combobox_list.SelectIndexNeckUpDown(arrStrParam[0]);
					nLeftRightIndex = m_combobox_list.SelectIndexNeckRightLeft(arrStrParam[1]);
				}
				else
				{
					nUpDownIndex = m_combobox_list.SelectIndexNeckUpDown_2(arrStrParam[0]);
					nLeftRightIndex = m_combobox_list.SelectIndexNeckRightLeft_2(arrStrParam[1]);
				}
				nMoveTimeIndex = m_combobox_list.SelectIndexNeckMoveTime(arrStrParam[2]);
				nOptionIndex = m_combobox_list.SelectIndexNeckOption(arrStrParam[3]);
			}

			if (-1 < nRow)
			{
				stLineInfo stInfo = m_line_info_list[nRow];
				// Here the table pair is chosen by the option index, not the raw text, so it
				// follows what SelectIndexNeckOption resolved the fourth field to.
				if (nOptionIndex == 0)
				{
					stInfo.strParam = m_combobox_list.SelectValueNeckUpDown(nUpDownIndex);
					stInfo.strParam += ",";
					stInfo.strParam += m_combobox_list.SelectValueNeckRightLeft(nLeftRightIndex);
					stInfo.strParam += ",";
				}
				else
				{
					stInfo.strParam = m_combobox_list.SelectValueNeckUpDown_2(nUpDownIndex);
					stInfo.strParam += ",";
					stInfo.strParam += m_combobox_list.SelectValueNeckRightLeft_2(nLeftRightIndex);
					stInfo.strParam += ",";
				}
				stInfo.strParam += m_combobox_list.SelectValueNeckMoveTime(nMoveTimeIndex);
				stInfo.strParam += ",";
				stInfo.strParam += m_combobox_list.SelectValueNeckOption(nOptionIndex);
				m_line_info_list[nRow] = stInfo;
			}

			// cmbNeckPos is assigned first; its change handler calls InitMoveNeck before the
			// up/down and left/right indices below are set.
			cmbNeckPos.SelectedIndex = nOptionIndex;
			cmbUpDown.SelectedIndex = nUpDownIndex;
			cmbRightLeft.SelectedIndex = nLeftRightIndex;
			cmbNeckMove.SelectedIndex = nMoveTimeIndex;
		}
		// 操作パネル表示を更新：一時停止
		private void SetDispParamPause(string strPrms, int nRow = -1)
		{
			int nPauseIndex = 0;
			string[] arrStrParam = strPrms.Split(',');
			// A single value picks the pause entry; an input with a comma falls back to index 0,
			// and the stored value is rebuilt from that index.
			if (arrStrParam.Length == 1)
			{
				nPauseIndex = m_combobox_list.SelectIndexPause(arrStrParam[0]);
			}

			cmbPause.SelectedIndex = nPauseIndex;
			if (-1 < nRow)
			{
				stLineInfo stInfo = m_line_info_list[nRow];
				stInfo.strParam = m_combobox_list.SelectValuePause(nPauseIndex);
				m_line_info_list[nRow] = stInfo;
			}
		}

		// 操作パネル表示を更新：音量
		private void SetDispParamVolume(string strPrms, int nRow = -1)
		{
			int nVolumeIndex = 0;

			string[] arrStrParam = strPrms.Split(',');
			// Same pattern as pause: one field looks up the volume index, and the write-back uses
			// the value for that index.
			if (arrStrParam.Length == 1)
			{
				nVolumeIndex = m_combobox_list.SelectIndexVolume(arrStrParam[0]);
			}

			cmbVolume.SelectedIndex = nVolumeIndex;
			if (-1 < nRow)
			{
				stLineInfo stInfo = m_line_info_list[nRow];
				stInfo.strParam = m_combobox_list.SelectValueVolume(nVolumeIndex);
				m_line_info_list[nRow] = stInfo;
			}
		}

		// 操作パネル表示を更新：声を拾う
		private void SetDispParamListenWait(string strPrms, int nRow = -1)
		{
			int nListenWaitIndex = 0;
			string[] arrStrParam = strPrms.Split(',');
			// Two fields are expected: the text to listen for, then the wait setting; only the
			// second is looked up.
			if (arrStrParam.Length == 2)
			{
				nListenWaitIndex = m_combobox_list.SelectIndexListenWait(arrStrParam[1]);
			}

			cmbListenWait.SelectedIndex = nListenWaitIndex;
			if (-1 < nRow)
			{
				stLineInfo stInfo = m_line_info_list[nRow];
				// The first field is kept verbatim; only the wait part is normalized through the
				// combo box table.
				stInfo.strParam = arrStrParam[0];
				stInfo.strParam += ",";
				stInfo.strParam += m_combobox_list.SelectValueListenWait(nListenWaitIndex);
				m_line_info_list[nRow] = stInfo;
			}
		}

		// 操作パネル表示を更新：音声データ
		private void SetDispParamSound(string strPrms, int nRow = -1)
		{
			string[] arrStrParam = strPrms.Split(',');
			// The file value is copied unchanged when there is exactly one field; otherwise the
			// stored parameter is left untouched.
			if (arrStrParam.Length == 1 && -1 < nRow)
			{
				stLineInfo stInfo = m_line_info_list[nRow];
				stInfo.strParam = arrStrParam[0];
				m_line_info_list[nRow] = stInfo;
			}
		}
		// 操作パネル表示を更新：動作データ
		private void SetDispParamMotion(string strPrms, int nRow = -1)
		{
			// Same rule as sound: one field is stored verbatim, anything with a comma is ignored.
			string[] arrStrParam = strPrms.Split(',');
			if (arrStrParam.Length == 1 && -1 < nRow)
			{
				stLineInfo stInfo = m_line_info_list[nRow];
				stInfo.strParam = arrStrParam[0];
				m_line_info_list[nRow] = stInfo;
			}
		}
		// 操作パネル表示を更新：しゃべる
		private void SetDispParamTalk(string strPrms, int nRow = -1, string strMotion = "", bool withMotion = false)
		{
			string[] arrStrParam = strPrms.Split(',');

			if (-1 < nRow)
			{
				stLineInfo stInfo = m_line_info_list[nRow];
				// Only the text before the first comma is kept. "\r\n" is replaced first so a
				// Windows line break becomes one REPLACE_LF marker; replacing "\r" or "\n" first
				// would leave two markers for it.
				stInfo.strParam = arrStrParam[0].Replace("\r\n", REPLACE_LF).Replace("\r", REPLACE_LF).Replace("\n", REPLACE_LF);
				// With a motion, a comma is always appended, so an empty motion still gives
				// "text," and keeps the two-field shape.
				if (withMotion)
				{
					stInfo.strParam += ",";
					if (string.Empty != strMotion)
					{
						stInfo.strParam += strMotion;
					}
				}
				m_line_info_list[nRow] = stInfo;
			}
		}
		// 操作パネル表示を更新：しゃべる
		private void SetDispParamTalkAndMotion(string strPrms, int nRow = -1)
		{
			string[] arrStrParam = strPrms.Split(',');

			// A two-field string is split into talk text and motion file and handed to
			// SetDispParamTalk with withMotion set.
			if (2 == arrStrParam.Length)
			{
				SetDispParamTalk(arrStrParam[0], nRow, arrStrParam[1], true);
				return;
			}
			else if (-1 < nRow)
			{
				stLineInfo stInfo = m_line_info_list[nRow];
				// For any other shape the parameter is rebuilt from the panel itself: the talk box
				// text plus the DataFile of the selected motion row, or an empty motion when none
				// is selected.
				stInfo.strParam = txtTalk.Text.Replace("\r\n", REPLACE_LF).Replace("\r", REPLACE_LF).Replace("\n", REPLACE_LF);

				string strMotionFile = string.Empty;
				if (0 < grdMotion.SelectedRows.Count)
				{
					CDataGridViewRow selRow = (grdMotion.SelectedRows[0] as CDataGridViewRow);
					strMotionFile = selRow.DataFile;
				}
				stInfo.strParam += ",";
				stInfo.strParam += strMotionFile;
				m_line_info_list[nRow] = stInfo;
			}

		}
		// 操作パネル表示を更新：アプリケーション実行
		private void SetDispParamExecApp(string strPrms, int nRow = -1)
		{
			string[] arrStrParam = strPrms.Split(',');
			// Both fields are copied verbatim, and only when there are exactly two.
			if (arrStrParam.Length == 2)
			{
				if (-1 < nRow)
				{
					stLineInfo stInfo = m_line_info_list[nRow];
					stInfo.strParam = arrStrParam[0];
					stInfo.strParam += ",";
					stInfo.strParam += arrStrParam[1];
					m_line_info_list[nRow] = stInfo;
				}
			}
		}

		// 操作パネル表示を更新：はい・いいえ の分岐行番号
		private void SetDispParamQuestion(string strPrms, int nRow = -1)
		{
		}

		// 操作パネル表示を更新：点灯
		private void SetDispParamStartLed(string strPrms, int nRow = -1)
		{
			string[] arrStrParam = strPrms.Split(',');
			// The LED value is stored verbatim only when it is a single field.
			if (arrStrParam.Length == 1)
			{
				if (-1 < nRow)
				{
					stLineInfo stInfo = m_line_info_list[nRow];
					stInfo.strParam = arrStrParam[0];
					m_line_info_list[nRow] = stInfo;
				}
			}
		}

		// 操作パネル表示を更新：ジャンプ
		private void SetDispParamGoto(string strPrms, int nRow = -1)
		{
			string[] arrStrParam = strPrms.Split(',');
			// No field count check here: the first field is stored whatever follows a comma.
			if (-1 < nRow)
			{
				stLineInfo stInfo = m_line_info_list[nRow];
				stInfo.strParam = arrStrParam[0];
				m_line_info_list[nRow] = stInfo;
			}
		}
		#endregion

		#region Paramインデックス取得メソッド
		// パラメータのインデックス取得
		// 移動動作
		private void cmbWalk_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A SelectedIndex of -1 (no selection) is ignored, so clearing the box never
			// overwrites the stored parameter.
			if (0 <= cmbWalk.SelectedIndex)
			{
				string strParam = string.Empty;
				strParam = m_combobox_list.SelectValueWalk(cmbWalk.SelectedIndex, m_bOldVersion);
				DispParam(strParam);
			}
		}
		// 静止動作：回転
		private void cmbTurn_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Builds "direction,degree"; when no degree is selected the string ends in a bare
			// comma, which SetDispParamTurn parses as degree 0.
			if (0 <= cmbTurn.SelectedIndex)
			{
				string strParam = string.Empty;
				strParam = m_combobox_list.SelectValueTurn(cmbTurn.SelectedIndex);
				strParam += ",";
				if (0 <= cmbTurnDegree.SelectedIndex)
				{
					strParam += m_combobox_list.SelectValueTurnDegree(cmbTurnDegree.SelectedIndex);
				}
				DispParam(strParam);
			}
		}

		// 静止動作：回転角度
		private void cmbTurnDegree_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (0 <= cmbTurnDegree.SelectedIndex)
			{
				// Mirror of the direction handler: a missing direction leaves the first field
				// empty, but the degree is always appended.
				string strParam = string.Empty;
				if (0 <= cmbTurn.SelectedIndex)
				{
					strParam = m_combobox_list.SelectValueTurn(cmbTurn.SelectedIndex);
				}
				strParam += ",";
				strParam += m_combobox_list.SelectValueTurnDegree(cmbTurnDegree.SelectedIndex);
				DispParam(strParam);
			}
		}

		// パラメータのインデックス取得
		// 静止動作：opt
		private void optRight_CheckedChanged(object sender, EventArgs e)
		{
			if (optRight.Checked)
			{
				setTurnParam(0);
			}
		}
		// 静止動作：opt
		private void optLeft_CheckedChanged(object sender, EventArgs e)
		{
			if (optLeft.Checked)
			{
				setTurnParam(1);
			}
		}
		// パラメータのインデックス取得
		// 静止動作：opt
		private void setTurnParam(int index)
		{
			string strParam = string.Empty;
			// In old-version mode the string comes from the two combo boxes and the index argument
			// is not used; otherwise the radio index picks the direction and the degree is the
			// table value at index 45.
			if (m_bOldVersion)
			{
				if (0 <= cmbTurn.SelectedIndex)
				{
					strParam = m_combobox_list.SelectValueTurn(cmbTurn.SelectedIndex);
				}
				strParam += ",";
				strParam += m_combobox_list.SelectValueTurnDegree(cmbTurnDegree.SelectedIndex);
			}
			else
			{
				strParam = m_combobox_list.SelectValueTurn(index);
				strParam += ",";
				strParam += m_combobox_list.SelectValueTurnDegree(45);
			}
			DispParam(strParam);
		}


		// パラメータのインデックス取得
		// 頭部動作
		private void cmbUpDown_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Rebuilds the full four-field neck string from all four boxes, any of which may be
			// unselected and then contributes an empty field.
			if (0 <= cmbUpDown.SelectedIndex)
			{
				string strParam = string.Empty;
				if (0 <= cmbUpDown.SelectedIndex)
				{
					// Neck position index 0 reads the first pair of position tables and any other
					// index the _2 pair, the same split SetDispParamNeckSp uses when parsing.
					if (cmbNeckPos.SelectedIndex == 0)
					{
						strParam = m_combobox_list.SelectValueNeckUpDown(cmbUpDown.SelectedIndex);
					}
					else
					{
						strParam = m_combobox_list.SelectValueNeckUpDown_2(cmbUpDown.SelectedIndex);
					}
				}
				strParam += ",";
				if (0 <= cmbRightLeft.SelectedIndex)
				{
					if (cmbNeckPos.SelectedIndex == 0)
					{
						strParam += m_combobox_list.SelectValueNeckRightLeft(cmbRightLeft.SelectedIndex);
					}
					else
					{
						strParam += m_combobox_list.SelectValueNeckRightLeft_2(cmbRightLeft.SelectedIndex);
					}
				}
				strParam += ",";
				if (0 <= cmbNeckMove.SelectedIndex)
				{
					strParam += m_combobox_list.SelectValueNeckMoveTime(cmbNeckMove.SelectedIndex);
				}
				strParam += ",";
				if (0 <= cmbNeckPos.SelectedIndex)
				{
					strParam += m_combobox_list.SelectValueNeckOption(cmbNeckPos.SelectedIndex);
				}
				DispParam(strParam);
			}
		}
		// 頭部動作
		private void cmbRightLeft_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Same four-field build as cmbUpDown_SelectedIndexChanged; any of the four neck boxes
			// changing produces the same string shape.
			if (0 <= cmbRightLeft.SelectedIndex)
			{
				string strParam = string.Empty;
				if (0 <= cmbUpDown.SelectedIndex)
				{
					if (cmbNeckPos.SelectedIndex == 0)
					{
						strParam = m_combobox_list.SelectValueNeckUpDown(cmbUpDown.SelectedIndex);
					}
					else
					{
						strParam = m_combobox_list.SelectValueNeckUpDown_2(cmbUpDown.SelectedIndex);
					}
				}
				strParam += ",";
				if (0 <= cmbRightLeft.SelectedIndex)
				{
					if (cmbNeckPos.SelectedIndex == 0)
					{
						strParam += m_combobox_list.SelectValueNeckRightLeft(cmbRightLeft.SelectedIndex);
					}
					else
					{
						strParam += m_combobox_list.SelectValueNeckRightLeft_2(cmbRightLeft.SelectedIndex);
					}
				}
				strParam += ",";
				if (0 <= cmbNeckMove.SelectedIndex)
				{
					strParam += m_combobox_list.SelectValueNeckMoveTime(cmbNeckMove.SelectedIndex);
				}
				strParam += ",";
				if (0 <= cmbNeckPos.SelectedIndex)
				{
					strParam += m_combobox_list.SelectValueNeckOption(cmbNeckPos.SelectedIndex);
				}
				DispParam(strParam);
			}
		}
		// 頭部動作
		private void cmbNeckMove_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Same four-field build, triggered by the move-time box.
			if (0 <= cmbNeckMove.SelectedIndex)
			{
				string strParam = string.Empty;
				if (0 <= cmbUpDown.SelectedIndex)
				{
					if (cmbNeckPos.SelectedIndex == 0)
					{
						strParam = m_combobox_list.SelectValueNeckUpDown(cmbUpDown.SelectedIndex);
					}
					else
					{
						strParam = m_combobox_list.SelectValueNeckUpDown_2(cmbUpDown.SelectedIndex);
					}
				}
				strParam += ",";
				if (0 <= cmbRightLeft.SelectedIndex)
				{
					if (cmbNeckPos.SelectedIndex == 0)
					{
						strParam += m_combobox_list.SelectValueNeckRightLeft(cmbRightLeft.SelectedIndex);
					}
					else
					{
						strParam += m_combobox_list.SelectValueNeckRightLeft_2(cmbRightLeft.SelectedIndex);
					}
				}
				strParam += ",";
				if (0 <= cmbNeckMove.SelectedIndex)
				{
					strParam += m_combobox_list.SelectValueNeckMoveTime(cmbNeckMove.SelectedIndex);
				}
				strParam += ",";
				if (0 <= cmbNeckPos.SelectedIndex)
				{
					strParam += m_combobox_list.SelectValueNeckOption(cmbNeckPos.SelectedIndex);
				}
				DispParam(strParam);
			}
		}
		// 頭部動作
		private void cmbNeckPos_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (0 <= cmbNeckPos.SelectedIndex)
			{
				// InitMoveNeck runs before the string is built, so the up/down and left/right
				// indices read below are those in place after it returns.
				InitMoveNeck(cmbNeckPos.SelectedIndex);
				string strParam = string.Empty;
				if (0 <= cmbUpDown.SelectedIndex)
				{
					if (cmbNeckPos.SelectedIndex == 0)
					{
						strParam = m_combobox_list.SelectValueNeckUpDown(cmbUpDown.SelectedIndex);
					}
					else
					{
						strParam = m_combobox_list.SelectValueNeckUpDown_2(cmbUpDown.SelectedIndex);
					}
				}
				strParam += ",";
				if (0 <= cmbRightLeft.SelectedIndex)
				{
					if (cmbNeckPos.SelectedIndex == 0)
					{
						strParam += m_combobox_list.SelectValueNeckRightLeft(cmbRightLeft.SelectedIndex);
					}
					else
					{
						strParam += m_combobox_list.SelectValueNeckRightLeft_2(cmbRightLeft.SelectedIndex);
					}
				}
				strParam += ",";
				if (0 <= cmbNeckMove.SelectedIndex)
				{
					strParam += m_combobox_list.SelectValueNeckMoveTime(cmbNeckMove.SelectedIndex);
				}
				strParam += ",";
				if (0 <= cmbNeckPos.SelectedIndex)
				{
					strParam += m_combobox_list.SelectValueNeckOption(cmbNeckPos.SelectedIndex);
				}
				DispParam(strParam);
			}
		}


		// パラメータのインデックス取得
		// 一時停止
		private void cmbPause_SelectedIndexChanged(object sender, EventArgs e)
		{
			// One-field parameter taken straight from the pause table.
			if (0 <= cmbPause.SelectedIndex)
			{
				string strParam = string.Empty;
				strParam = m_combobox_list.SelectValuePause(cmbPause.SelectedIndex);
				DispParam(strParam);
			}
		}

		// 音量
		private void cmbVolume_SelectedIndexChanged(object sender, EventArgs e)
		{
			// One-field parameter taken straight from the volume table.
			if (0 <= cmbVolume.SelectedIndex)
			{
				string strParam = string.Empty;
				strParam = m_combobox_list.SelectValueVolume(cmbVolume.SelectedIndex);
				DispParam(strParam);
			}
		}
		#endregion

		#region Text_changed
		private void txtGoto_TextChanged(object sender, EventArgs e)
		{
			// The whole text is passed on; SetDispParamGoto keeps only the part before the first
			// comma.
			DispParam(txtGoto.Text);
		}
		private void txtListen_TextChanged(object sender, EventArgs e)
		{
			string strParam = string.Empty;
			// When ReplaceInvalidString returns true the handler stops without touching the stored
			// parameter.
			if (ReplaceInvalidString(sender, e, false))
			{
				return;
			}
			// Builds "listen text,wait", leaving the wait field empty when no wait entry is
			// selected.
			strParam = txtListen.Text;
			strParam += ",";
			if (0 <= cmbListenWait.SelectedIndex)
			{
				strParam += m_combobox_list.SelectValueListenWait(cmbListenWait.SelectedIndex);
			}
			DispParam(strParam);
		}
		private void cmbListenWait_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (0 <= cmbListenWait.SelectedIndex)
			{
				string strParam = string.Empty;
				string strListen = string.Empty;
				// The listen text is taken from the stored parameter rather than the text box; a
				// two-field value keeps its first field, any other shape is used whole.
				strListen = GetLineInfo().strParam;
				if (strListen != null)
				{
					var arrStrParam = strListen.Split(',');
					if (arrStrParam.Length == 2)
					{
						strListen = arrStrParam[0];
					}
				}
				strParam = strListen;
				strParam += ",";
				strParam += m_combobox_list.SelectValueListenWait(cmbListenWait.SelectedIndex);
				DispParam(strParam);
			}
		}

		// 声を拾う：文字入力
		private void txtListen_TextChanging(object sender, Watermark.TextChangingEventArgs e)
		{
			// 全角カタカナのみの正規表現で判定
			if (!Regex.IsMatch(e.ChangedText, @"^\p{IsKatakana}*$"))
			{
				// The pattern ends in *, so an empty result also matches and clearing the box is
				// allowed.
				e.Cancel = true;
			}
		}

		private void txtYesJump_TextChanged(object sender, EventArgs e)
		{
			// The yes/no jump boxes rebuild the branch data through CreateCaiwaInfo on every edit
			// and again when focus leaves.
			CreateCaiwaInfo();
		}

		private void txtYesJump_Enter(object sender, EventArgs e)
		{
			// Entering either jump box clears m_bQuestionEnd before editing starts.
			m_bQuestionEnd = false;
		}

		private void txtYesJump_Leave(object sender, EventArgs e)
		{
			CreateCaiwaInfo();
		}

		private void txtNoJump_TextChanged(object sender, EventArgs e)
		{
			CreateCaiwaInfo();
		}

		private void txtNoJump_Enter(object sender, EventArgs e)
		{
			m_bQuestionEnd = false;
		}

		private void txtNoJump_Leave(object sender, EventArgs e)
		{
			CreateCaiwaInfo();
		}

		private void txtTalk_TextChanged(object sender, EventArgs e)
		{
			string strParam = string.Empty;

			strParam = txtTalk.Text;
			// When ReplaceInvalidString returns true the handler stops; the text captured above is
			// then not used.
			if (ReplaceInvalidString(sender, e, true))
			{
				return;
			}

			int nTargetRow = -1;
			if (0 < dgvPrgList.SelectedRows.Count)
			{
				nTargetRow = dgvPrgList.SelectedRows[0].Index;
			}
			else if (null != dgvPrgList.CurrentCell)
			{
				nTargetRow = dgvPrgList.CurrentCell.RowIndex;
			}

			if (m_line_info_list.ContainsKey(nTargetRow))
			{
				stLineInfo stInfo = m_line_info_list[nTargetRow];

				// For talk-with-motion rows the existing motion field is appended, so editing the
				// text does not drop the chosen motion. Example: stored "hello,wave" and new text
				// "hi" gives "hi,wave".
				if (EXEC_CMD_NAME_TALK_MOTION == stInfo.strCmd)
				{
					string[] arrStrParam = stInfo.strParam.Split(',');
					if (arrStrParam.Length == 2)
					{
						strParam += ",";
						strParam += arrStrParam[1];
					}
				}
			}
			DispParam(strParam);
		}
		#endregion

		#region タイマー
		private void timer1_Tick(object sender, EventArgs e)
		{
			// The timer is stopped while the preview runs so no further tick fires during
			// btnRun_Click, and it is restarted only after.
			timer1.Stop();

			this.Cursor = Cursors.WaitCursor;
			// m_exec_cmd is set to preview mode just for the btnRun_Click call and cleared right
			// after.
			m_exec_cmd = REQ_MODE_PREVIEW;
			btnRun_Click(sender, e);
			m_exec_cmd = string.Empty;

			this.Cursor = Cursors.Default;
			timer1.Start();
		}
		#endregion

		#region 入力キィチェック
		private void txtTalk_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Unlike CheckKey, this filter lets Enter through, so talk text can hold line breaks,
			// which SetDispParamTalk turns into REPLACE_LF.
			foreach (Char ch in m_arstrInvalidKey)
			{
				if (e.KeyChar == ch)
				{
					e.Handled = true;
					return;
				}
			}
			return;
		}
		private void txtQuestion_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The question, yes, no and title boxes all reject Enter and the characters in
			// m_arstrInvalidKey through CheckKey.
			if (!CheckKey(e))
			{
				e.Handled = true;
			}
		}
		private void txtYes_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!CheckKey(e))
			{
				e.Handled = true;
			}
		}
		private void txtNo_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!CheckKey(e))
			{
				e.Handled = true;
			}
		}
		private void txtSceTitle_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!CheckKey(e))
			{
				e.Handled = true;
			}
		}
		private void txtListen_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Two filters in order: the shared invalid-key check, then a fullwidth-katakana check.
			if (!CheckKey(e))
			{
				e.Handled = true;
				return;
			}

			if (!Char.IsControl(e.KeyChar)
				&& !IsFullwidthKatakana(e.KeyChar))
			{
				// 全角カタカナとコントロールキー(BackSpaceが効かなくなる)以外の入力操作を
				// キー入力でブロックする
				e.Handled = true;
			}
		}

		/// <summary>
		/// Returns false for Enter and for any character in m_arstrInvalidKey, true for everything
		/// else.
		/// </summary>
		private bool CheckKey(KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				return false;
			}

			foreach (Char ch in m_arstrInvalidKey)
			{
				if (e.KeyChar == ch)
				{
					return false;
				}
			}
			return true;
		}
		#endregion

		#region 設定画面
		private void lblSetting_MouseClick(object sender, MouseEventArgs e)
		{
			// The settings dialog cannot be opened while a command is executing.
			if (bIsCmdExec)
			{
				return;
			}
			this.Cursor = Cursors.WaitCursor;
			ShowSetting();
			this.Cursor = Cursors.Default;
		}

		private void ShowSetting()
		{
			this.Cursor = Cursors.WaitCursor;

			// The do-while(false) body runs exactly once.
			do
			{
				Color cBack;
				cBack = Color.Empty;

				// StartGradation fills cBack through the ref argument, and the same color is
				// handed back to EndGradation after the dialog closes.
				StartGradation(ref cBack);

				using (dlgSetting dlg = new dlgSetting())
				{
					// ダイアログの位置調整
					dlg.Owner = this;
					Size dlgSize = dlg.Size;
					// Manual start position is needed for the Location set below to take effect.
					dlg.StartPosition = FormStartPosition.Manual;
					Point pos = lblSetting.PointToScreen(new Point(0, 0));
					// Places the dialog left of the label, its right edge 10 px left of the label
					// and its bottom edge 12 px below the label's top. Example: label at (800,
					// 600) and a 400×300 dialog gives (390, 312).
					int nX = pos.X - (dlgSize.Width + 10);
					int nY = pos.Y - (dlgSize.Height - 12);
					dlg.Location = new Point(nX, nY);
					dlg.Size = new Size(dlgSize.Width, dlgSize.Height);
					dlg.ShowDialog();
				}

				EndGradation(cBack);
			} while (false);

			this.Cursor = Cursors.Default;
		}
		#endregion

		#region サウンドファイル

		/// <summary>
		/// 呼出前に m_sound_info_list 作成必要
		/// </summary>
		public void DrawSoundList()
		{
			// The grid and the user-sound count are rebuilt from scratch on each call.
			grdSound.Rows.Clear();
			m_nCountUserSound = 0;

			// DataGridViewで表示
			foreach (var sound in m_sound_info_list)
			{
				CDataGridViewRow row = new CDataGridViewRow();
				row.DataId = sound.Key;
				row.DataTitle = sound.Value.strTitle;
				row.DataFile = sound.Value.strFile;
				row.DataType = sound.Value.nDataType;
				row.CreateCells(grdSound);
				row.Cells[0].Value = sound.Value.strTitle;

				// 削除用ボタン追加
				if (row.DataType != (int)eDataType.PALRO)
				{
					row.Cells[1].Value = sound.Value.strUpdate;
					row.Cells[2].Value = Properties.Resources.papientry_delete;
					row.Cells[2].ToolTipText = "削除";
					m_nCountUserSound++;
				}
				else
				{
					// 透明画像
					row.Cells[1].Value = "";
					row.Cells[2].Value = Properties.Resources.default_backimage;
				}
				row.Height = 32;
				grdSound.Rows.Add(row);

			}
			grdSound.Font = new Font("メイリオ", 9.75f);

			// 選択行復元
			if (m_selected_index_sound < grdSound.Rows.Count)
			{
				grdSound.Rows[m_selected_index_sound].Selected = true;
				grdSound.FirstDisplayedScrollingRowIndex = m_selected_index_sound;
			}
			else if (m_selected_index_sound != 0 && grdSound.Rows.Count > 0)
			{
				grdSound.Rows[grdSound.Rows.Count - 1].Selected = true;
				grdSound.FirstDisplayedScrollingRowIndex = grdSound.Rows.Count - 1;
			}
			else
			{
				grdSound.ClearSelection();
			}

			// 選択されなくなった音声データは再生ファイルを指定できないようにする
			if (m_selected_file_sound != string.Empty)
			{
				// The loop runs over a copy so the live dictionary can be cleared and refilled
				// while iterating; every key is re-added, keeping all rows.
				SortedDictionary<int, stLineInfo> old_line_info_list = new SortedDictionary<int, stLineInfo>(m_line_info_list);
				m_line_info_list.Clear();
				foreach (var lineinfo in old_line_info_list)
				{
					// Sound lines that referenced the file in m_selected_file_sound lose their
					// parameter and display text, and their grid cell is blanked.
					if (lineinfo.Value.strCmd == EXEC_CMD_NAME_SOUND &&
						m_selected_file_sound == lineinfo.Value.strParam)
					{
						stLineInfo stInfo = lineinfo.Value;
						stInfo.strParam = string.Empty;
						stInfo.strDispText = string.Empty;
						m_line_info_list.Add(lineinfo.Key, stInfo);
						dgvPrgList.Rows[lineinfo.Key].Cells[2].Value = string.Empty;
					}
					else
					{
						m_line_info_list.Add(lineinfo.Key, lineinfo.Value);
					}
				}
			}

			// Both saved selection values are reset so the next call starts with no carried-over
			// selection.
			m_selected_index_sound = 0;
			m_selected_file_sound = string.Empty;
		}

		private void lblSoundUpload_Click(object sender, EventArgs e)
		{
			if (!m_bConnect)
			{
				// Without a connection a message box is shown and nothing is uploaded.
				using (dlgMsgBox2 dlg = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
				{
					dlg.Owner = this;
					dlg.StartPosition = FormStartPosition.CenterScreen;
					dlg.ShowDialog();
				}
				return;
			}

			if (UpdateSound())
			{
				this.Cursor = Cursors.WaitCursor;
				// Controls stay disabled while the sound list is cleared and reloaded through
				// LoadList, before DrawSoundList reads m_sound_info_list.
				EnabledControls(false);

				// リストクリア
				m_sound_info_list.Clear();

				// リストの読み込みを行う
				LoadList(REQ_MODE_SOUND_LIST);

				EnabledControls(true);

				// 一覧表示処理
				DrawSoundList();

				// After a successful upload the first row is selected, overriding whatever
				// selection DrawSoundList restored.
				if (0 < grdSound.RowCount)
				{
					int nRow = 0;
					grdSound.Rows[nRow].Selected = true;
					grdSound.FirstDisplayedScrollingRowIndex = nRow;
				}

				this.Cursor = Cursors.Default;
			}
			else
			{
				EnabledControls(true);
				this.Cursor = Cursors.Default;
			}
			// bIsCmdExec is cleared at the end of both the success and failure paths after
			// UpdateSound.
			bIsCmdExec = false;
		}

        #endregion
    }
}
