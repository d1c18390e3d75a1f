/*
 * Handles editing of the program grid dgvPrgList, the toolbar buttons, the option panels below the
 * grid, and the connection and preview timers of the main form. Each committed cell edit becomes
 * one single-row modification entry on listHitoryML. Its before-values come from buffers that
 * RowEnter, DrawSelectedCommandController and the previous edit fill. Changes to the selection or
 * the command combo drive UpdateReference, which shows the command's panel and fills it from the
 * per-row dictionaries m_line_info_list and m_caiwa_info_list. Toolbar handlers do nothing while
 * bIsCmdExec is set. A health-check timer polls the connection and, on loss outside preview, calls
 * ShowDisconnect, which can reconnect through Connect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.VisualBasic.FileIO;
using Ionic.Zip;
using System.Timers;
using System.Media;
using System.Data.SqlTypes;
using System.Net.NetworkInformation;

namespace TinyCommandClient
{
	public partial class frmTinyCommand : Form
	{
		#region -- イベントハンドラ --

		/// <summary>
		/// セル値変更に伴う「元に戻す」「やり直す」設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvPrgList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Without a selected row there is nothing to record, and SelectedRows[0] below would
			// throw.
			if (this.dgvPrgList.SelectedRows.Count < 1) {
				return;
			}

            if (1 == this.clmCmdStr.Items.Count) {
                // コマンドが読み込まれていない場合
                return;
            }

            if (REQ_MODE_SCE_DATA == m_exec_cmd) {
                // スキットプレビュー動作中
                return;
            }

			// The before-values come from the m_dgvEdit*Buf fields filled in RowEnter,
			// SelectionChanged and the row's edit before. By the time this event fires, the cell
			// already holds the new value.
			stHistoryML HistoryML = new stHistoryML();

			// DataGirdViewのイベントの上書きが出来ないため
			var dgvArea = sender as DataGridView;
			// A null CurrentCell skips both the history entry and the buffer refresh, so only the
			// title update below runs.
			if (dgvArea.CurrentCell != null) {
				// m_bInHistry is raised around writes that must not become entries, as
				// DrawSelectedCommandController does while UpdateReference fills the row for its
				// panel.
				if (!this.m_bInHistry) {
					// 複数行のコマンド記録は機能として不要なため現在は1行だけ行う前提でシンプルに実装

					// operation作成
					HistoryML.ope = eOperation.mod;

					// Index作成
					HistoryML.iPreIndex = this.dgvPrgList.SelectedRows[0].Index;
					// A modification never moves the row, so the row's index before and after the
					// change is the same.
					HistoryML.iAftIndex = this.dgvPrgList.SelectedRows[0].Index;

					// 変更前データを作成
					HistoryML.liPrePrgLine = new List<stPrgLine>();

					stPrgLine OneLine = new stPrgLine();
					// All three cells are read from the row as it now stands. Only the edited
					// column differs from its before-state, so it alone is replaced by its
					// buffered value below. For example, a parameter changed from A to B reads B
					// here, and the buffer restores A.
					OneLine.strExecNo = (string)this.dgvPrgList.SelectedRows[0].Cells[0].Value;
					OneLine.strCmd    = (string)this.dgvPrgList.SelectedRows[0].Cells[1].Value;
					OneLine.strPrm    = (string)this.dgvPrgList.SelectedRows[0].Cells[2].Value;

					if (e.ColumnIndex == 0) {
						// 行番号 の場合は記録しておいた入力前行番号(PreExecNo)を変更前内容第一要素に設定
						OneLine.strExecNo = this.m_dgvEditExecNoBuf;
					}
					if (e.ColumnIndex == 1) {
						// コマンド列 の場合は記録しておいた入力前コマンド(PreCmd)を変更前内容第二要素に設定
						OneLine.strCmd = this.m_dgvEditCmdBuf;
					} else if (e.ColumnIndex == 2) {
						// パラメータ列 の場合は記録しておいた入力前パラメータ(PrePrm)を変更前内容第三要素に設定
						OneLine.strPrm = this.m_dgvEditPrmBuf;
					}
					// The step's row data, which the panel has already changed, comes from its buffer.
					OneLine.lineInfo = this.m_dgvEditRowBuf.lineInfo;
					OneLine.caiwaInfo = this.m_dgvEditRowBuf.caiwaInfo;
					// Only the first selected row goes into the entry, so each list holds exactly
					// one line.
					HistoryML.liPrePrgLine.Add(OneLine);

					// 変更後データを作成
					HistoryML.liAftPrgLine = new List<stPrgLine>();

					stPrgLine AftOneLine = new stPrgLine();

					// 変更後内容第一要素に入力後行番号(AftExecNo)を設定
					AftOneLine.strExecNo = (string)this.dgvPrgList.SelectedRows[0].Cells[0].Value;
					// 変更後内容第二要素に入力後コマンド(AftCmd)を設定
					AftOneLine.strCmd = (string)this.dgvPrgList.SelectedRows[0].Cells[1].Value;
					// 変更後内容第三要素に入力後パラメータ(AftPrm)を設定
					AftOneLine.strPrm = (string)this.dgvPrgList.SelectedRows[0].Cells[2].Value;
					// The row data as the panel left it, which is also the next entry's before-value.
					this.GetRowInfo(HistoryML.iAftIndex, ref AftOneLine);
					// Writing the after-state back into the row buffer lets a second edit in the
					// same row start from it, with no RowEnter or SelectionChanged in between.
					this.m_dgvEditRowBuf = AftOneLine;
					// Next, any redo entries after iHistPosML are cut before the new entry is
					// appended. With 5 entries and iHistPosML at 2, RemoveRange(3, 2) drops
					// entries 3 and 4, the new entry lands at index 3, and the position becomes 3.
					HistoryML.liAftPrgLine.Add(AftOneLine);
				
					// 新規行かどうかを履歴データに突っ込む
					// A row added from the grid's new row is the last one; the flag belongs to no other row.
					HistoryML.bAddrow = this.m_bAddNewRow && HistoryML.iPreIndex == this.dgvPrgList.NewRowIndex - 1;

					// 「やり直す」スタックがもし残っていれば捨てる
					this.listHitoryML.RemoveRange(iHistPosML + 1, this.listHitoryML.Count - (iHistPosML + 1));

					// リストを更新して
					this.listHitoryML.Add(HistoryML);

					// インデクスを加算
					this.iHistPosML++;

					// Whatever fore colour the row had is replaced by black for both normal and
					// selected display once it has been edited, and the grid's default cell style
					// is then applied again.
					this.dgvPrgList.SelectedRows[0].DefaultCellStyle.ForeColor = Color.Black;
					this.dgvPrgList.SelectedRows[0].DefaultCellStyle.SelectionForeColor = Color.Black;
					this.SetDefaultCellStyle();
			
					// 新規行入力フラグOFF
					this.m_bAddNewRow = false;
				}
				// The buffers take the row as it stands now, even when no entry was recorded: it is
				// the before-value of a next edit in the same row, for which no RowEnter comes.
				this.m_dgvEditExecNoBuf = (string)this.dgvPrgList.SelectedRows[0].Cells[0].Value;
				this.m_dgvEditCmdBuf = (string)this.dgvPrgList.SelectedRows[0].Cells[1].Value;
				this.m_dgvEditPrmBuf = (string)this.dgvPrgList.SelectedRows[0].Cells[2].Value;
			}

            // The title is refreshed on every change that gets past the first three guards,
            // whether or not an entry was recorded.
            this.UpdateTitle();
		}

        /// <summary>
        /// Only entries made with the left mouse button held refresh the command list, so moving
        /// into the command column by keyboard leaves the list as it was.
        /// </summary>
        private void dgvPrgList_CellEnter(object sender, DataGridViewCellEventArgs e) {
            if((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left) {
                // 左クリックした時のみコマンド一覧を更新
                var dgv = (DataGridView)sender;
                // The column must be the command column by name and also a combo column before the
                // list is rebuilt.
                if(dgv.Columns[e.ColumnIndex].Name == "clmCmdStr" && dgv.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn) {
                    // The entered cell is remembered only when SetExecCmdComboBox reports success;
                    // on false the previously stored row and column stay.
                    if (SetExecCmdComboBox()) {
                        m_nCellEnterRow = e.RowIndex;
                        m_nCellEnterCol = e.ColumnIndex;
                    }
                }
            }
        }

        private void dgvPrgList_SelectionChanged(object sender, EventArgs e) {
            DrawSelectedCommandController();
        }

        /// <summary>
        /// Loads the three text buffers and the option panel from the first selected row, then
        /// copies that row's line and dialogue data into m_dgvEditRowBuf. These are the
        /// before-values dgvPrgList_CellValueChanged records on the next edit.
        /// </summary>
        private void DrawSelectedCommandController() {
            // With nothing selected, the buffers keep the values of the last selected row.
            if(dgvPrgList.SelectedRows.Count == 0) {
                return;
            }

            var exec_no = (string)this.dgvPrgList.SelectedRows[0].Cells[0].Value;
            var cmd = (string)this.dgvPrgList.SelectedRows[0].Cells[1].Value;
            var prm = (string)this.dgvPrgList.SelectedRows[0].Cells[2].Value;

            this.m_dgvEditExecNoBuf = exec_no;
            this.m_dgvEditCmdBuf = cmd;
            this.m_dgvEditPrmBuf = prm;

            // What showing the step's panel writes into the grid belongs to no history entry.
            var bInHistry = this.m_bInHistry;
            this.m_bInHistry = true;
            this.UpdateReference(cmd);
            // The previous value is restored rather than cleared, so a call made while the flag
            // was already set leaves it set.
            this.m_bInHistry = bInHistry;
            // This read comes after UpdateReference, so the buffer holds the row data as the panel
            // may just have written it, and the next entry's before-state matches what the user
            // saw.
            this.GetRowInfo(this.dgvPrgList.SelectedRows[0].Index, ref this.m_dgvEditRowBuf);
        }

        private void dgvPrgList_CellClick(object sender, DataGridViewCellEventArgs e) {
            // ctrlキー押下時は選択行を全クリアして1行だけ選択状態に設定
            if((Control.ModifierKeys & Keys.Control) == Keys.Control && e.RowIndex >= 0) {
                this.dgvPrgList.ClearSelection();
                // A Ctrl-click collapses the selection to the clicked row only; a header cell
                // (row index -1) has no row and leaves it.
                this.dgvPrgList.Rows[e.RowIndex].Selected = true;
            }
        }

        /// <summary>
        /// RowEnter refreshes only the three text buffers; the row data buffer m_dgvEditRowBuf is
        /// left as it is here.
        /// </summary>
        private void dgvPrgList_RowEnter(object sender, DataGridViewCellEventArgs e) {
            // 変更前行番号取得
            this.m_dgvEditExecNoBuf = (string)this.dgvPrgList.Rows[e.RowIndex].Cells[0].Value;
            // 変更前コマンド取得
            this.m_dgvEditCmdBuf = (string)this.dgvPrgList.Rows[e.RowIndex].Cells[1].Value;
			// 変更前パラメータ取得
			this.m_dgvEditPrmBuf = (string)this.dgvPrgList.Rows[e.RowIndex].Cells[2].Value;
        }

        /// <summary>
        /// UserAddedRowのイベントが発生して、新規行入力フラグONへ
        /// </summary>
        private void dgvPrgList_UserAddedRow(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            // The flag stays on until the next recorded value change, which stores it as bAddrow
            // only for the last row and then clears it. UpdateReference also reads it to keep the
            // row number when the empty command is chosen.
            m_bAddNewRow = true;
        }

		/// <summary>
		/// ツールバー新規アクションボタン
		/// </summary>
		private void tsBtnNew_Click(object sender, EventArgs e)
		{
            // Every toolbar handler returns at once while bIsCmdExec is set; Connect sets it for
            // the length of a connection attempt and clears it in its finally block.
            if (this.bIsCmdExec) {
				return;
			}

            this.NewFile(sender, e);
		}

		/// <summary>
		/// ツールバー開くアクションボタン
		/// </summary>
		private void tsBtnOpen_Click(object sender, EventArgs e)
		{
            if (this.bIsCmdExec) {
				return;
			}

            this.OpenFile(sender, e);
		}

		/// <summary>
		/// ツールバー保存アクションボタン
		/// </summary>
		private void tsBtnSave_Click(object sender, EventArgs e)
		{
            if (this.bIsCmdExec) {
				return;
			}

			// 新規作成直後はファイル名がブランク
			if (this.strWorkFileName.Equals("")) {
				// ファイル名なしの場合、「名前をつけて保存」動作
				this.SavePlrFile(sender, e);
			} else {
				// ファイル名あり動作
				this.UpdateFile(sender, e);
				// Saved under its name, as 名前を付けて保存 marks it.
				this.iSavePosML = this.iHistPosML;
			}
		}

		/// <summary>
		/// ツールバー挿入アクションボタン
		/// </summary>
		private void tsBtnInsert_Click(object sender, EventArgs e)
		{
            if (this.bIsCmdExec) {
				return;
			}

			// 行を挿入
			if (this.dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
			{
				// Insert, Copy, Paste, Delete, Up and Down are reached only with at least one
				// selected row; otherwise each shows a notice that nothing is selected.
				this.Insert();
			}
			else
			{
				MessageBox.Show("選択されていません。", this.strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// ツールバーコピーアクションボタン
		/// </summary>
		private void tsBtnCopy_Click(object sender, EventArgs e)
		{
            if (this.bIsCmdExec) {
				return;
			}

			// 1行以上が選択されているか確認
			if (this.dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
			{
				this.Copy();
			}
			else
			{
				MessageBox.Show("選択されていません。", this.strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// ツールバー貼り付けアクションボタン
		/// </summary>
		private void tsBtnPaste_Click(object sender, EventArgs e)
		{
            if (this.bIsCmdExec) {
				return;
			}

			// 1行以上が選択されているか確認
			if (this.dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
			{
				this.Paste();
			}
			else
			{
				MessageBox.Show("選択されていません。", this.strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// ツールバー削除アクションボタン
		/// </summary>
		private void tsBtnDelete_Click(object sender, EventArgs e)
		{
            if (this.bIsCmdExec) {
				return;
			}

			// 1行以上が選択されているか確認
			if (this.dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
			{
				this.Delete();
			}
			else
			{
				MessageBox.Show("選択されていません。", this.strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// ツールバー上へアクションボタン
		/// </summary>
		private void tsBtnUp_Click(object sender, EventArgs e)
		{
            if (this.bIsCmdExec) {
				return;
			}

			// 1行以上が選択されているか確認
			if (this.dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
			{
				this.Up();
			}
			else
			{
				MessageBox.Show("選択されていません。", this.strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// ツールバー下へアクションボタン
		/// </summary>
		private void tsBtnDown_Click(object sender, EventArgs e)
		{
            if (this.bIsCmdExec) {
				return;
			}

			// 1行以上が選択されているか確認
			if (this.dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0)
			{
				this.Down();
			}
			else
			{
				MessageBox.Show("選択されていません。", this.strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// ツールバー元に戻すアクションボタン
		/// </summary>
		private void tsBtnUndo_Click(object sender, EventArgs e)
		{
            if (this.bIsCmdExec) {
				return;
			}

			// Undo and Redo have no selection check, unlike the row editing buttons.
			this.Undo();
		}

		/// <summary>
		/// ツールバーやり直すアクションボタン
		/// </summary>
		private void tsBtnRedo_Click(object sender, EventArgs e)
		{
            if (this.bIsCmdExec) {
				return;
			}

			this.Redo();
		}

		/// <summary>
		/// ツールバー設定アクションボタン
		/// </summary>
		private void tsBtnSetting_Click(object sender, EventArgs e)
		{
            if (this.bIsCmdExec) {
				return;
			}

			// A pending cell edit is committed first, so its value passes through the
			// value-changed handling before the dialog opens.
			if (null != dgvPrgList.EditingControl)
			{
				dgvPrgList.EndEdit();//設定
			}
			if ((this.dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected) != 0))
			{
				// The dialog receives false, the active manager and an address taken from the
				// application settings, and is shown modally.
				frmSettingDlg dlg = new frmSettingDlg(false, m_clsActiveManager, global::TinyCommandClient.Properties.Settings.Default.strPalroIP);
				dlg.ShowDialog();
			}
			else
			{
				MessageBox.Show("選択されていません。", this.strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// A right click on a data cell whose row is not selected makes that cell current, so the
		/// row under the pointer is the one acted on. Rows already selected keep a multi-row
		/// selection intact.
		/// </summary>
		private void dgvPrgList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// コンテキストメニュー用の処理
				if (e.RowIndex == -1)
				{
					// Header cells report row index -1 and have no row to select.
					return;
				}

                if (1 == this.clmCmdStr.Items.Count) {
                    // コマンドが読み込まれていない場合
                    return;
                }

				if (dgvPrgList.Rows[e.RowIndex].Selected == false)
				{
					dgvPrgList.CurrentCell = dgvPrgList.Rows[e.RowIndex].Cells[e.ColumnIndex];
				}
			}
		}

		private void dgvPrgList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
            // dataGridViewComboBoxColumn用イベントを作成
            if(e.Control is DataGridViewComboBoxEditingControl && ((DataGridView)sender).CurrentCell.OwningColumn.Name == "clmCmdStr") {
                // The editing control is kept in dgvcbCommand so its index changes can be
                // followed.
                this.dgvcbCommand = (DataGridViewComboBoxEditingControl)e.Control;
                // The command combo's index change drives UpdateReference, so the panels follow
                // the choice before the cell value is committed. The grid can hand back the same
                // editing control, so the handler is removed before it is added.
                this.dgvcbCommand.SelectedIndexChanged -= new EventHandler(dataGridViewComboBox_SelectedIndexChanged);
                this.dgvcbCommand.SelectedIndexChanged += new EventHandler(dataGridViewComboBox_SelectedIndexChanged);
            }

            // 行番号、パラメータのValidatedイベント
            if(e.Control is DataGridViewTextBoxEditingControl) {
                ((DataGridView)sender).ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                // Grid clipboard copy stays disabled while a text cell is being edited, until
                // dataGridViewTextBox_Validated switches it back to EnableWithoutHeaderText.
                var cellValueChange = (DataGridViewTextBoxEditingControl)e.Control;
                // The grid can reuse the same text box, so the handler is removed before it is
                // added to avoid running twice.
                cellValueChange.Validated -= new EventHandler(this.dataGridViewTextBox_Validated);
                cellValueChange.Validated += new EventHandler( this.dataGridViewTextBox_Validated);
            }
        }

        private void dataGridViewComboBox_SelectedIndexChanged(object sender, EventArgs e) {
                this.UpdateReference(sender, e);
		}

        private void dataGridViewTextBox_Validated(object sender, EventArgs e) {
            // Copy mode is restored first, on every validation, whichever column was edited.
            dgvPrgList.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            // A row-number edit refreshes the row's line info with an empty command, and a
            // parameter edit refreshes its dialogue info; other columns trigger nothing more.
            if(dgvPrgList.CurrentCell.OwningColumn.Name == "clmNoStr") {
                this.UpdateLineInfo("");
            } else if(dgvPrgList.CurrentCell.OwningColumn.Name == "clmPrmStr") {
                this.UpdateCaiwaInfo();
            }
        }

		/// <summary>
		/// フォーム上のコンボボックス情報で下のメドバーコントロールの表示情報更新用
		/// </summary>
		private void UpdateReference(object sender, EventArgs e)
		{
			// The sender must be a ComboBox, since a null from the cast would fail on
			// SelectedIndex.
			ComboBox combo = sender as ComboBox;

            this.UpdateReference(combo.SelectedIndex);
		}

        /// <summary>
        /// Finds the command text's position in arstrCommand by linear search, with null or no
        /// match giving -1. With commands "", "X" and "Y", the text "Y" gives 2, while "Z" runs the
        /// loop to 3, which is reset to -1.
        /// </summary>
        private void UpdateReference(string strCmd) {
            var index = -1;
            if(strCmd != null) {
                for(index = 0; index < this.arstrCommand.Length; index++) {
                    if(strCmd == this.arstrCommand[index]) {
                        break;
                    }
                }
                if(index >= this.arstrCommand.Length) {
                    index = -1;
                }
            }
            this.UpdateReference(index);
        }

        /// <summary>
        /// Indexes at or beyond the command count do nothing, not even clearing rtbReference. An
        /// index of -1 takes the branch that hides every panel.
        /// </summary>
        private void UpdateReference(int index) {
            if (index < this.arstrCommand.Count<string>()) {
                this.rtbReference.Clear();
                if (index != -1) {
                    // コンボボックスに値が選択された時の処理
                    int row_index = 0;
                    // The row worked on is the first selected row, or the current cell's row when
                    // nothing is selected.
                    if (0 < this.dgvPrgList.SelectedRows.Count) {
                        row_index = this.dgvPrgList.SelectedRows[0].Index;
                    } else {
                        row_index = dgvPrgList.CurrentCell.RowIndex;
                    }
                    var cmd = this.arstrCommand[index];

                    // コマンドが選択されているとき
                    if (string.Empty != cmd) {
                        // 行番号が空欄のとき
                        string row_num = (string)this.dgvPrgList.Rows[row_index].Cells[0].Value;
                        // An empty row number means the row has no line info yet. IsSetCommand
                        // decides whether a step may be placed here at all. After CreateLineInfo,
                        // IsLimitCommand decides whether the step count is still within bounds.
                        if(row_num == null || row_num == string.Empty) {
                            if(!IsSetCommand()) {
                                MessageBox.Show("行番号が連続しているため、ここに「動き」を設定することはできません。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                ((DataGridViewComboBoxColumn)dgvPrgList.Columns[1]).ValueMember = "";
                                // Returning here leaves the panels and dialogue info as they were
                                // before the choice.
                                return;
                            }

                            CreateLineInfo(cmd);
                            if (!IsLimitCommand()) {
                                // The line info just created is deleted again, so a rejected
                                // command leaves no data for the row.
                                DeleteLineInfo(row_index);
                                MessageBox.Show("これ以上「動き」を設定することはできません。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                ((DataGridViewComboBoxColumn)dgvPrgList.Columns[1]).ValueMember = "";
                                return;
                            }
                        } else {
                            // A row that already has a number keeps its line info, which is only
                            // switched to the new command.
                            UpdateLineInfo(cmd);
                        }
                    } else if ("" == cmd) {  //空が選択された場合
                        if (!this.m_bAddNewRow) { //行追加後からこのメソッドが呼ばれた場合は除外
                            // ExecNoに値がセットされてると、RowEnterで再出力されて面倒なため
                            this.dgvPrgList.Rows[row_index].Cells[0].Value = string.Empty;
                        }
                        // 対話情報をクリア
                        this.UpdateLineInfo("");
                        // Choosing the empty command clears every text field on all panels, not
                        // just the one that was visible.
                        this.txtQuestion.Text = string.Empty;
                        this.txtYes.Text = string.Empty;
                        this.txtNo.Text = string.Empty;
                        this.txtYesJump.Text = string.Empty;
                        this.txtNoJump.Text = string.Empty;
                        this.txtTalk.Text = string.Empty;
                        this.txtGoto.Text = string.Empty;
                        this.txtListen.Text = string.Empty;
                    }

                    // The panel matching the command text is made visible before its controls are
                    // filled.
                    this.VisibleCmdPanel(cmd);

                    // 各コントロールへデータを設定
                    if (m_line_info_list.ContainsKey(row_index)) {
                        var data = m_line_info_list[row_index].strParam;

                        // The neck command keeps its position as the fourth of exactly four
                        // comma-separated fields, so "a,b,c,30" starts at 30. Any other field
                        // count starts at 0, and a non-numeric fourth field makes int.Parse throw.
                        if (EXEC_CMD_NAME_NECKSP == cmd) {
                            int neck_pos = 0;
                            if ((null != data) && (string.Empty != data)) {
                                string[] csv = data.Split(',');
                                if (4 == csv.Length) {
                                    neck_pos = int.Parse(csv[3]);
                                }
                            }
                            this.InitMoveNeck(neck_pos);
                        }

                        // With no parameter stored, the lists scroll back to their tops and
                        // SetDispParam is given the row index. The parameter is then read again,
                        // so the display text below uses whatever the dictionary holds after that
                        // call.
                        if ((null == data) || (string.Empty == data)) {
                            // 未設定時 選択前に戻す
                            this.grdMotion.ClearSelection();
                            this.grdLed.ClearSelection();
                            this.grdSound.ClearSelection();

                            if (0 < this.grdMotion.RowCount) {
                                this.grdMotion.FirstDisplayedScrollingRowIndex = 0;
                            }

                            if (0 < this.grdLed.RowCount) {
                                this.grdLed.FirstDisplayedScrollingRowIndex = 0;
                            }

                            if (0 < this.grdSound.RowCount) {
                                this.grdSound.FirstDisplayedScrollingRowIndex = 0;
                            }

                            if (0 < this.grdExecApp.RowCount) {
                                this.grdExecApp.FirstDisplayedScrollingRowIndex = 0;
                            }

                            SetDispParam(cmd, data, true, row_index);
                            data = m_line_info_list[row_index].strParam;

                        }
                        else {
                            // A stored parameter is only displayed, so no row index is passed.
                            this.SetDispParam(cmd, data, false, -1);
                        }

                        // パラメータ表示文字列を設定
                        if (EXEC_CMD_NAME_QUESTION != cmd) {
                            // Every command except the question writes GetDispParam's text for the
                            // stored parameter into the row's parameter cell.
                            var strDisp = string.Empty;
                            this.GetDispParam(false, cmd, data, ref strDisp);
                            dgvPrgList.Rows[row_index].Cells[2].Value = strDisp;
                        }
                    }


                    // The question's jumps are stored as "yes,no", so "5,8" fills 5 and 8. Any
                    // other part count leaves both jump boxes with their previous text.
                    if (EXEC_CMD_NAME_QUESTION == cmd) {
                        // 聞く と 答える
                        if (m_caiwa_info_list.ContainsKey(row_index)) {
                            stCaiwaInfo info = m_caiwa_info_list[row_index];
                            this.txtQuestion.Text = info.strQuestion;
                            this.txtYes.Text = info.strYes;
                            this.txtNo.Text = info.strNo;
                            var csv = info.strQuestionJump.Split(',');
                            if(2 == csv.Length) {
                                this.txtYesJump.Text = csv[0];
                                this.txtNoJump.Text = csv[1];
                            }
                        }
                        else {
                            this.txtQuestion.Text = string.Empty;
                            this.txtYes.Text = string.Empty;
                            this.txtNo.Text = string.Empty;
                            this.txtYesJump.Text = string.Empty;
                            this.txtNoJump.Text = string.Empty;

                            // A question row without dialogue info gets an empty one, so later
                            // edits have an entry to update.
                            this.CreateCaiwaInfo("", false);
                        }
                    }
                    else if (EXEC_CMD_NAME_MOTION == cmd) {
                        // The motion list row whose DataFile equals the stored parameter is
                        // selected and scrolled into view; with no match the selection stays
                        // cleared.
                        this.grdMotion.ClearSelection();

                        int new_index = -1;
                        if (m_line_info_list.ContainsKey(row_index)) {
                            // 動き
                            var info = m_line_info_list[row_index];

                            // 動き情報を取得して該当のテーブル行を選択状態にしておく
                            for (int i = 0; i < this.grdMotion.Rows.Count; i++) {
                                var row = (CDataGridViewRow)this.grdMotion.Rows[i];
                                if (info.strParam == row.DataFile) {
                                    new_index = row.Index;
                                    break;
                                }
                            }
                        }

                        // 要素存在チェック
                        if ((0 < this.grdMotion.Rows.Count) && (-1 < new_index)) {
                            grdMotion.Rows[new_index].Selected = true;
                            grdMotion.FirstDisplayedScrollingRowIndex = new_index;
                        }
                    }
                    else if (EXEC_CMD_NAME_TALK_MOTION == cmd) {
                        this.grdMotion.ClearSelection();

                        int new_index = -1;
                        if (m_line_info_list.ContainsKey(row_index)) {
                            // しゃべって動く
                            var info = m_line_info_list[row_index];
                            // The parameter is "talk,motion file" and needs exactly two parts.
                            // "hi,m1" selects m1, but talk text containing a comma gives three
                            // parts and selects nothing.
                            var csv = info.strParam.Split(',');
                            if (2 == csv.Length) {
                                this.txtTalk.Text = csv[0];
                                // 動き情報を取得して該当のテーブル行を選択状態にしておく
                                for(int i = 0; i < this.grdMotion.Rows.Count; i++) {
                                    var row = (CDataGridViewRow)this.grdMotion.Rows[i];
                                    if(csv[1] == row.DataFile) {
                                        new_index = row.Index;
                                        break;
                                    }
                                }
                            }
                        }

                        // 要素存在チェック
                        if((0 < this.grdMotion.Rows.Count) && (-1 < new_index)) {
                            this.grdMotion.Rows[new_index].Selected = true;
                            this.grdMotion.FirstDisplayedScrollingRowIndex = new_index;
                        }
                    }
                    else if (EXEC_CMD_NAME_STARTLED == cmd || EXEC_CMD_NAME_STARTLED_OLD == cmd) {
                        // Both LED command names share the LED list and its lookup by DataFile.
                        this.grdLed.ClearSelection();

                        int new_index = -1;
                        if (m_line_info_list.ContainsKey(row_index)) {
                            // LED
                            var info = m_line_info_list[row_index];

                            // LEDデータを取得して該当のテーブル行を選択状態にしておく
                            for (int i = 0; i < this.grdLed.Rows.Count; i++) {
                                var row = (CDataGridViewRow)this.grdLed.Rows[i];
                                if (info.strParam == row.DataFile) {
                                    new_index = row.Index;
                                    break;
                                }
                            }
                        }

                        // 要素存在チェック
                        if ((0 < this.grdLed.Rows.Count) && (-1 < new_index)) {
                            grdLed.Rows[new_index].Selected = true;
                            grdLed.FirstDisplayedScrollingRowIndex = new_index;
                        }
                    }
                    else if (EXEC_CMD_NAME_SOUND == cmd) {
                        this.grdSound.ClearSelection();

                        int new_index = -1;
                        if (m_line_info_list.ContainsKey(row_index)) {
                            // 音楽
                            var info = m_line_info_list[row_index];

                            // 音楽データを取得して該当のテーブル行を選択状態にしておく
                            for (int i = 0; i < this.grdSound.Rows.Count; i++) {
                                var row = (CDataGridViewRow)this.grdSound.Rows[i];
                                if (info.strParam == row.DataFile) {
                                    new_index = row.Index;
                                    break;
                                }
                            }
                        }

                        // 要素存在チェック
                        if ((0 < this.grdSound.Rows.Count) && (-1 < new_index)) {
                            this.grdSound.Rows[new_index].Selected = true;
                            this.grdSound.FirstDisplayedScrollingRowIndex = new_index;
                        }
                    } else if (EXEC_CMD_NAME_PHOTO == cmd) {
                        // Only the image control stored under this row's index is shown; every
                        // other one is hidden.
                        foreach (var image_item in this.m_image_info_list) {
                            var image = image_item.Value;
                            if (row_index == image_item.Key) {
                                // 表示にする
                                image.Visible = true;
                            } else {
                                // 隠す
                                image.Visible = false;
                            }
                        }
                    } else if (EXEC_CMD_NAME_EXEC_APP == cmd) {
                        this.grdExecApp.ClearSelection();

                        int new_index = -1;
                        if (m_line_info_list.ContainsKey(row_index)) {
                            // アプリ実行
                            var info = m_line_info_list[row_index];
                            var csv = info.strParam.Split(',');
                            if (2 == csv.Length) {
                                // アプリ情報を取得して該当のテーブル行を選択状態にしておく
                                for (int i = 0; i < this.grdExecApp.Rows.Count; i++) {
                                    var row = (CDataGridViewRow)this.grdExecApp.Rows[i];
                                    // The app list is matched on its numeric id as text against
                                    // the first of exactly two parameter fields.
                                    if (csv[0] == row.DataId.ToString()) {
                                        new_index = row.Index;
                                        break;
                                    }
                                }
                            }
                        }

                        if ((0 < this.grdExecApp.Rows.Count) && (-1 < new_index)) {
                            this.grdExecApp.Rows[new_index].Selected = true;
                            this.grdExecApp.FirstDisplayedScrollingRowIndex = new_index;
                            // 表示の乱れを避けるため一度0行目へ戻してから表示行を設定し直す
                            this.grdExecApp.FirstDisplayedScrollingRowIndex = 0;
                            this.grdExecApp.FirstDisplayedScrollingRowIndex = new_index;
                        }
                    }

                    // その他の行からのコンボボックスからの切り替え時処理
                    if (EXEC_CMD_NAME_QUESTION != cmd) {
                        // 別コマンドが選ばれた場合は会話の情報を破棄する
                        this.DeleteCaiwaInfo(row_index, true);
                    }

                    // Stored talk text carries line breaks as REPLACE_LF, which are turned back
                    // into CR LF for the text box.
                    if (EXEC_CMD_NAME_TALK == cmd) {
                        if (m_line_info_list.ContainsKey(row_index)) {
                            this.txtTalk.Text = m_line_info_list[row_index].strParam.Replace(REPLACE_LF, "\r\n");
                        }
                        else {
                            this.txtTalk.Text = string.Empty;
                        }
                    }
                    else if (EXEC_CMD_NAME_TALK_MOTION == cmd) {
                        if (m_line_info_list.ContainsKey(row_index)) {
                            // Only the talk part, the first of two fields, is shown here; the
                            // motion part was handled in the list lookup above.
                            var csv = m_line_info_list[row_index].strParam.Split(',');
                            if (2 == csv.Length) {
                                this.txtTalk.Text = csv[0].Replace(REPLACE_LF, "\r\n");
                            } else {
                                this.txtTalk.Text = string.Empty;
                            }
                        }
                        else {
                            this.txtTalk.Text = string.Empty;
                        }
                    }
                    else if (EXEC_CMD_NAME_LISTEN == cmd) {
                        if (m_line_info_list.ContainsKey(row_index)) {
                            var csv = m_line_info_list[row_index].strParam.Split(',');
                            if (2 == csv.Length) {
                                // Listening shows the first of exactly two fields, and any other
                                // count clears the box.
                                this.txtListen.Text = csv[0];
                            }
                            else {
                                this.txtListen.Text = string.Empty;
                            }
                        }
                        else {
                            this.txtListen.Text = string.Empty;
                        }
                    }
                    else if (EXEC_CMD_NAME_GOTO == cmd) {
                        if (m_line_info_list.ContainsKey(row_index)) {
                            // The jump target is shown as stored, without splitting.
                            this.txtGoto.Text = m_line_info_list[row_index].strParam;
                        }
                        else {
                            this.txtGoto.Text = string.Empty;
                        }
                    }
                }
                else {
                    // 存在しない行を選ばれたら空欄にして下のコントロールは非表示にしておく
                    this.UpdateLineInfo("");
                    // Index -1 resets the row's line info, hides every command panel and clears
                    // all text fields.
                    this.VisibleCmdPanel("");
                    this.txtQuestion.Text = string.Empty;
                    this.txtYes.Text = string.Empty;
                    this.txtNo.Text = string.Empty;
                    this.txtYesJump.Text = string.Empty;
                    this.txtNoJump.Text = string.Empty;
                    this.txtTalk.Text = string.Empty;
                    this.txtGoto.Text = string.Empty;
                    this.txtListen.Text = string.Empty;
                }
            }
        }

		/// <summary>
		/// 別途フォームで編集しなければならない動きデータ、LEDデータ、音楽データのレファレンス情報を表示
		/// </summary>
		private void ShowExecCmdParam(int nRow)
		{
		}

        private void dgvPrgList_KeyUp(object sender, KeyEventArgs e) {
		}

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
        }

        private void tmConCheck_Tick(object sender, EventArgs e) {
            // The image is swapped only while the disconnected picture is shown, so each tick does
            // not reassign the connected one. A lost connection always sets the disconnected
            // picture.
            if(m_bConnect) {
                if(m_bmpDisconn == this.picConState.Image) {
                    picConState.Image = m_bmpConnect;
                }
            } else {
                picConState.Image = m_bmpDisconn;
            }
        }

        private void tmHealthCheck_Elapsed(object sender, ElapsedEventArgs e) {
            // Ticks are skipped while Connect runs its first check, so the two do not overlap.
            if(m_bInConnect) {
                return;
            }

            bool bConnect = CHttpClient.ConnectCheckForStatus();

            // During preview m_bConnect is held true through single failures, which are counted. A
            // walking preview tolerates up to 10 consecutive failures and any other preview up to
            // 3; at the limit the timer stops and m_bConnect turns false. Outside walking, two
            // failures keep the link up and the third drops it.
            if(m_bPreviewFlg) {

                m_bConnect = true;

                if(!bConnect) {
                    m_nPreviewDisconnectCnt++;
                    if(m_bIsWalkFlg) {
                        if(10 <= m_nPreviewDisconnectCnt) {
                            if(m_tmHealthCheck.Enabled) {
                                m_tmHealthCheck.Stop();
                            }
                            m_bConnect = false;
                            return;
                        }
                    } else {
                        if(3 <= m_nPreviewDisconnectCnt) {
                            if(m_tmHealthCheck.Enabled) {
                                m_tmHealthCheck.Stop();
                            }
                            m_bConnect = false;
                            return;
                        }
                    }
                } else {
                    // One success resets the failure count, so only consecutive failures reach the
                    // limit.
                    m_nPreviewDisconnectCnt = 0;
                    return;
                }
            } else { //接続状態を確認する
                // Outside preview a single failure stops the timer and clears m_bConnect. A
                // connection that was marked CONNECT then leads to the disconnect dialog; Connect
                // starts the timer again later.
                if(!bConnect) {
                    if(m_tmHealthCheck.Enabled) {
                        m_tmHealthCheck.Stop();
                    }
                }
                m_bConnect = bConnect;
                if(!m_bConnect && m_connect_info == CONNECT_INFO.CONNECT) {
                    this.ShowDisconnect();
                }
            }
        }

        delegate void ShowDisconnectDelegate();

        /// <summary>
        /// Shows the disconnect dialog once and then force-closes the four download, upload and
        /// creation subforms. Unless the user answers No, it reconnects without showing the
        /// selector.
        /// </summary>
        public void ShowDisconnect() {
            try {
                // UIスレッド以外から呼ばれた場合はUIスレッドで実行する
                if (this.InvokeRequired) {
                    // Invoke blocks the calling thread until the UI thread has run the whole
                    // method.
                    this.Invoke(new ShowDisconnectDelegate(ShowDisconnect));
                    return;
                }

                // 既に切断ダイアログを表示中なら抜ける
                if (m_dlgDisconnectMsgBox != null)
                {
                    return;
                }

                // 接続情報は DISCONNECT にしておく
                m_connect_info = CONNECT_INFO.DISCONNECT;

                // 切断ダイアログ 
                DialogResult result = DialogResult.None;
                // The field holds the dialog while it is shown, so a second call returns at the
                // check above; the finally block clears it on every path.
                using (dlgDisconnectMsgBox dlg = m_dlgDisconnectMsgBox = new dlgDisconnectMsgBox(strAplname)) {
                    m_dlgDisconnectMsgBox.Owner = this;
                    m_dlgDisconnectMsgBox.StartPosition = FormStartPosition.CenterScreen;
                    result = m_dlgDisconnectMsgBox.ShowDialog();
                }

                // 開いているフォームを強制的に閉じる
                if(m_frmDownloadMotion != null) {
                    // ForcedClose is set before Close on each subform, and each reference is
                    // disposed and nulled so it is not closed twice.
                    m_frmDownloadMotion.ForcedClose = true;
                    m_frmDownloadMotion.Close();
                    m_frmDownloadMotion.Dispose();
                    m_frmDownloadMotion = null;
                }
                if(m_frmCreateMotion != null) {
                    m_frmCreateMotion.ForcedClose = true;
                    m_frmCreateMotion.Close();
                    m_frmCreateMotion.Dispose();
                    m_frmCreateMotion = null;
                }
                if(m_frmUploadTodo != null) {
                    m_frmUploadTodo.ForcedClose = true;
                    m_frmUploadTodo.Close();
                    m_frmUploadTodo.Dispose();
                    m_frmUploadTodo = null;
                }
                if(m_frmDownloadTodo != null) {
                    m_frmDownloadTodo.ForcedClose = true;
                    m_frmDownloadTodo.Close();
                    m_frmDownloadTodo.Dispose();
                    m_frmDownloadTodo = null;
                }

                // 閉じたフォームのメッセージを処理しておく
                Application.DoEvents();

                // Any result other than No, including None, reconnects with Connect(false).
                if(result != DialogResult.No) {
                    this.Connect(false);
                }
            } catch(Exception ex) {
                // Any exception is swallowed and leaves the state marked DISCONNECT.
                m_connect_info = CONNECT_INFO.DISCONNECT;
                var error = ex.Message;
            } finally {
                m_dlgDisconnectMsgBox = null;
            }
        }

        private void tmExec_Elapsed(object sender, ElapsedEventArgs e) {
            // The timer stops at entry so a slow status request cannot overlap the next tick. It
            // restarts only if preview is still on after the grid selection is updated.
            m_tmExec.Stop();

            if(!m_bPreviewFlg) {
                return;
            }

            CHttpClient.CheckForPreviewStatus("ReqMode_SceLine");

            this.SelectPrgList();
            if(m_bPreviewFlg) {
                m_tmExec.Start();
            }
        }

        // 画像プレビュー時に必要な終了判定のタイマー
        private void tmPhoto_Elapsed(object sender, ElapsedEventArgs e) {
            // Same stop, check and restart cycle as the line preview, polling the image mode and
            // redrawing the image.
            m_tmPhoto.Stop();

            if (!m_bPreviewFlg) {
                return;
            }

            CHttpClient.CheckForPreviewStatus("ReqMode_Image");

            this.DrawImageData();

            if (m_bPreviewFlg) {
                m_tmPhoto.Start();
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e) {
            // Opens a help document by handing a web address to Process.Start, which passes it to
            // the system's default handler.
            System.Diagnostics.Process.Start("http://www.robot-portal.example/portal/modules/p_application/contents/502_ChottoCommanderGuide_v3.5.pdf");
        }

        private void dgvPrgList_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
        }

        private void dgvPrgList_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            // Mono keeps an edited new row new until its edit ends, and then moves the current
            // cell on to the next new row; Windows leaves it on the edited row. When the user has
            // gone on to the option panels, move it back.
            if (e.RowIndex == dgvPrgList.NewRowIndex) {
                // BeginInvoke defers the check until the grid has finished ending the edit and
                // moving its current cell. The cell moves back only when the grid no longer has
                // focus and the current cell sits exactly one row below, on the new row.
                BeginInvoke(new Action(delegate {
                    if (!dgvPrgList.ContainsFocus && dgvPrgList.CurrentCell != null && dgvPrgList.CurrentCell.RowIndex == e.RowIndex + 1 && dgvPrgList.CurrentCell.RowIndex == dgvPrgList.NewRowIndex) {
                        dgvPrgList.CurrentCell = dgvPrgList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                }));
            }
        }

		/// <summary>
		/// 接続
		/// </summary>
		private void Connect()
		{
			// The parameterless form shows the selector.
			this.Connect(true);
		}

		/// <summary>
		/// 接続
		/// </summary>
		/// <param name="bDispDlg">セレクター表示判定</param>
		private void Connect(bool bDispDlg) {
			// Re-entry returns at once, but the finally block still runs and clears bIsCmdExec.
			// Every path ends with controls visible and toolbar actions enabled again.
			try {
                if(this.m_bInConnect) {
                    return;
                }

                this.bIsCmdExec = true;

				// 通信対象取得
				string strServerIp = string.Empty;
				strServerIp = this.ShowSelector(bDispDlg);

				// With no target chosen and no serial number known from earlier, the form closes.
				if(strServerIp == "" && "" == m_strSerialNo) {
					this.bIsCmdExec = false;
					this.Close();
					return;
				}


				// An empty target with a known serial number skips the connection and only runs
				// the finally block.
				if(strServerIp != "") {

                    this.Cursor = Cursors.WaitCursor;

					this.tmConCheck.Start();

					// 接続確認用タイマー起動
					// プレビューを行なっていない通常の常駐接続確認
					if(!this.m_tmHealthCheck.Enabled) {
						// The health-check timer is left running with a 3000 ms interval.
						this.m_tmHealthCheck.Interval = 100d;
						this.m_tmHealthCheck.Start();
						this.m_tmHealthCheck.Interval = 3000d;
					}

					string strCurSerialNo = Properties.Settings.Default.LastSeleltedSerialNo;
					// A different stored serial number than the last one clears the selected id
					// and title, which belonged to the previous device.
					if(m_strSerialNo == "") {
						m_strSerialNo = strCurSerialNo;
					} else if(m_strSerialNo != strCurSerialNo) {
						m_strSerialNo = strCurSerialNo;
						m_nSelSceId = 0;
						m_strSelSceTitle = string.Empty;
                    }

                    // 接続確認中のリクエストフラグ
                    this.m_bInConnect = true;

                    // 最初の接続確認
                    if(!this.ConnectServerOnce("ReqMode_HealthCheck", bDispDlg)) {
                        // On a failed first check the timer stops and every flag set above is
                        // reset before returning.
                        if(this.m_tmHealthCheck.Enabled) {
					        this.m_tmHealthCheck.Stop();
					    }
                        this.m_bConnect = false;
                        this.bIsCmdExec = false;
                        // 接続確認中のリクエストフラグ
                        this.m_bInConnect = false;
					    this.Cursor = Cursors.Default;
					    return;
                    }
                    // 初回接続したかのフラグを最初に設定しておく Loadから別タスクのため
                    this.m_bFirstConnected = true;

                    // 接続確認用タイマー起動
                    if(!this.m_tmHealthCheck.Enabled) {
						// The timer is started again in case anything stopped it during the first
						// check.
						this.m_tmHealthCheck.Start();
					}

                    // 無事接続出来たらフラグを設定しておく
                    this.m_bConnect = true;

                    // とにもかくにも繋がったなら接続情報を設定しておこう
                    this.m_connect_info = CONNECT_INFO.CONNECT;

                    // バージョン違いの場合は接続してから切断を行う
                    if(this.m_bVersionMismatch) {
                        // On a version mismatch the link is made and then dropped, a warning is
                        // shown and the form closes.
                        this.Disconnect();
                        ShowErrDialog("PALRO につながりませんでした。" + Environment.NewLine + "PALRO をインターネットに接続し、PALRO の再起動をしてください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.bIsCmdExec = false;
                        this.Close();
                        return;
                    }

                    // データ一覧を更新する関数
                    this.LoadDataList();

                    // LEDエディタが開かれていればプレビューを送る
                    if (m_frmLedEditor != null) {
                        // LEDPreview is called with a placeholder sender and empty arguments.
                        object sender = new object();
                        EventArgs e = new EventArgs();
                        m_frmLedEditor.LEDPreview(sender, e);
                    }

                    // もし動きエディタが開かれていたらトルクを入れる
                    if(this.m_dlgMotionEditor != null) {
                        // An open motion editor gets SetTorque(false) once the link is up.
                        this.SetTorque(false);
                    }

                    // 接続確認中のリクエストフラグ
                    this.m_bInConnect = false;

					this.Cursor = Cursors.Default;
				}
			}
			catch( Exception ex )
            {
                // Any exception ends the attempt with the in-progress flag reset and the default
                // cursor.
                var d = ex.Message;
                // 接続確認中のリクエストフラグ
                this.m_bInConnect = false;
                this.Cursor = Cursors.Default;
            }
            finally{
                // Runs on every path, including the early returns, so the controls are shown again
                // and the toolbar works.
                this.VisibleControls(true);
				this.bIsCmdExec = false;
			}
		}


        #endregion //イベントハンドラ
    }
}
