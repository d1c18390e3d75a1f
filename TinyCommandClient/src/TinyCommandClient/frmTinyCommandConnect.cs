/*
 * Connects the form to a selected device. Connect shows the selector through ShowSelector, starts
 * the status timers and records the chosen serial number. It then runs a single health-check
 * request through ConnectServerOnce, loads the data lists and updates any open LED or motion
 * editor. bIsCmdExec blocks the toolbar for the whole sequence, and m_bInConnect blocks re-entry
 * and pauses the health-check timer.
 */
using System;
using System.Windows.Forms;
using PalroSelector;

namespace TinyCommandClient
{
    public partial class frmTinyCommand
    {
        #region 接続(最初に実行したコマンド)
        //---------------------------------------
        // [概  要    ] 最初の接続ダイヤログ表示処理
        //---------------------------------------
        private void Connect()
        {
            // The parameterless overload always shows the selection dialog.
            Connect(true);
        }
        //---------------------------------------
        // [概  要    ] 最初の接続ダイヤログ表示処理
        //---------------------------------------
        private void Connect(bool bDispDlg)
        {
            try
            {
                // 二重起動チェック
                if (m_bInConnect == true)
                {
                    // A second call while one is running returns at once; the finally block still
                    // runs, showing the controls and clearing bIsCmdExec.
                    return;
                }

                // コマンド実行中フラグをオン
                bIsCmdExec = true;

                //------------------------
                // ダイアログの表示
                //------------------------
                string strIPAdr = string.Empty;
                // ShowSelector returns an empty string when no address is chosen.
                strIPAdr = ShowSelector(bDispDlg);

                // インターネットに繋がってないとき
                if (strIPAdr == "" && this.m_strSerialNo == "")
                {
                    // コマンド実行中フラグをオフ
                    bIsCmdExec = false;

                    Close();
                    return;
                }
                // ダイアログでOKが押された場合
                if (strIPAdr != "")
                {
                    this.Cursor = Cursors.WaitCursor;
                    tmConCheck.Start();
                    if (m_tmHealthCheck.Enabled == false)
                    {
                        // The timer is started only if stopped, and it is left running with a 3000
                        // ms interval.
                        m_tmHealthCheck.Interval = 100;
                        m_tmHealthCheck.Start();
                        m_tmHealthCheck.Interval = 3000;
                    }

                    // 前回と異なるPALROを選択した場合
                    string strSerialNo = Properties.Settings.Default.LastSeleltedSerialNo;
                    // The first connection adopts the stored last-selected serial number. A
                    // different serial number also resets the selected scene ID and title.
                    if (m_strSerialNo == "")
                    {
                        m_strSerialNo = strSerialNo;
                    }
                    else if (m_strSerialNo != strSerialNo)
                    {
                        m_strSerialNo = strSerialNo;
                        // シーンIDとシーンタイトルをクリア
                        m_nSelSceId = 0;
                        m_strSelSceTitle = String.Empty;
                    }

                    // This flag also pauses the m_tmHealthCheck health checks. Every exit path below must
                    // clear it.
                    m_bInConnect = true; // 二重起動防止

                    // If the single health-check request fails, the timer stops, the state is set
                    // to not connected and the flags are cleared before returning.
                    if (ConnectServerOnce("ReqMode_HealthCheck", bDispDlg) == false)
                    {
                        if (m_tmHealthCheck.Enabled == true)
                        {
                            m_tmHealthCheck.Stop();
                        }
                        m_bConnect = false;
                        // コマンド実行中フラグをオフ
                        bIsCmdExec = false;
                        m_bInConnect = false; // 二重起動防止OFF
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    m_bFirstConnected = true;
                    if (m_tmHealthCheck.Enabled == false)
                    {
                        m_tmHealthCheck.Start();
                    }
                    m_bConnect = true;
                    m_connect_info = CONNECT_INFO.CONNECT;

                    // On a version mismatch the connection is dropped, an error dialog is shown
                    // and the form closes.
                    if (m_bVersionMismatch)
                    {
                        Disconnect();
                        ShowErrDialog("PALRO につながりませんでした。"+ Environment.NewLine + "PALRO をインターネットに接続し、PALRO の再起動をしてください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // コマンド実行中フラグをオフ
                        bIsCmdExec = false;
                        Close();
                        return;
                    }

                    LoadDataList();
                    // LED編集が起動しているときは通知
                    if (m_frmLedEditor != null)
                    {
                        // A placeholder sender and empty arguments are passed because LEDPreview
                        // is called here as an event handler.
                        object objSender = new Object();
                        EventArgs evArgs = new EventArgs();
                        m_frmLedEditor.LEDPreview(objSender, evArgs);
                    }

                    if (m_dlgMotionEditor != null)
                    {
                        SetTorque(false);
                    }

                    m_bInConnect = false;
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ee1)
            {
                // Any exception clears the re-entry flag and cursor here; bIsCmdExec is cleared by
                // the finally block.
                string strTmp = ee1.Message;
                m_bInConnect = false; // 二重起動防止OFF
                this.Cursor = Cursors.Default;
                return;
            }
            finally
            {
                // The finally block runs on every return path above, so controls are always made
                // visible and the toolbar is unblocked.
                VisibleControls(true);
                // コマンド実行中フラグをオフ
                bIsCmdExec = false;
            }
        }
        #endregion
    }
}
