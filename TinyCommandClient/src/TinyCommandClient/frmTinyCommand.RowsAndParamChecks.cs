/*
 * Handles row editing in the step grid dgvPrgList and the checks behind saving and previewing.
 * Paste, Up and Down change grid rows and keep two row-indexed dictionaries, m_line_info_list and
 * m_caiwa_info_list, in step with them through SwapRowInfo, InsertRowInfo and SetRowInfo. Each of
 * these edits writes an entry to listHitoryML at iHistPosML before it changes rows, and the
 * selection handler is detached while rows and row data disagree. btnRun_Click leads to
 * SaveSceData, which reads every step's parameters from those dictionaries, runs checkParam and
 * its per-command checkers, colors failing rows red and calls ExecNextLine when the checks pass.
 * ExecApplyUkb sends listen keywords one request at a time, and bIsCmdExec blocks overlapping
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Globalization;
using WordCollect;

namespace TinyCommandClient
{
	partial class frmTinyCommand
	{
		/// <summary>
		/// Inserts the buffered rows in liRowsBuf above the topmost selected row and leaves the
		/// pasted rows selected, with the current cell on the first of them. With no row selected
		/// nothing is pasted, but the title is still refreshed.
		/// </summary>
		private void Paste()
		{
			DataGridViewRow		wdvr;
			stHistoryML			stHist;

			if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
			{
				// The list is keyed by row index, so GetKey(0) and GetByIndex(0) give the topmost
				// selected row, whatever order SelectedRows returns.
				SortedList stList = new SortedList();
				// 貼り付けられる行リスト作成
				foreach (DataGridViewRow rcRow in dgvPrgList.SelectedRows)
				{
					stList.Add(rcRow.Index, rcRow);
				}
				// 選択行の上に挿入
				stHist.ope = eOperation.add;
				// An add entry has no rows before it, so iPreIndex is -1 and liPrePrgLine is null;
				// iAftIndex is where the pasted block begins.
				stHist.iPreIndex = -1;
				stHist.iAftIndex = (int)stList.GetKey(0);
				stHist.liPrePrgLine = null;
				stHist.liAftPrgLine = new List<stPrgLine> { };
				for (int rj = 0; rj < liRowsBuf.Count(); rj++)
				{
					stPrgLine clsRow = new stPrgLine();

					clsRow.strExecNo = liRowsBuf[rj].strExecNo;
					clsRow.strCmd = liRowsBuf[rj].strCmd;
					clsRow.strPrm = liRowsBuf[rj].strPrm;
					clsRow.lineInfo = liRowsBuf[rj].lineInfo;
					clsRow.caiwaInfo = liRowsBuf[rj].caiwaInfo;
					stHist.liAftPrgLine.Add(clsRow);
				}
				stHist.bAddrow = false;
				// Drops every entry after the current position, so an undone step can no longer be
				// redone after a new edit. With 5 entries and iHistPosML at 2, entries 3 and 4 are
				// removed, this entry becomes entry 3, and the position moves to 3.
				listHitoryML.RemoveRange(iHistPosML + 1, listHitoryML.Count() - (iHistPosML + 1));
				listHitoryML.Add(stHist);
				iHistPosML++;

				wdvr = stList.GetByIndex(0) as DataGridViewRow;
				int		iRows = wdvr.Index;
				// As in Up and Down, the selection's handler waits for the row data.
				dgvPrgList.SelectionChanged -= dgvPrgList_SelectionChanged;
				for (int rj = 0; rj < liRowsBuf.Count(); rj++)
				{
					// wdvr moves down one place with each insert, so wdvr.Index runs iRows,
					// iRows+1 and so on, and the buffered rows keep their order. With iRows 4 and
					// two buffered rows, they land at 4 and 5 and wdvr ends at 6.
					dgvPrgList.Rows.Insert(wdvr.Index, liRowsBuf[rj].strExecNo, liRowsBuf[rj].strCmd, liRowsBuf[rj].strPrm);
					// Each pasted row gets a row-data slot, with the copied step's row data.
					InsertRowInfo(iRows + rj, 1);
					SetRowInfo(iRows + rj, liRowsBuf[rj]);
				}
				dgvPrgList.SelectionChanged += dgvPrgList_SelectionChanged;

				// Selected, the pasted steps get their numbers, which belong to the paste's history entry.
				m_bInHistry = true;
				dgvPrgList.ClearSelection();
				// CurrentCell keeps its column index, so the caret moves to the first pasted row
				// but stays in the same column.
				dgvPrgList.CurrentCell = dgvPrgList.Rows[iRows].Cells[dgvPrgList.CurrentCell.ColumnIndex];
				for (int rj = 0; rj < liRowsBuf.Count(); rj++)
				{
					dgvPrgList.Rows[iRows + rj].Selected = true;
				}
				m_bInHistry = false;
				// After the paste, wdvr sits just below the pasted block, and the grid scrolls
				// that row to the top only while its index is inside the row count.
				if (dgvPrgList.Rows.Count > wdvr.Index)
				{
					dgvPrgList.FirstDisplayedScrollingRowIndex = wdvr.Index;
				}
			}
			UpdateTitle();
		}
		/// <summary>
		/// 行挿入ボタン
		/// </summary>
		private void btnClmUp_Click(object sender, EventArgs e)
		{
			// Ignored while a command is running. With no row selected, the user gets a message
			// and nothing moves.
			if (bIsCmdExec)
			{
				return;
			}
			if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
			{
				Up();
			}
			else
			{
				MessageBox.Show("選択されていません。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// Moves each selected row up one place by itself, so selected rows 2 and 4 end at 1 and 3,
		/// and the rows they pass drop into 2 and 4. The undo entry is written before the grid
		/// changes, and the selection and row data follow the moved rows.
		/// </summary>
		private void Up()
		{
			DataGridViewRow rcRow;

			if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
			{
				SortedList stList = new SortedList();

				// 移動できる行かリスト作成
				if (dgvPrgList.EditingControl != null) dgvPrgList.EndEdit();	// 入力フォーカス行は確定
				// The new-row placeholder at the end cannot move, so it is dropped from the
				// selection; if it was the only selected row, the method stops below.
				foreach (DataGridViewRow selRow in dgvPrgList.SelectedRows)
				{
					/* 最終行で無ければ、移動対象 */
					if (selRow.IsNewRow)
					{
						// 最終行は移動対象にしない
						selRow.Selected = false;
					}
					else
					{
						stList.Add(selRow.Index, selRow);
					}
				}
				if(0 == stList.Count)
				{
					// Row 0 being the new row means the grid has no data rows, and that row is
					// selected again so some selection remains.
					if (dgvPrgList.Rows[0].IsNewRow)
					{
						dgvPrgList.Rows[0].Selected = true;
					}
					return;
				}

				// 選択行の先頭を取得
				int iPreIndex = (stList.GetByIndex(0) as DataGridViewRow).Index;
				// 操作後の位置
				int iAftIndex = iPreIndex - 1;

				// A block already at the top cannot move up, and nothing is changed, not even the
				// history.
				if (0 == iPreIndex)	return;

				stHistoryML stHist;
				stHist.ope = eOperation.move;
				stHist.iPreIndex = iPreIndex;
				stHist.iAftIndex = iAftIndex;
				stHist.liPrePrgLine = new List<stPrgLine> { };
				// Only the three cell texts are kept. A move entry stores the same lines as before
				// and after, while iPreIndex and iAftIndex record where the block's top was and
				// where it went.
				for (int rj = 0; rj < stList.Count; rj++)
				{
					rcRow = stList.GetByIndex(rj) as DataGridViewRow;
					stPrgLine clsRow = new stPrgLine();
					clsRow.strExecNo = (string)rcRow.Cells[0].Value;
					clsRow.strCmd = (string)rcRow.Cells[1].Value;
					clsRow.strPrm = (string)rcRow.Cells[2].Value;
					stHist.liPrePrgLine.Add(clsRow);
				}
				stHist.liAftPrgLine = new List<stPrgLine>(stHist.liPrePrgLine);
				stHist.bAddrow = false;
				listHitoryML.RemoveRange(iHistPosML + 1, listHitoryML.Count() - (iHistPosML + 1));
				listHitoryML.Add(stHist);
				iHistPosML++;


				// The selection follows the removed rows before the row data is moved, and its
				// handler would write the panel into the wrong step's data.
				dgvPrgList.SelectionChanged -= dgvPrgList_SelectionChanged;
				//行削除
				foreach (DataGridViewRow delRow in dgvPrgList.SelectedRows)
				{
					if (!delRow.IsNewRow)	dgvPrgList.Rows.Remove(delRow);
				}

				// Rows go back in ascending index order, each at its old index minus one. With a0
				// to a5 and a2, a4 selected, removal leaves a0 a1 a3 a5; a2 goes in at 1 and a4 at
				// 3, giving a0 a2 a1 a4 a3 a5.
				for (int rj = 0; rj < stList.Count; rj++)
				{
					DataGridViewRow wdvr = stList.GetByIndex(rj) as DataGridViewRow;
					string strExecNo = (string)wdvr.Cells[0].Value;
					string strCmd = (string)wdvr.Cells[1].Value;
					string strPrm = (string)wdvr.Cells[2].Value;
					dgvPrgList.Rows.Insert(((int)stList.GetKey(rj) - (iPreIndex - iAftIndex)), strExecNo, strCmd, strPrm);
					// Swapping key-1 with key in ascending order keeps adjacent rows right. For
					// selected rows 2 and 3, swap(1,2) and then swap(2,3) turn data d1 d2 d3 into
					// d2 d3 d1, matching the grid.
					SwapRowInfo((int)stList.GetKey(rj) - 1, (int)stList.GetKey(rj));
				}
				dgvPrgList.SelectionChanged += dgvPrgList_SelectionChanged;
				//行挿入
				dgvPrgList.ClearSelection();
				// The current cell and the selection go to the moved rows at their new indexes,
				// each old key minus one.
				dgvPrgList.CurrentCell = dgvPrgList.Rows[(int)stList.GetKey(0) - (iPreIndex - iAftIndex)].Cells[dgvPrgList.CurrentCell.ColumnIndex];
				for (int rj = 0; rj < stList.Count; rj++)
				{
					dgvPrgList.Rows[(int)stList.GetKey(rj) - (iPreIndex - iAftIndex)].Selected = true;
				}
				// The grid scrolls to the block's old top index, which is one row below where the
				// block now starts.
				if (dgvPrgList.Rows.Count > (int)stList.GetKey(0))
				{
					dgvPrgList.FirstDisplayedScrollingRowIndex = (int)stList.GetKey(0);
				}
			}
			UpdateTitle();
		}

		/// <summary>
		/// Same gate as the up button, leading to Down.
		/// </summary>
		private void btnClmDown_Click(object sender, EventArgs e)
		{
			if (bIsCmdExec)
			{
				return;
			}
			if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
			{
				Down();
			}
			else
			{
				MessageBox.Show("選択されていません。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// Mirrors Up: each selected row moves down one place by itself, unless the lowest selected
		/// row already sits just above the new row.
		/// </summary>
		private void Down()
		{
			DataGridViewRow rcRow;

			if (dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
			{
				SortedList stList = new SortedList();

				// 移動できる行かリスト作成
				if (dgvPrgList.EditingControl != null) dgvPrgList.EndEdit();	// 入力フォーカス行は確定
				foreach (DataGridViewRow selRow in dgvPrgList.SelectedRows)
				{
					/* 最終行で無ければ、移動対象 */
					if (selRow.IsNewRow)
					{
						// 最終行は移動対象にしない
						selRow.Selected = false;
					}
					else
					{
						stList.Add(selRow.Index, selRow);
					}
				}
				if (0 == stList.Count)
				{
					if (dgvPrgList.Rows[0].IsNewRow)
					{
						dgvPrgList.Rows[0].Selected = true;
					}
					return;
				}
				// 選択行の先頭を取得
				int iPreIndex = (stList.GetByIndex(0) as DataGridViewRow).Index;
				// 操作後の位置
				int iAftIndex = iPreIndex + 1;

				// The guard checks the row below the last selected row. For rows 2 to 4 it checks
				// row 5, and a new row there means the selection is already at the bottom; for rows
				// 1 and 3 it checks row 4.
				if (dgvPrgList.Rows[(int)stList.GetKey(stList.Count - 1) + 1].IsNewRow) return;

				stHistoryML stHist;
				stHist.ope = eOperation.move;
				stHist.iPreIndex = iPreIndex;
				stHist.iAftIndex = iAftIndex;
				stHist.liPrePrgLine = new List<stPrgLine> { };
				for (int rj = 0; rj < stList.Count; rj++)
				{
					rcRow = stList.GetByIndex(rj) as DataGridViewRow;
					stPrgLine clsRow = new stPrgLine();
					clsRow.strExecNo = (string)rcRow.Cells[0].Value;
					clsRow.strCmd = (string)rcRow.Cells[1].Value;
					clsRow.strPrm = (string)rcRow.Cells[2].Value;
					stHist.liPrePrgLine.Add(clsRow);
				}
				stHist.liAftPrgLine = new List<stPrgLine>(stHist.liPrePrgLine);
				stHist.bAddrow = false;
				listHitoryML.RemoveRange(iHistPosML + 1, listHitoryML.Count() - (iHistPosML + 1));
				listHitoryML.Add(stHist);
				iHistPosML++;

				// The selection follows the removed rows before the row data is moved, and its
				// handler would write the panel into the wrong step's data.
				dgvPrgList.SelectionChanged -= dgvPrgList_SelectionChanged;
				//行削除
				foreach (DataGridViewRow delRow in dgvPrgList.SelectedRows)
				{
					if (!delRow.IsNewRow) dgvPrgList.Rows.Remove(delRow);
				}

				// Each row goes back at its old index plus one, in ascending order. With a0 to a5
				// and a1, a3 selected, removal leaves a0 a2 a4 a5; a1 goes in at 2 and a3 at 4,
				// giving a0 a2 a1 a4 a3 a5.
				for (int rj = 0; rj < stList.Count; rj++)
				{
					DataGridViewRow wdvr = stList.GetByIndex(rj) as DataGridViewRow;
					string strExecNo = (string)wdvr.Cells[0].Value;
					string strCmd = (string)wdvr.Cells[1].Value;
					string strPrm = (string)wdvr.Cells[2].Value;

					dgvPrgList.Rows.Insert(((int)stList.GetKey(rj) - (iPreIndex - iAftIndex)), strExecNo, strCmd, strPrm);
				}
				// The steps' row data moves with the rows, the lowest row first.
				for (int rj = stList.Count - 1; rj >= 0; rj--)
				{
					// The bottom-up order keeps adjacent rows right. For selected rows 1 and 2,
					// swap(2,3) and then swap(1,2) turn d1 d2 d3 into d3 d1 d2, as the grid does.
					// Going top down would give d2 d3 d1.
					SwapRowInfo((int)stList.GetKey(rj), (int)stList.GetKey(rj) + 1);
				}
				dgvPrgList.SelectionChanged += dgvPrgList_SelectionChanged;
				//行挿入
				dgvPrgList.ClearSelection();
				dgvPrgList.CurrentCell = dgvPrgList.Rows[(int)stList.GetKey(0) - (iPreIndex - iAftIndex)].Cells[dgvPrgList.CurrentCell.ColumnIndex];
				for (int rj = 0; rj < stList.Count; rj++)
				{
					dgvPrgList.Rows[(int)stList.GetKey(rj) - (iPreIndex - iAftIndex)].Selected = true;
				}
				if (dgvPrgList.Rows.Count > (int)stList.GetKey(0))
				{
					dgvPrgList.FirstDisplayedScrollingRowIndex = (int)stList.GetKey(0);
				}
			}
			UpdateTitle();
		}

		// Swaps the steps' row data of two rows, as a move swaps the rows.
		private void SwapRowInfo(int nRow1, int nRow2)
		{
			// Both keys are removed before either is written back, so a missing entry also changes
			// places. If only nRow1 has data, afterwards only nRow2 has it and nRow1 has none.
			stLineInfo line_info1, line_info2;
			bool bLine1 = m_line_info_list.TryGetValue(nRow1, out line_info1);
			bool bLine2 = m_line_info_list.TryGetValue(nRow2, out line_info2);
			m_line_info_list.Remove(nRow1);
			m_line_info_list.Remove(nRow2);
			if (bLine1) m_line_info_list[nRow2] = line_info1;
			if (bLine2) m_line_info_list[nRow1] = line_info2;
			// The second dictionary is swapped the same way but on its own, so a row can carry one
			// kind of data without the other.
			stCaiwaInfo caiwa_info1, caiwa_info2;
			bool bCaiwa1 = m_caiwa_info_list.TryGetValue(nRow1, out caiwa_info1);
			bool bCaiwa2 = m_caiwa_info_list.TryGetValue(nRow2, out caiwa_info2);
			m_caiwa_info_list.Remove(nRow1);
			m_caiwa_info_list.Remove(nRow2);
			if (bCaiwa1) m_caiwa_info_list[nRow2] = caiwa_info1;
			if (bCaiwa2) m_caiwa_info_list[nRow1] = caiwa_info2;
		}

		// Makes room in the steps' row data for nCount rows inserted at nRow, one slot a row.
		private void InsertRowInfo(int nRow, int nCount)
		{
			// Each pass calls both helpers at the same nRow, so nCount passes are nCount
			// single-row inserts at that index; a count of zero or less does nothing.
			for (int i = 0; i < nCount; i++)
			{
				InsertCaiwaInfo(nRow);
				InsertLineInfo(nRow);
			}
		}

		// Removes the steps' row data of nCount rows removed from nRow, one slot a row.
		private void DeleteRowInfo(int nRow, int nCount)
		{
			// Every pass works at the same nRow, so nCount passes make nCount single-row deletes
			// at that one index; a count of zero or less does nothing.
			for (int i = 0; i < nCount; i++)
			{
				DeleteCaiwaInfo(nRow, false);
				DeleteLineInfo(nRow);
			}
		}

		// Takes the row data of the step at nRow along with its program line.
		private void GetRowInfo(int nRow, ref stPrgLine line)
		{
			// A row with no entry gives null rather than a default value, so SetRowInfo can later
			// tell that nothing was there.
			line.lineInfo = m_line_info_list.ContainsKey(nRow) ? m_line_info_list[nRow] : (stLineInfo?)null;
			line.caiwaInfo = m_caiwa_info_list.ContainsKey(nRow) ? m_caiwa_info_list[nRow] : (stCaiwaInfo?)null;
		}

		// Gives the step at nRow the row data that its program line took along. A line without a
		// number (a pasted step) leaves the step unnumbered, to be numbered when it is selected.
		private void SetRowInfo(int nRow, stPrgLine line)
		{
			// stLineInfo is a nullable value type here, so line_info is a copy; setting nExecNo to
			// 0 changes only what is stored for nRow, not the line passed in.
			if (line.lineInfo.HasValue)
			{
				stLineInfo line_info = line.lineInfo.Value;
				if (string.IsNullOrEmpty(line.strExecNo)) line_info.nExecNo = 0;
				m_line_info_list[nRow] = line_info;
			}
			// Missing data leaves any entry already at nRow as it is rather than removing it.
			if (line.caiwaInfo.HasValue) m_caiwa_info_list[nRow] = line.caiwaInfo.Value;
		}

		// Moves the row data of nCount rows from nFrom to nTo, one place up or down, by the swaps
		// Up and Down make.
		private void MoveRowInfo(int nFrom, int nTo, int nCount)
		{
			for (int i = 0; i < nCount; i++)
			{
				// Moving down starts at the block's bottom and moving up starts at its top, so
				// each swap carries the neighbour past the whole block. From 2 to 3 with 2 rows,
				// swap(3,4) and then swap(2,3) put the data of rows 2 and 3 at 3 and 4, and row
				// 4's data at 2.
				int nRow = (nFrom < nTo) ? nFrom + nCount - 1 - i : nFrom + i;
				SwapRowInfo(nRow, nRow + nTo - nFrom);
			}
		}

		/// <summary>
		/// Runs the save-or-preview path. It is ignored during a command and refused with a dialog
		/// when not connected; otherwise SaveSceData does the checks and the sending, and its
		/// result is not used here. In preview mode with nothing selected, row 0 becomes current
		/// and selected, and focus returns to the grid.
		/// </summary>
		private void btnRun_Click(object sender, EventArgs e)
		{
			if (bIsCmdExec)
			{
				return;
			}

			if (!m_bConnect)
			{
				using (dlgMsgBox2 dlgMsgBox = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
				{
					SetDummyFocus();
					dlgMsgBox.Owner = this;
					dlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
					dlgMsgBox.ShowDialog();
				}
				return;
			}

			SaveSceData();

			//プレビュー
			if (REQ_MODE_PREVIEW == m_exec_cmd)
			{
				if (dgvPrgList.SelectedRows.Count == 0)
				{
					dgvPrgList.CurrentCell = dgvPrgList.Rows[0].Cells[0];
					dgvPrgList.Rows[0].Selected = true;
				}

				// 最後にフォーカスを戻す
				dgvPrgList.Focus();
			}
		}

		/// <summary>
		/// SCEファイル保存
		/// </summary>
		public bool SaveSceData()
		{
			// A quick first gate: at least one stored row entry must have a command that is not
			// the empty string, and a null command passes this test. An empty dictionary fails,
			// and the message names the current mode.
			bool bRtn = false;
			foreach (var val in m_line_info_list)
			{
				if ("" != val.Value.strCmd)
				{
					bRtn = true;
					break;
				}
			}
			if (!bRtn)
			{
				//「動き」が非選択の場合メッセージ出力
				string strMsg = "「動き」が設定されていません。\r\n";
				if (REQ_MODE_SCE_SAVE == m_exec_cmd)
				{
					strMsg += "ToDoを覚えるには、「動き」を１つ以上設定してください。";
				}
				else if (REQ_MODE_PREVIEW == m_exec_cmd)
				{
					strMsg += "プレビューするには、「動き」を１つ以上設定してください。";
				}
				SetDummyFocus();
				MessageBox.Show(strMsg, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);

				return false;
			}

			if (dgvPrgList.EditingControl != null) dgvPrgList.EndEdit();//入力途中データを確定

			m_preview_line_list.Clear();

			bool bRegist = false;
			bool bMsg02 = false;
			bool bMsg03 = false;
			bool bMsg06 = false;
			if (REQ_MODE_SCE_SAVE == m_exec_cmd)
			{
				bRegist = true;
				//ToDo名空の場合
				if (string.Empty == txtSceTitle.Text.Trim())
				{
					//メッセージ出力
					SetDummyFocus();
					MessageBox.Show("ToDoの名前を入力してください。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}

				string strText = string.Empty;
				strText = txtSceTitle.Text;
				//同名すでに登録されているかチェック

				int nFindId = 0;
				if (0 < m_nSelSceId
					&& strText == m_strSelSceTitle)
				{
					//なにもしない
				}
				else
				{
					foreach (var value in m_sce_info_list)
					{
						if (0 != m_nSelSceId)
						{
							if (m_nSelSceId != value.Key && strText == value.Value.strTitle)
							{
								nFindId = value.Key;
								break;
							}
						}
						else
						{
							if (strText == value.Value.strTitle)
							{
								nFindId = value.Key;
								break;
							}
						}
					}
				}

				// Only a positive key counts as a match, since nFindId starts at 0.
				if (0 < nFindId)
				{
					//確認メッセージ出力
					SetDummyFocus();
					if (DialogResult.Yes == MessageBox.Show("同じ名前のToDoが既に登録されています。\r\nこの名前で新しく覚えますか？", strAplname, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
					{
						//同名登録 ⇒ 新規(名前一緒)に
						m_nSelSceId = 0;
						m_strSelSceTitle = string.Empty;
						// Saving as new resets the ids: the trigger's nId becomes 0, or -1 when
						// its condition is "NONE".
						if ("NONE" != m_action_info.strCondition)
							m_action_info.nId = 0;
						else
							m_action_info.nId = -1;
					}
					else
					{
						return false;
					}
				}
				else
				{
					if (0 < m_nSelSceId
						&& string.Empty != m_strSelSceTitle
						&& strText != m_strSelSceTitle)
					{
						//ファイル新規、既存の場合でも持ってるidを0に戻す
						//同名登録 ⇒ 新規(名前一緒)に
						m_nSelSceId = 0;
						m_strSelSceTitle = string.Empty;
						if ("NONE" != m_action_info.strCondition)
							m_action_info.nId = 0;
						else
							m_action_info.nId = -1;
					}
				}
			}

			int i;
			int count = 0;
			bMsg02 = true;
			bMsg03 = true;
			bMsg06 = false;
			bool bOk;
			m_bIsWalkFlg = false;
			// Walks every visible row except the last. Each checked row turns red on failure and
			// black on success, so colors from an earlier run are reset, and all errors are
			// gathered before any message is shown.
			for (i = 0; i < dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Visible) - 1; i++)
			{
				bOk = true;
				var value = (string)dgvPrgList.Rows[i].Cells[0].Value;		//実行番号
				var cmd = (string)dgvPrgList.Rows[i].Cells[1].Value;		//コマンド
				var prms = (string)dgvPrgList.Rows[i].Cells[2].Value;		//パラメータ

				// A question step takes its parameters from its stored question data as
				// question,yes,no, with the jump added only when it is not null, empty or a lone
				// comma. For other steps, the stored strParam replaces the cell text whenever an
				// entry exists.
				if (EXEC_CMD_NAME_QUESTION == cmd)
				{
					if (m_caiwa_info_list.ContainsKey(i))
					{
						string strJumpNo = m_caiwa_info_list[i].strQuestionJump;
						//response_judg,response_yes,response_no
						prms = m_caiwa_info_list[i].strQuestion;
						prms += ",";
						prms += m_caiwa_info_list[i].strYes;
						prms += ",";
						prms += m_caiwa_info_list[i].strNo;
						if (string.Empty != strJumpNo && null != strJumpNo && "," != strJumpNo)
						{
							prms += ",";
							prms += strJumpNo;
						}
					}
				}
				else if (m_line_info_list.ContainsKey(i))
				{
					prms = m_line_info_list[i].strParam;
				}

				//ヌル値対策
				if (value == null)
				{
					value = "";
				}
				if (cmd == null)
				{
					cmd = "";
				}
				if (prms == null)
				{
					prms = "";
				}

				//パラメータチェック
				if (!checkParam(value, cmd, prms))
				{
					dgvPrgList.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
					dgvPrgList.Rows[i].DefaultCellStyle.SelectionForeColor = Color.Red;
					bMsg02 = false;
					bOk = false;
				}

				//存在チェック
				if (!checkPath(value, cmd, prms))
				{
					dgvPrgList.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
					dgvPrgList.Rows[i].DefaultCellStyle.SelectionForeColor = Color.Red;
					bMsg03 = false;
					bOk = false;
				}

				if (bOk)
				{
					dgvPrgList.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
					dgvPrgList.Rows[i].DefaultCellStyle.SelectionForeColor = Color.Black;
				}

				// Any walk or turn step sets both flags; m_bIsWalkFlg was cleared before the loop,
				// so it reflects this run only.
				if (cmd == EXEC_CMD_NAME_WALK || cmd == EXEC_CMD_NAME_TURN)
				{
					bMsg06 = true;
					m_bIsWalkFlg = true;
				}

				//内容はないが、コマンドの設定があるかどうか
				if ("" == cmd)
				{
					count++;
				}
			}

			//「動き」全未選択の場合メッセージ出力
			if (i == count)
			{
				SetDummyFocus();
				MessageBox.Show("「動き」が設定されていません。「動き」を1つ以上設定してください。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			//パラメータチェックエラー
			if (!bMsg02)
			{
				SetDummyFocus();
				MessageBox.Show("設定内容に誤りがあります。\r\n赤文字で表示された設定内容を確認してください。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			if (!bMsg03)
			{
				SetDummyFocus();
				MessageBox.Show("存在しないファイルを指定しています。\r\n入力したパスにファイルが存在するか確認して下さい。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			if (!bMsg02 || !bMsg03)
			{
				return false;
			}

			// A HUMAN trigger with a user id other than -1 or 0 must match an entry of
			// m_user_info_list by both id and name; the same id under a different name fails.
			if ("HUMAN" == m_action_info.strCondition && -1 != m_action_info.nUserId && 0 != m_action_info.nUserId)
			{
				//存在チェック
				bool bChk1 = false;
				foreach (var value in m_user_info_list)
				{
					if (m_action_info.nUserId == value.Key
						&& m_action_info.strUserName == value.Value)
					{
						bChk1 = true;
						break;
					}
				}

				if (!bChk1)
				{
					SetDummyFocus();
					MessageBox.Show("キッカケの設定内容に誤りがあります。\r\n設定内容を確認してください。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
			}

			//プレビューの場合は接続チェック
			if (!m_bConnect)
			{
				using (dlgMsgBox2 dlgMsgBox = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
				{
					SetDummyFocus();
					dlgMsgBox.Owner = this;
					dlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
					dlgMsgBox.ShowDialog();
				}
				return false;
			}

			//プレビューの場合は歩かせちゃうかものメッセージ
			if (bMsg06 && REQ_MODE_PREVIEW == m_exec_cmd)
			{
				SetDummyFocus();
				MessageBox.Show("PALROが歩いたり、向きを変えたりします。\r\nACアダプターを外してください。\r\n\r\nまた、歩いたり、向きを変えているときは、プレビューの中断ができません。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			//入力したとおりのフォーマットでSCEに書いて、送信する
			ExecNextLine();

			// After a save, the scenario list is cleared and reloaded, and the mode switches to
			// the list request.
			if (bRegist)
			{
				m_sce_info_list.Clear();
				m_exec_cmd = REQ_MODE_SCE_LIST;
				LoadList(REQ_MODE_SCE_LIST);
			}

			return true;
		}

		/// <summary>
		/// うけごたえ登録処理
		/// </summary>
		public bool ExecApplyUkb()
		{
			// Registers listen keywords. For each listen row it sends an addukb request with the
			// keyword and waits; if any were sent, it then sends one applyukb request. Finally it
			// stops the health check and finalizes the connection. Any exception gives false.
			bool bRtn = true;
			if (bIsCmdExec)
			{
				return false;
			}

			bIsCmdExec = true;
			try
			{
  				bool bCheck = false;
				int i = 0;
				// Uses the same row range as SaveSceData. A null command cell throws on Equals and
				// ends in the catch, which returns false.
				for (i = 0; i < dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Visible) - 1; i++)
				{
					var cmd = (string)dgvPrgList.Rows[i].Cells[1].Value;		//コマンド
					var prms = (string)dgvPrgList.Rows[i].Cells[2].Value;		//パラメータ

					if (cmd.Equals(EXEC_CMD_LISTEN))
					{
						string[] strParams = prms.Split(',');
						// A listen row needs exactly keyword,seconds. Otherwise the method returns
						// false at once, clearing bIsCmdExec but skipping the finalize steps
						// below.
						if (strParams.Length != 2)
						{
							//パラメータ不正のため強制終了
							bIsCmdExec = false;
							return false;
						}
						m_clsActiveManager.SetQuery(true, "ReqMode_addukb", strParams[0]);
						// bRtn is overwritten by each request, so it holds the last request's
						// result, or true when no listen row exists.
						bRtn = StartCommunicat();
						// DoEvents lets the form process input while waiting, so other handlers
						// can run during the loop; bIsCmdExec is what keeps this method from
						// starting again.
						while (WaitHttpResponseThread())
						{
							Application.DoEvents();
						}

						bCheck = true;
					}
				}
				if (bCheck)
				{
					m_clsActiveManager.SetQuery(true, "ReqMode_applyukb", "");
					bRtn = StartCommunicat();
					while (WaitHttpResponseThread())
					{
						Application.DoEvents();
					}
				}
				m_clsHttpClient.SetStopHealthCheck(true);
				FinalizeCommunicat();
				while (WaitFinThread())
				{
					Application.DoEvents();
				}
			}
			catch (Exception)
			{
				bRtn = false;
			}
			bIsCmdExec = false;

			return bRtn;
		}

		/// <summary>
		/// パラメータチェック
		/// </summary>
		/// <param name="strExecNo">コマンド番号</param>
		/// <param name="strCmd">命令番号</param>
		/// <param name="strPrms">パラメータ</param>
		/// <param name="bCheckOff">trueの場合、中継ぎモードの場合チェック無効</param>
		private bool checkParam(string strExecNo, string strCmd, string strPrms, bool bCheckOff = false)
		{
			// Picks the checker by command name. An empty command is valid only with empty
			// parameters, an unknown name and the talk-motion-LED command always fail, and goto is
			// not checked when bCheckOff is true. Any non-empty command also needs an execution
			// number used by exactly one stored row.
			bool rtn = false;
			switch (strCmd)
			{
				case "":
					rtn = (strPrms == "");
					break;
				case EXEC_CMD_NAME_STANDUP:
					rtn = checkParamStandup(strPrms);
					break;
				case EXEC_CMD_NAME_SITDOWN:
					rtn = checkParamSitdown(strPrms);
					break;
				case EXEC_CMD_NAME_WALK:
					rtn = checkParamWalk(strPrms);
					break;
				case EXEC_CMD_NAME_TURN:
					rtn = checkParamTurn(strPrms);
					break;
				case EXEC_CMD_NAME_NECKSP:
					rtn = checkParamNecksp(strPrms);
					break;
				case EXEC_CMD_NAME_PAUSE:
					rtn = checkParamPause(strPrms);
					break;
				case EXEC_CMD_NAME_VOLUME:
					rtn = checkParamVolume(strPrms);
					break;
				case EXEC_CMD_NAME_MOTION:
					rtn = checkParamMotion(strPrms);
					break;
				case EXEC_CMD_NAME_TALK:
					rtn = checkParamTalk(strPrms);
					break;
				case EXEC_CMD_NAME_TALK_MOTION:
					rtn = checkParamTalkAndMotion(strPrms);
					break;
				case EXEC_CMD_NAME_TALK_MOTION_LED:
					rtn = false;	//UNSET
					break;
				case EXEC_CMD_NAME_QUESTION:
					rtn = checkParamQuestion(strPrms);
					break;
				case EXEC_CMD_NAME_STARTLED:
				case EXEC_CMD_NAME_STARTLED_OLD:
					rtn = checkParamStartLed(strPrms);
					break;
				case EXEC_CMD_NAME_STOPLED:
				case EXEC_CMD_NAME_STOPLED_OLD:
					rtn = checkParamStopLed(strPrms);
					break;
				case EXEC_CMD_NAME_PHOTO:
					rtn = checkParamPhoto(strPrms);
					break;
				case EXEC_CMD_NAME_RECORD:
					rtn = checkParamRecord(strPrms);
					break;
				case EXEC_CMD_NAME_PLAYBACK:
					rtn = checkParamPlayBack(strPrms);
					break;
				case EXEC_CMD_NAME_SOUND:
					rtn = checkParamSound(strPrms);
					break;
				case EXEC_CMD_NAME_LISTEN:
					rtn = checkParamListen(strPrms);
					break;
				case EXEC_CMD_NAME_GOTO:
					if (!bCheckOff)
					{
						rtn = checkParamGoto(strPrms);
					}
					else
					{
						rtn = true;
					}
					break;
				case EXEC_CMD_NAME_END:
					rtn = checkParamEnd(strPrms);
					break;
				case EXEC_CMD_NAME_EXEC_APP:
					rtn = checkParamExecApp(strPrms);
					break;
				default:
					//すべて一致しない場合falseを返却
					rtn = false;
					break;
			}

			if ("" != strCmd)
			{
				//実行番号idチェック
				if (null==strExecNo || string.Empty==strExecNo)
				{
					rtn = false;
				}
				else
				{
					int nFind = 0;
					// int.Parse throws on text that is not an integer. The count includes the
					// row's own entry, so a number held by two entries gives nFind 2 and fails
					// each row carrying it.
					int nNo = int.Parse(strExecNo);
					foreach (var value in m_line_info_list)
					{
						if (nNo == value.Value.nExecNo)
						{
							nFind++;
						}
					}
					if (1 < nFind)
					{
						rtn = false;
					}
				}
			}

			return rtn;
		}

		/// <summary>
		/// ファイルパスチェック
		/// </summary>
		private bool checkPath(string strExecNo, string strCmd, string strPrms)
		{
			return true;
		}

		/// <summary>
		/// パラメータチェック 一時停止：１～３００
		/// </summary>
		private bool checkParamPause(string strPrms)
		{
			// Needs exactly one field, an integer from 1 to 300: "300" passes, "0" and "301" fail,
			// and "5,5" fails on the field count. AllowLeadingSign alone rejects spaces and
			// decimals, so " 5" fails too.
			bool bRtn = true;
			int iVal = 0;
			string[] prmsSplit = strPrms.Split(',');

			if (prmsSplit.Length == 1)
			{
				if (Int32.TryParse(prmsSplit[0], NumberStyles.AllowLeadingSign, null, out iVal))
				{
					if (1 > iVal || 300 < iVal)
					{
						bRtn = false;
					}
				}
				else
				{
					bRtn = false;
				}
			}
			else
			{
				bRtn = false;
			}
			return bRtn;
		}

		/// <summary>
		/// パラメータチェック 実行ファイル：
		/// </summary>
		private bool checkParamMotion(string strPrms)
		{
			// Valid only when the text exactly equals the file name of a loaded motion entry; an
			// empty motion list fails every value.
			bool bRtn = false;
			foreach (var value in m_motion_info_list)
			{
				if (strPrms == value.Value.strFile)
				{
					bRtn = true;
					break;
				}
			}

			return bRtn;
		}

		/// <summary>
		/// ファイルパスチェック モーションファイル
		/// </summary>
		private bool checkPathMotion(string strPrms)
		{
			bool bRtn = true;
			if (strPrms == "")
			{
				bRtn = true;
			}

			return bRtn;
		}

		/// <summary>
		/// パラメータチェック 聞き取り１～１０文字、秒数１～３００
		/// </summary>
		private bool checkParamListen(string strPrms)
		{
			// Needs keyword,seconds: a keyword of 1 to 10 characters that VerifyKatakana accepts,
			// and seconds from 1 to 300. Both parts are always checked, and a later failure can
			// only clear bRtn, so an accepted keyword with seconds 0 still fails.
			bool bRtn = true;
			string[] prmsSplit = strPrms.Split(',');

			if (prmsSplit.Length == 2)
			{
				if (prmsSplit[0].Equals("") || 10 < prmsSplit[0].Length)
				{
					//聞き取る１０文字以下
					bRtn = false;
				}
				else
				{
					//キーワードチェック
					TriggerWordCollect clsTWC = new TriggerWordCollect();
					string strKeyWord = prmsSplit[0];
					string strWordRtn = string.Empty;
					bRtn = clsTWC.VerifyKatakana(strKeyWord, ref strWordRtn);
				}
				int iVal = 0;
				if (Int32.TryParse(prmsSplit[1], NumberStyles.AllowLeadingSign, null, out iVal))
				{
					if (1 > iVal || 300 < iVal)
					{
						bRtn = false;
					}
				}
				else
				{
					bRtn = false;
				}
			}
			else
			{
				bRtn = false;
			}
			return bRtn;
		}

		/// <summary>
		/// パラメータチェック 頭の動き
		/// </summary>
		private bool checkParamNecksp(string strPrms)
		{
			// Needs four integer fields. The fourth must be 0 or 1 and picks the ranges: with "0",
			// the first field may be -45 to 15 and the second -60 to 60; otherwise they may be -60
			// to 60 and -120 to 120. The third field is -1 or 1 to 10, so "20,0,-1,0" fails and
			// "20,0,-1,1" passes.
			bool bRtn = true;
			int iVal = 0;
			string[] prmsSplit = strPrms.Split(',');

			if (prmsSplit.Length == 4)
			{
				if (Int32.TryParse(prmsSplit[3], NumberStyles.AllowLeadingSign, null, out iVal))
				{
					if (0 != iVal && 1 != iVal)
					{
						bRtn = false;
					}
				}
				else
				{
					bRtn = false;
				}

				if (Int32.TryParse(prmsSplit[0], NumberStyles.AllowLeadingSign, null, out iVal))
				{
					// The range choice compares the fourth field's text with "0", so only that
					// exact text selects the narrower ranges.
					if("0" == prmsSplit[3])
					{
						if (-45 > iVal || 15 < iVal)
						{
							bRtn = false;
						}
					}
					else
					{
						if (-60 > iVal || 60 < iVal)
						{
							bRtn = false;
						}
					}
				}
				else
				{
					bRtn = false;
				}

				if (Int32.TryParse(prmsSplit[1], NumberStyles.AllowLeadingSign, null, out iVal))
				{
					if("0"==prmsSplit[3])
					{
						if (-60 > iVal || 60 < iVal)
						{
							bRtn = false;
						}
					}
					else
					{
						if (-120 > iVal || 120 < iVal)
						{
							bRtn = false;
						}
					}
				}
				else
				{
					bRtn = false;
				}
				if (Int32.TryParse(prmsSplit[2], NumberStyles.AllowLeadingSign, null, out iVal))
				{
					if (-1 != iVal && (1 > iVal || 10 < iVal))
					{
						bRtn = false;
					}
				}
				else
				{
					bRtn = false;
				}
			}
			else
			{
				bRtn = false;
			}
			return bRtn;
		}

		/// <summary>
		/// パラメータチェック 音量：０～１５
		/// </summary>
		private bool checkParamVolume(string strPrms)
		{
			// Needs one integer field from 0 to 15, so "0" and "15" pass and "16" or "-1" fail.
			bool bRtn = true;
			int iVal = 0;
			string[] prmsSplit = strPrms.Split(',');

			if (prmsSplit.Length == 1)
			{
				if (Int32.TryParse(prmsSplit[0], NumberStyles.AllowLeadingSign, null, out iVal))
				{
					if (0 > iVal || 15 < iVal)
					{
						bRtn = false;
					}
				}
				else
				{
					bRtn = false;
				}
			}
			else
			{
				bRtn = false;
			}
			return bRtn;
		}

		/// <summary>
		/// パラメータチェック 音声ファイル存在チェック
		/// </summary>
		private bool checkParamSound(string strPrms)
		{
			// Applies the same rule as the motion check, against m_sound_info_list.
			bool bRtn = false;

			foreach (var value in m_sound_info_list)
			{
				if (strPrms == value.Value.strFile)
				{
					bRtn = true;
					break;
				}
			}

			return bRtn;
		}

		/// <summary>
		/// ファイルパスチェック 音声再生（※旧音声再生）
		/// </summary>
		private bool checkPathSound(string strPrms)
		{
			bool bRtn = true;
			if (strPrms == "")
			{
				bRtn = true;
			}

			return bRtn;
		}

		/// <summary>
		/// パラメータチェック 録音
		/// </summary>
		private bool checkParamRecord(string strPrms)
		{
			// The step takes no parameters. strPrms must not be null, which SaveSceData ensures by
			// turning null into an empty string.
			return strPrms.Equals("");
		}

		/// <summary>
		/// パラメータチェック 写真
		/// </summary>
		private bool checkParamPhoto(string strPrms)
		{
			return strPrms.Equals("");
		}

		/// <summary>
		/// パラメータチェック しゃべる
		/// </summary>
		private bool checkParamTalk(string strPrms)
		{
			// The text must contain no comma, since a comma makes more than one field, and must
			// not be empty. It may be at most 1000 characters once each REPLACE_LF becomes CR LF,
			// so each such mark counts as two characters.
			bool bRtn = true;
			string[] prmsSplit = strPrms.Split(',');

			if (prmsSplit.Length == 1)
			{
				if (prmsSplit[0].Equals("") || 1000 < prmsSplit[0].Replace(REPLACE_LF, "\r\n").Length)
				{
					bRtn = false;
				}
			}
			else
			{
				bRtn = false;
			}

			return bRtn;
		}

		/// <summary>
		/// パラメータチェック しゃべる＋動き
		/// </summary>
		private bool checkParamTalkAndMotion(string strPrms)
		{
			// Needs exactly text,file, so neither part can contain a comma. Both checks run, and
			// either failure fails the step.
			bool bRtn = true;
			string[] prmsSplit = strPrms.Split(',');

			if (prmsSplit.Length == 2)
			{
				if (!checkParamTalk(prmsSplit[0]))
				{
					bRtn = false;
				}

				if (!checkParamMotion(prmsSplit[1]))
				{
					bRtn = false;
				}
			}
			else
			{
				bRtn = false;
			}

			return bRtn;
		}

		/// <summary>
		/// パラメータチェック 顔の動き
		/// </summary>
		private bool checkParamNeck(string strPrms)
		{
			bool bRtn = true;
			string[] prmsSplit = strPrms.Split(',');

			if (prmsSplit.Length == 2)
			{
				// Needs one of the direction letters u, d, r or l, and a second field judged by
				// checkParamOnlyInt with 1.
				if (!(prmsSplit[0].Equals("u") || prmsSplit[0].Equals("d") || prmsSplit[0].Equals("r") || prmsSplit[0].Equals("l")))
				{
					bRtn = false;
				}

				if (!checkParamOnlyInt(prmsSplit[1], 1))
				{
					bRtn = false;
				}
			}
			else
			{
				bRtn = false;
			}

			return bRtn;
		}

		/// <summary>
		/// パラメータチェック 旋回
		/// </summary>
		private bool checkParamTurn(string strPrms)
		{
			// Needs r or l and an integer angle from -60 to 60. The letter and the sign are
			// checked separately, so "r,-30" passes.
			bool bRtn = true;
			string[] prmsSplit = strPrms.Split(',');

			if (prmsSplit.Length == 2)
			{
				if (!(prmsSplit[0].Equals("r") || prmsSplit[0].Equals("l")))
				{
					bRtn = false;
				}

				int iVal = 0;
				if (Int32.TryParse(prmsSplit[1], NumberStyles.AllowLeadingSign, null, out iVal))
				{
					if (-60 > iVal || 60 < iVal)
					{
						bRtn = false;
					}
				}
				else
				{
					bRtn = false;
				}
			}
			else
			{
				bRtn = false;
			}
			return bRtn;
		}

		/// <summary>
		/// パラメータチェック 独断歩く
		/// </summary>
		private bool checkParamWalk(string strPrms)
		{
			bool rtn = true;
			int iVal = 0;

			// Needs one integer from the minimum up to 13. The minimum is 5, or 3 when
			// m_bOldVersion is set, so "4" passes only for the old version.
			int iMinVal=5;
			if (m_bOldVersion)iMinVal = 3;



			string[] prmsSplit = strPrms.Split(',');

			if (prmsSplit.Length == 1)
			{
				foreach (string Item in prmsSplit)
				{

					if (Int32.TryParse(Item, NumberStyles.AllowLeadingSign, null, out iVal))
					{
						if (iMinVal > iVal || 13 < iVal)
						{
							rtn = false;
						}
					}
					else
					{
						rtn = false;
					}
				}

			}
			else
			{
				rtn = false;
			}
			return rtn;
		}

		/// <summary>
		/// パラメータチェック 座る群頭
		/// </summary>
		private bool checkParamSitdown(string strPrms)
		{
			// Like record and photo, sitting and standing take no parameters.
			return strPrms.Equals("");
		}

		/// <summary>
		/// パラメータチェック 立つ
		/// </summary>
		private bool checkParamStandup(string strPrms)
		{
			return strPrms.Equals("");
		}
	}
}
