/*
 * Drives motion editing and motion recording against the connected device from the main form: it
 * loads a motion for editing, previews it, saves it, and records, plays back and stores motions.
 * Every request follows the same sequence. It sets m_exec_cmd, clears the response code, registers
 * the query with m_clsActiveManager and builds m_strPostdata as form fields. If connected, it
 * calls StartCommunicat and pumps Windows messages until WaitHttpResponseThread reports the
 * response has arrived, then stops the health check. Servo angles are shared through
 * m_servo_info_list: the edit load fills it from a temp file, and preview and save serialize it.
 * Public entry points that may be called from worker threads re-run themselves on the UI thread
 * through Invoke.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Linq;
using Microsoft.VisualBasic.FileIO;

using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

using Ionic.Zip;

namespace TinyCommandClient
{
    /// <summary>
    /// Tiny コマンド メイン画面
    /// </summary>
    public partial class frmTinyCommand : Form
    {
        #region Motion物理値取得

        //モーション物理値取得
        /// <summary>
        /// モーション物理値を作成する
        /// </summary>
        /// <param name="nMotionId">モーションID</param>
        /// <param name="strMotionTitle">モーションタイトル</param>
        private void CreateMotion(int nMotionId = 0, string strMotionTitle = "")
        {
            //サーボ情報をクリア
            m_servo_info_list.Clear();
            //動作情報
            string strStartTime = string.Empty;
            // These three values stay empty when nMotionId is 0, so a new motion opens in the
            // editor with empty start time, execution time and initial-motion flag.
            string strExecTime = string.Empty;
            string strInitMotion = string.Empty;


            //モーション連携中ダイアログ表示
            m_dlgPalroMsgBox = new dlgPalroMsgBox();
            //位置を調整する
            m_dlgPalroMsgBox.StartPosition = FormStartPosition.CenterScreen;
            //表示
            m_dlgPalroMsgBox.SetMessageNum = 2;
            //オーナー指定
            m_dlgPalroMsgBox.Show(this);

            //スレッド作成
            Thread thread = new Thread(ThreadTorqueOffStartProgress);
            // Background threads do not keep the process alive, so an unfinished progress thread
            // cannot block application exit.
            thread.IsBackground = true;
            thread.Start();
            //待機カーソル表示
            this.Cursor = Cursors.WaitCursor;

            // Only a positive ID loads an existing motion through LoadEditMotion, which fills the
            // three strings by ref and refills m_servo_info_list; 0 means a new motion and skips
            // the load.
            if (0 < nMotionId)
            {
                //モードをモーション編集に変更
                LoadEditMotion(nMotionId, ref strStartTime, ref strExecTime, ref strInitMotion);
            }

            //モーションを停止する
            SetTorque(false);

            //スレッド待機
            while (thread.IsAlive) Application.DoEvents();

            // The end-of-progress thread starts only after SetTorque(false) has returned and the
            // start thread has finished; each wait loop pumps messages so the progress dialog
            // keeps repainting while the UI thread is blocked here.
            thread = new Thread(ThreadTorqueOffEndProgress);
            thread.IsBackground = true;
            thread.Start();
            //スレッド待機
            while (thread.IsAlive) Application.DoEvents();
            // The progress dialog is closed only after both threads have finished, then the field
            // is cleared so later code does not touch a closed dialog.
            m_dlgPalroMsgBox.DoClose();
            m_dlgPalroMsgBox = null;

            // A fixed half-second pause runs on the UI thread between closing the progress dialog
            // and starting the gradation.
            Thread.Sleep(500);

            //SVC画面処理開始
            Color clr = new Color();
            // StartGradation fills clr by ref, and the same value is handed back to EndGradation
            // at the end of this method, so the two calls must stay paired around the modal
            // editor.
            StartGradation(ref clr);

            //動作編集画面
            m_dlgMotionEditor = new dlgMotionEditor(this);
            //オーナー指定
            m_dlgMotionEditor.Owner = this;
            //位置を調整する
            m_dlgMotionEditor.StartPosition = FormStartPosition.CenterScreen;
            // The editor receives the ID, title, times and initial-motion flag as loaded above;
            // for a new motion these are 0 and empty strings.
            m_dlgMotionEditor.MotionId = nMotionId;
            m_dlgMotionEditor.MotionTitle = strMotionTitle;
            m_dlgMotionEditor.StartTime = strStartTime;
            m_dlgMotionEditor.ExecTime = strExecTime;
            m_dlgMotionEditor.InitMotion = strInitMotion;
            //モーションデータを引き渡して、表示処理を行う
            DialogResult dlgRet = m_dlgMotionEditor.ShowDialog();
            //リソース解放
            m_dlgMotionEditor.Dispose();
            // The field is cleared after disposal so no other code in the form reaches a disposed
            // editor.
            m_dlgMotionEditor = null;
            if(dlgRet == DialogResult.OK)
            {
                // The selection index is reset and the cached list cleared before LoadList, so the
                // reloaded list does not mix with stale entries.
                m_selected_index_motion = 0;
                m_motion_info_list.Clear();

                //モーション情報一覧取得
                LoadList(REQ_MODE_MOTION_LIST);
                //モーション一覧更新
                DrawMotionList();
                //モーションの一覧を更新する
                if (nMotionId == 0 && 0 < grdMotion.RowCount)
                {
                    // For a newly created motion (ID 0) the first row is selected and scrolled
                    // into view; when an existing motion was edited, the selection is left to
                    // whatever DrawMotionList produced.
                    int nSelected = 0;
                    grdMotion.Rows[nSelected].Selected = true;
                    grdMotion.FirstDisplayedScrollingRowIndex = nSelected;
                }
            }

            //振付停めた状態をキープするため
            SetTorque(true);

            //SVC画面処理終了
            EndGradation(clr);
            //カーソル矢印
            this.Cursor = Cursors.Default;

        }

        //モーション連携時のトルクOnOff制御
        /// <summary>
        /// モーションの連携時の全身サーボ制御を行う
        /// </summary>
        /// <param name="flg">フラグ</param>
        private void SetTorque(bool flg)
        {
            try
            {
                //----------------------------------
                // マルチスレッド対応
                // http://www.atmarkit.co.jp/fdotnet/dotnettips/118delegate/delegate.html

                if (this.InvokeRequired == true)
                {
                    // Called from another thread, the method re-runs itself on the UI thread and
                    // returns, so the request and message pumping below always happen on the UI
                    // thread.
                    this.Invoke(new SetTorqueDelegate(SetTorque), new object[] { flg });
                    return;
                }

                if (flg == true)
                {
                    // true sends the upper-body-on command and false the off command; CreateMotion
                    // calls it with false before editing and with true afterwards.
                    m_exec_cmd = REQ_MODE_UPPER_BODY_ON;
                }
                else
                {
                    m_exec_cmd = REQ_MODE_UPPER_BODY_OFF;
                }

                //レスポンスコードクリア
                ClearHttpRescode();

                //引数用
                m_strPostdata = string.Empty;

                //結果要求
                m_clsActiveManager.SetQuery(true, "ReqMode_" + m_exec_cmd, "");

                // When not connected, the query is still registered but no request is sent and no
                // message is shown; the finally block clears m_exec_cmd either way.
                if (m_bConnect)
                {
                    //通信開始
                    StartCommunicat();

                    //成功するまで待つ
                    while (WaitHttpResponseThread() == true)
                    {
                        //実行結果を画面に表示する
                        Application.DoEvents();
                    }

                    //ヘルスチェック停止
                    m_clsHttpClient.SetStopHealthCheck(true);
                }


            }
            catch (Exception e)
            {
            }
            finally
            {
                //実行中コマンド
                m_exec_cmd = string.Empty;
            }
        }

        /// <summary>
        /// モーション編集を行う
        /// </summary>
        /// <param name="nMotionId">モーションID</param>
        /// <param name="strStartTime">開始時間</param>
        /// <param name="strExecTime">終了時間(実行時間)</param>
        /// <param name="strInitMotion">前モーション</param>
        public void LoadEditMotion(int nMotionId, ref string strStartTime, ref string strExecTime, ref string strInitMotion)
        {
            try
            {
                //----------------------------------
                // マルチスレッド対応
                // http://www.atmarkit.co.jp/fdotnet/dotnettips/118delegate/delegate.html

                if (this.InvokeRequired == true)
                {
                    // The strings are passed to Invoke inside an object array, so this path
                    // returns without running the load on the calling thread.
                    this.Invoke(new LoadEditMotionDelegate(LoadEditMotion), new object[] { nMotionId, strStartTime, strExecTime, strInitMotion });
                    return;
                }

                //サーボ情報をクリア
                m_servo_info_list.Clear();
                
                // The edit-load command is set before the query is registered, and the finally
                // block clears it once the request ends.
                m_exec_cmd = REQ_MODE_MOTION_EDIT;

                //レスポンスコードクリア
                ClearHttpRescode();

                //引数用
                m_strPostdata = string.Empty;

                //結果要求
                m_clsActiveManager.SetQuery(true, "ReqMode_" + m_exec_cmd, "");

                //パラメータ
                m_strPostdata = SCE_SAVE_PARAM_ID;
                // The post data is the ID field prefix followed by the decimal ID; for motion 12
                // it is SCE_SAVE_PARAM_ID followed by "12".
                m_strPostdata += nMotionId.ToString();

                if (m_bConnect)
                {
                    //通信開始
                    StartCommunicat();

                    //成功するまで待つ
                    while (WaitHttpResponseThread() == true)
                    {
                        //実行結果を画面に表示する
                        Application.DoEvents();
                    }

                    //ヘルスチェック停止
                    m_clsHttpClient.SetStopHealthCheck(true);

                    // The temp file is read only after the response loop ends, so ReadEditMotion
                    // sees the data for this request; it appends to m_servo_info_list, which was
                    // cleared above.
                    ReadEditMotion(ref strStartTime, ref strExecTime, ref strInitMotion);
                }
                else
                {
                    // When not connected, a message is shown and the ref outputs keep their
                    // incoming values, so CreateMotion opens the editor with empty times.
                    using (dlgMsgBox2 dlgMsgBox = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                    {
                        //入力フォーカスを反らす
                        SetDummyFocus();
                        //親指定
                        dlgMsgBox.Owner = this;
                        //位置を調整する
                        dlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
                        //メッセージを表示する
                        dlgMsgBox.ShowDialog();
                    }
                }

            }
            catch (Exception e)
            {
            }
            finally
            {
                //実行中コマンド
                m_exec_cmd = string.Empty;
            }
        }

        /// <summary>
        /// モーション編集時の動作情報を読み込む
        /// </summary>
        /// <param name="strStartTime">開始時間</param>
        /// <param name="strExecTime">終了時間(実行時間)</param>
        /// <param name="strInitMotion">前モーション</param>
        /// <returns></returns>
        private bool ReadEditMotion(ref string strStartTime, ref string strExecTime, ref string strInitMotion)
        {
            //モーション情報を読み込む
            ArrayList mot_infos = new ArrayList();
            // infos collects the pose block being read; each "_DTPOSE" header starts a new block
            // and pushes the previous one into mot_infos.
            stMotInfo infos = new stMotInfo();
            try
            {
                // The edit data is read from a fixed file name, editmotion.act, in the user's temp
                // folder.
                string strRead = Path.GetTempPath() + "\\editmotion.act";
                if (!File.Exists(strRead))
                {
                    // false is returned only when the file is missing; every other path, including
                    // a parse exception caught below, returns true.
                    return false;
                }

                // The file is read as UTF-8 and closed before its lines are parsed.
                foreach (string strLine in File.ReadAllLines(strRead, Encoding.UTF8))
                {
                    //コメント行以外を取得
                    if (strLine.IndexOf("//") <= -1 && strLine.IndexOf("_DTMOT_INF") <= -1)
                    {
                        // "_DTPOSE_AGL" is tested before "_DTPOSE" because the angle tag contains
                        // the header tag, and testing the header first would treat every angle
                        // line as a new block.
                        if (0 <= strLine.IndexOf("_DTPOSE_AGL"))
                        {
                            // An angle line is colon-separated: field 1 is the key and field 2 the
                            // angle text, so "_DTPOSE_AGL:3:45" stores "45" under "3"; a repeated
                            // key overwrites the earlier value.
                            string[] lst = strLine.Split(':');
                            infos.angle_list[lst[1]] = lst[2];
                        }
                        else if (0 <= strLine.IndexOf("_DTPOSE"))
                        {
                            // A block is kept only if it received at least one angle, so a header
                            // with no angle lines under it is dropped when the next header
                            // arrives.
                            if (infos.angle_list != null && 0 < infos.angle_list.Count)
                            {
                                mot_infos.Add(infos);
                            }
                            infos.angle_list = new Dictionary<string, string>();
                            string[] lst = strLine.Split(':');
                            // A header line carries the start time in field 1 and the execution
                            // time in field 2; "_DTPOSE:0:500" gives start "0" and execution
                            // "500".
                            infos.strStartTime = lst[1];
                            infos.strExecTime = lst[2];
                        }
                    }
                }
                //データがあれば登録
                if (infos.angle_list != null && 0 < infos.angle_list.Count)
                {
                    // The last block has no following header to flush it, so it is added here
                    // after the loop.
                    mot_infos.Add(infos);
                }

                //データをセット
                stServoInfo infoServo = new stServoInfo();
                // Servo IDs are renumbered 1, 2, 3 in the order the first block's dictionary
                // yields its entries; the keys read from the file are not used as IDs.
                int nId = 0;
                //1つ目のデータ
                infos = (stMotInfo)mot_infos[0];
                foreach (KeyValuePair<string, string> kvp in infos.angle_list)
                {
                    // The pre-increment makes numbering start at 1, so a block with three angles
                    // yields servo IDs 1, 2 and 3.
                    infoServo.nServoId = ++nId;
                    infoServo.strAngle = kvp.Value;
                    m_servo_info_list.Add(infoServo);
                }
                //2つ目のデータ
                infos = (stMotInfo)mot_infos[1];
                // The start and execution times come from the second block, not the first; the
                // first block supplies only the servo angles.
                strStartTime = infos.strStartTime;
                strExecTime = infos.strExecTime;
                //「直前」がある場合は、最後の行(安定動作)の前までを前モーションデータとして保管しておく
                if (3 <= mot_infos.Count)
                {
                    // Three or more blocks set the initial-motion flag to "1", two blocks set it
                    // to "0": blocks A and B give "0", while A, B and C give "1".
                    strInitMotion = "1";
                }
                else
                {
                    strInitMotion = "0";
                }
            }
            catch (Exception e)
            {
            }
            // Any exception during parsing, for example fewer than two blocks, is caught, and true
            // is still returned with whatever was set before the failure.
            return true;
        }

        /// <summary>
        /// モーション編集時の姿勢を教えてもらう
        /// </summary>
        /// <param name="bResult">結果　true:成功　false:失敗</param>
        public void LearnPose(ref bool bResult)
        {
            try
            {
                //----------------------------------
                // マルチスレッド対応
                // http://www.atmarkit.co.jp/fdotnet/dotnettips/118delegate/delegate.html

                if (this.InvokeRequired == true)
                {
                    // The UI-thread re-run receives bResult boxed inside the argument array.
                    this.Invoke(new LearnPoseDelegate(LearnPose), new object[] { bResult });
                    return;
                }

                //サーボ情報をクリア
                m_servo_info_list.Clear();

                // The servo list is cleared just before the learn-pose request, so entries from an
                // earlier load do not remain.
                m_exec_cmd = REQ_MODE_MOTION_EDIT_LEARN_POSE;

                //レスポンスコードクリア
                ClearHttpRescode();

                //引数用
                m_strPostdata = string.Empty;

                //結果要求
                m_clsActiveManager.SetQuery(true, "ReqMode_" + m_exec_cmd, "");

                if (m_bConnect)
                {
                    //通信開始
                    StartCommunicat();

                    //成功するまで待つ
                    while (WaitHttpResponseThread() == true)
                    {
                        //実行結果を画面に表示する
                        Application.DoEvents();
                    }

                    //ヘルスチェック停止
                    m_clsHttpClient.SetStopHealthCheck(true);
                }
                else
                {
                    using (dlgMsgBox2 dlgMsgBox = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                    {
                        //入力フォーカスを反らす
                        SetDummyFocus();
                        //親指定
                        dlgMsgBox.Owner = this;
                        //位置を調整する
                        dlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
                        //メッセージを表示する
                        dlgMsgBox.ShowDialog();

                        // bResult is set false only for no connection or an exception; after a
                        // successful request the caller's incoming value is left as it was.
                        bResult = false;
                    }
                }

            }
            catch (Exception e)
            {
                // An exception anywhere in the request sets bResult to false before the finally
                // block clears m_exec_cmd.
                bResult = false;
            }
            finally
            {
                //実行中コマンド
                m_exec_cmd = string.Empty;
            }
        }

        /// <summary>
        /// サーボ情報を作成する
        /// </summary>
        private string MakeServoInfo()
        {
            // The servo list is serialized as comma-separated "id=angle" pairs, with no trailing
            // comma and an empty string for an empty list.
            string strRet = string.Empty;
            foreach (stServoInfo info in m_servo_info_list)
            {
                // A comma is written before every pair except the first, detected by the result
                // still being empty.
                if (0 < strRet.Length)
                {
                    strRet += ",";
                }
                // Servos 1 with "30" and 2 with "-15" produce "1=30,2=-15".
                strRet += string.Format("{0}={1}", info.nServoId, info.strAngle);
            }
            return strRet;
        }

        /// <summary>
        /// モーションのプレビュー
        /// </summary>
        /// <param name="strStartTime">開始時間</param>
        /// <param name="strExecTime">終了時間(実行時間)</param>
        /// <param name="strInitMotion">前モーション</param>
        public void PreviewMotion(string strStartTime, string strExecTime, string strInitMotion)
        {
            try
            {
                //----------------------------------
                // マルチスレッド対応
                // http://www.atmarkit.co.jp/fdotnet/dotnettips/118delegate/delegate.html

                if (this.InvokeRequired == true)
                {
                    // Called from another thread, the preview re-runs on the UI thread and returns
                    // here.
                    this.Invoke(new PreviewMotionDelegate(PreviewMotion), new object[] { strStartTime, strExecTime, strInitMotion });
                    return;
                }

                // The preview command sends the current m_servo_info_list together with the times
                // passed in, so the list must already hold the angles to preview.
                m_exec_cmd = REQ_MODE_MOTION_EDIT_PREVIEW;

                //レスポンスコードクリア
                ClearHttpRescode();

                //Postデータ
                m_strPostdata = string.Empty;

                //結果要求
                m_clsActiveManager.SetQuery(true, "ReqMode_" + m_exec_cmd, "");

                //サーボ情報
                m_strPostdata += MOT_EDIT_SERVO_INFO;
                // The servo field comes first, and the other fields are joined with "&" in the
                // order servo info, start time, execution time, initial motion.
                m_strPostdata += MakeServoInfo();
                //開始時間
                m_strPostdata += "&";
                m_strPostdata += MOT_EDIT_START_TIME;
                // The start time, execution time and initial-motion values are appended as given,
                // without escaping.
                m_strPostdata += strStartTime;
                //終了時間(実行時間)
                m_strPostdata += "&";
                m_strPostdata += MOT_EDIT_EXEC_TIME;
                m_strPostdata += strExecTime;
                //前モーション
                m_strPostdata += "&";
                m_strPostdata += MOT_EDIT_INIT_MOTION;
                m_strPostdata += strInitMotion;


                if (m_bConnect)
                {
                    //通信開始
                    StartCommunicat();

                    //成功するまで待つ
                    while (WaitHttpResponseThread() == true)
                    {
                        //実行結果を画面に表示する
                        Application.DoEvents();
                    }

                    //ヘルスチェック停止
                    m_clsHttpClient.SetStopHealthCheck(true);
                }
                else
                {
                    using (dlgMsgBox2 dlgMsgBox = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                    {
                        //入力フォーカスを反らす
                        SetDummyFocus();
                        //親指定
                        dlgMsgBox.Owner = this;
                        //位置を調整する
                        dlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
                        //メッセージを表示する
                        dlgMsgBox.ShowDialog();
                    }
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                //実行中コマンド
                m_exec_cmd = string.Empty;
            }
        }

        /// <summary>
        /// モーションのプレビューの停止
        /// </summary>
        public void StopPreviewMotion()
        {
            try
            {
                //----------------------------------
                // マルチスレッド対応
                // http://www.atmarkit.co.jp/fdotnet/dotnettips/118delegate/delegate.html

                if (this.InvokeRequired == true)
                {
                    // Called from another thread, the stop request re-runs on the UI thread with
                    // no arguments.
                    this.Invoke(new StopPreviewMotionDelegate(StopPreviewMotion), new object[] { });
                    return;
                }

                // Stopping a preview sends no form fields, so m_strPostdata stays empty for this
                // request.
                m_exec_cmd = REQ_MODE_MOTION_EDIT_PREVIEW_STOP;

                //レスポンスコードクリア
                ClearHttpRescode();

                //Postデータ
                m_strPostdata = string.Empty;

                //結果要求
                m_clsActiveManager.SetQuery(true, "ReqMode_" + m_exec_cmd, "");

                if (m_bConnect)
                {
                    //通信開始
                    StartCommunicat();

                    //成功するまで待つ
                    while (WaitHttpResponseThread() == true)
                    {
                        //実行結果を画面に表示する
                        Application.DoEvents();
                    }

                    //ヘルスチェック停止
                    m_clsHttpClient.SetStopHealthCheck(true);
                }
                else
                {
                    using (dlgMsgBox2 dlgMsgBox = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                    {
                        //入力フォーカスを反らす
                        SetDummyFocus();
                        //親指定
                        dlgMsgBox.Owner = this;
                        //位置を調整する
                        dlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
                        //メッセージを表示する
                        dlgMsgBox.ShowDialog();
                    }
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                //実行中コマンド
                m_exec_cmd = string.Empty;
            }
        }

                /// <summary>
        /// モーションを保存する
        /// </summary>
        /// <param name="nId">モーションID</param>
        /// <param name="strTitle">タイトル</param>
        /// <param name="strStartTime">開始時間</param>
        /// <param name="strExecTime">終了時間(実行時間)</param>
        /// <param name="strInitMotion">前モーション</param>
        /// <param name="bSave">保存フラグ</param>
        public void SaveMotion(int nId, string strTitle, string strStartTime, string strExecTime, string strInitMotion, ref bool bSave)
        {
            // bFind, nFindId and FindInfo record the first other motion that already uses the
            // requested title.
            bool bFind = false;
            int nFindId = 0;
            stDataInfo FindInfo = new stDataInfo();
            try
            {
                //----------------------------------
                // マルチスレッド対応
                // http://www.atmarkit.co.jp/fdotnet/dotnettips/118delegate/delegate.html

                if (this.InvokeRequired == true)
                {
                    // Through Invoke, bSave is boxed by value; the flag is read back from the
                    // argument array for the worker-thread caller.
                    object[] args = new object[] { nId, strTitle, strStartTime, strExecTime, strInitMotion, bSave };
                    // The UI-thread run updates args[5], which is copied back into bSave for the
                    // worker-thread caller.
                    this.Invoke(new SaveMotionDelegate(SaveMotion), args);
                    bSave = (bool)args[5];
                    return;
                }

                bFind = false;
                FindInfo = new stDataInfo();
                //モーション名が同じかどうか
                foreach (KeyValuePair<int, stDataInfo> item in m_motion_info_list)
                {
                    // A match counts only when the title is equal and the key differs from nId, so
                    // re-saving a motion under its own title is not treated as a conflict.
                    if (strTitle == item.Value.strTitle && nId != item.Key)
                    {
                        bFind = true;
                        nFindId = item.Key;
                        FindInfo = item.Value;
                        break;
                    }
                }

                //モーション名が存在するかどうか
                if (bFind == true)
                {
                    string strMessage = string.Empty;
                    //モーションタイプがシステムかどうか
                    if ((int)eDataType.PALRO == FindInfo.nDataType)
                    {
                        //システムはシステムモーション連携で上書きするため
                        strMessage = string.Format("「{0}」はシステムデータとして既に存在します。\r\n他の名前を入力してください。", strTitle);
                        // A title already used by a system-type entry cannot be overwritten, and
                        // bSave is set false so nothing is sent.
                        MessageBox.Show(strMessage, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        bSave = false;
                    }
                    else
                    {
                        // For any other type the user chooses: Yes sets bSave and keeps nFindId as
                        // the existing entry's key, so the save is sent under that ID rather than
                        // nId.
                        strMessage = string.Format("「{0}」は既に存在します。\r\n上書きしますか？", strTitle);
                        if (DialogResult.Yes == MessageBox.Show(strMessage, strAplname, MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                        {
                            bSave = true;
                        }
                        else
                        {
                            bSave = false;
                        }
                    }
                }
                else
                {
                    bSave = true;
                    // With no title conflict, the motion is saved under the ID it was edited with;
                    // 0 for a new motion.
                    nFindId = nId;
                }

                if (bSave == true)
                {
                    m_exec_cmd = REQ_MODE_MOTION_EDIT_SAVE;

                    //レスポンスコードクリア
                    ClearHttpRescode();

                    //Postデータ
                    m_strPostdata = string.Empty;

                    //結果要求
                    m_clsActiveManager.SetQuery(true, "ReqMode_" + m_exec_cmd, "");

                    //ID
                    m_strPostdata = SCE_SAVE_PARAM_ID;
                    // Editing motion 5 and confirming overwrite of "Wave" held by motion 8 sends
                    // ID 8 here, not 5.
                    m_strPostdata += nFindId.ToString();
                    //モーション名
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_TITLE;
                    // The title is escaped, so a '&' or '=' in it adds or breaks no form field.
                    m_strPostdata += Uri.EscapeDataString(strTitle);
                    //サーボ情報
                    m_strPostdata += "&";
                    m_strPostdata += MOT_EDIT_SERVO_INFO;
                    // The saved angles come from m_servo_info_list at this point, in the same
                    // "id=angle" format the preview sends.
                    m_strPostdata += MakeServoInfo();
                    //開始時間
                    m_strPostdata += "&";
                    m_strPostdata += MOT_EDIT_START_TIME;
                    m_strPostdata += strStartTime;
                    //終了時間(実行時間)
                    m_strPostdata += "&";
                    m_strPostdata += MOT_EDIT_EXEC_TIME;
                    m_strPostdata += strExecTime;
                    //前モーション
                    m_strPostdata += "&";
                    m_strPostdata += MOT_EDIT_INIT_MOTION;
                    m_strPostdata += strInitMotion;

                    // When not connected, bSave stays true even though nothing was sent; only the
                    // message tells the user.
                    if (m_bConnect)
                    {
                        //通信開始
                        StartCommunicat();

                        //成功するまで待つ
                        while (WaitHttpResponseThread() == true)
                        {
                            //実行結果を画面に表示する
                            Application.DoEvents();
                        }

                        //ヘルスチェック停止
                        m_clsHttpClient.SetStopHealthCheck(true);
                    }
                    else
                    {
                        using (dlgMsgBox2 dlgMsgBox = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                        {
                            //入力フォーカスを反らす
                            SetDummyFocus();
                            //親指定
                            dlgMsgBox.Owner = this;
                            //位置を調整する
                            dlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
                            //メッセージを表示する
                            dlgMsgBox.ShowDialog();
                        }
                    }
                }

            }
            catch (Exception e)
            {
            }
            finally
            {
                //実行中コマンド
                m_exec_cmd = string.Empty;
            }
        }

        #endregion

        #region 一覧イベント

        /// <summary>
        /// グリッドのセルをダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMotion_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// グリッドのセルをダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdLed_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }


        #endregion

        #region その他

        /// <summary>
        /// PALRO接続確認
        /// </summary>
        public void IsCheckConnecting(ref bool bResult)
        {
            try
            {
                //----------------------------------
                // マルチスレッド対応
                // http://www.atmarkit.co.jp/fdotnet/dotnettips/118delegate/delegate.html

                if (this.InvokeRequired == true)
                {
                    // The UI-thread re-run receives bResult boxed inside the argument array.
                    this.Invoke(new isCheckConnectingDelegate(IsCheckConnecting), new object[] { bResult });
                    return;
                }

                //PALROに接続されているかどうか
                if (m_bConnect == false)
                {
                    using (dlgMsgBox2 dlgMsgBox = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                    {
                        //オーナー指定
                        dlgMsgBox.Owner = this;
                        //位置を調整する
                        dlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
                        //表示する
                        dlgMsgBox.ShowDialog();
                        // bResult is only ever set false, and only when not connected or on an
                        // exception, so the caller should pass it in as true.
                        bResult = false;
                    }
                }
            }
            catch (Exception e)
            {
                bResult = false;
            }
        }

        /// <summary>
        /// ファンクションの操作制御処理
        /// </summary>
        /// <param name="bEnabled">true:操作可 false:操作不可</param>
        private void EnabledFunctionCtrl(bool bEnabled)
        {
            //----------------------------------
            // マルチスレッド対応
            // http://www.atmarkit.co.jp/fdotnet/dotnettips/118delegate/delegate.html

            if (this.InvokeRequired == true)
            {
                // Called from another thread, the method re-runs on the UI thread, because control
                // properties may only be changed there.
                this.Invoke(new EnabledFunctionCtrlDelegate(EnabledFunctionCtrl), new object[] { bEnabled });
                return;
            }

            // Both picture panels are shown when bEnabled is true and hidden when it is false.
            picBack2.Visible = bEnabled;
            picBack3.Visible = bEnabled;
            // picBack3 is brought forward first and picBack2 second, so picBack2 ends up on top of
            // picBack3.
            picBack3.BringToFront();
            picBack2.BringToFront();
        }

        /// <summary>
        /// 行情報を取得する
        /// </summary>
        /// <returns></returns>
        private stLineInfo GetLineInfo()
        {
            // With no selected row, a default stLineInfo is returned.
            stLineInfo info = new stLineInfo();
            if (0 < dgvPrgList.SelectedRows.Count)
            {
                // The first selected row's index is used directly as the index into
                // m_line_info_list, so the list order must match the grid's row order.
                int nSelected = dgvPrgList.SelectedRows[0].Index;
                //情報取得
                info = m_line_info_list[nSelected];
            }
            return info;
        }

        #endregion

        /// <summary>
        /// モーションリストを再読み込みする
        /// </summary>
        public void ReloadMotionList(bool selected = true)
        {
            if (this.InvokeRequired == true)
            {
                // Called from another thread, the reload re-runs on the UI thread, passing on the
                // selection choice.
                this.Invoke(new ReloadMotionListDelegate(ReloadMotionList), new object[] { selected });
                return;
            }

            //カーソル砂時計
            this.Cursor = Cursors.WaitCursor;
            // Controls are disabled while the list is fetched and enabled again before it is
            // redrawn.
            EnabledControls(false);

            // The cached list is cleared and refetched only when connected; otherwise
            // DrawMotionList redraws whatever entries are already held.
            if (m_bConnect)
            {
                //モーション情報一覧のクリア
                m_motion_info_list.Clear();

                //モーション情報一覧取得
                LoadList(REQ_MODE_MOTION_LIST);
            }

            EnabledControls(true);

            //モーション一覧更新
            DrawMotionList();

            //モーションの一覧を更新する
            if (0 < grdMotion.RowCount)
            {
                int nSelected = 0;
                // selected true selects and scrolls to the first row, and false clears any
                // selection; with an empty grid neither happens.
                if (selected)
                {
                    grdMotion.Rows[nSelected].Selected = true;
                    grdMotion.FirstDisplayedScrollingRowIndex = nSelected;
                }
                else
                {
                    grdMotion.ClearSelection();
                }
            }

            //カーソル通常
            this.Cursor = Cursors.Default;
        }

        #region 新規モーション作成

        /// <summary>
        /// 新規モーション作成
        /// 「PALROと接続していません。」メッセージは必要
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblNewMotion_Click(object sender, EventArgs e)
        {
            if (m_bConnect == false)
            {
                using (dlgMsgBox2 dlgMsgBox = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    //オーナー指定
                    dlgMsgBox.Owner = this;
                    //位置を調整する
                    dlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
                    //メッセージを表示する
                    dlgMsgBox.ShowDialog();
                }
                return;
            }

            // The create dialog is kept in m_frmCreateMotion while it is open, so RecordMotion and
            // RecordMotionPlay can call its StartTimer during a recording started from it.
            using (m_frmCreateMotion = new frmCreateMotion())
            {
                m_frmCreateMotion.RecordMotionTime = m_record_motion_time;
                m_frmCreateMotion.RecordMotionTimeMin = m_record_motion_time_min;
                m_frmCreateMotion.RecordMotionTimeSec = m_record_motion_time_sec;

                //モーション作成画面
                m_frmCreateMotion.Owner = this;
                m_frmCreateMotion.StartPosition = FormStartPosition.CenterParent;
                m_frmCreateMotion.ShowDialog();
            }
            // The field is cleared after the dialog is disposed, so later recording calls skip
            // StartTimer.
            m_frmCreateMotion = null;

        }

        #endregion

        #region モーションダウンロード

        /// <summary>
        /// モーションダウンロード
        /// 「PALROと接続していません。」メッセージは必要
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblDownloadMotion_Click(object sender, EventArgs e)
        {
            if (m_bConnect == false)
            {
                using (dlgMsgBox2 dlgMsgBox = new dlgMsgBox2(strAplname, "PALROと接続していません。"))
                {
                    //オーナー指定
                    dlgMsgBox.Owner = this;
                    //位置を調整する
                    dlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
                    //メッセージを表示する
                    dlgMsgBox.ShowDialog();
                }
                return;
            }

            using (m_frmDownloadMotion = new frmDownloadMotion())
            {
                // m_bDownloadMotion is reset to false before the download dialog opens.
                m_bDownloadMotion = false;

                //パレットダウンロード画面
                m_frmDownloadMotion.Owner = this;
                m_frmDownloadMotion.StartPosition = FormStartPosition.CenterParent;
                m_frmDownloadMotion.ShowDialog();
            }
            m_frmDownloadMotion = null;
        }

        #endregion


        #region 動作モーション記憶

        // 動作モーション記憶
        /// <summary>
        /// 動作モーション記憶要求
        /// </summary>
        /// <param name="parts">記憶パーツ</param>
        /// <returns></returns>
        public RET_REC_MOT RecordMotion(int parts)
        {
            // NONE is returned when nothing was attempted: a program already running, or no
            // connection.
            RET_REC_MOT ret = RET_REC_MOT.RET_REC_MOT_NONE;

            try
            {
                //----------------------------------
                // マルチスレッド対応
                // http://www.atmarkit.co.jp/fdotnet/dotnettips/118delegate/delegate.html

                if (this.InvokeRequired == true)
                {
                    // The worker-thread caller gets the result of the UI-thread run.
                    ret = (RET_REC_MOT)this.Invoke(new RecordMotionCallback(RecordMotion), new object[] { parts });
                    return ret;
                }

                //プログラム実行中の場合は、実行しない
                if (bIsCmdExec == true)
                {
                    // While a program is executing, nothing is sent and NONE is returned without
                    // any message.
                    return ret;
                }

                //PALROに接続されているかどうか
                if (m_bConnect == false)
                {
                    // The no-connection message returns NONE without changing the cursor or the
                    // preview flag.
                    using (dlgMsgBox3 dlgMsgBox = new dlgMsgBox3(strAplname, "PALRO と接続していません。"))
                    {
                        //入力フォーカスを反らす
                        SetDummyFocus();
                        //親指定
                        dlgMsgBox.Owner = this;
                        //位置を調整する
                        dlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
                        //表示する
                        dlgMsgBox.ShowDialog();
                    }
                    return ret;
                }

                try
                {
                    //カーソル砂時計
                    this.Cursor = Cursors.WaitCursor;
                    //実行Ｃｍｄ
                    m_exec_cmd = REQ_MODE_RECORD_MOTION;

                    //通信中判定　及び　レスポンスコードクリア
                    ClearHttpRescode();

                    //モーション記録用
                    m_strPostdata = string.Empty;

                    //結果要求
                    m_clsActiveManager.SetQuery(true, "ReqMode_" + m_exec_cmd, "");

                    //parts情報
                    m_strPostdata = MOT_PARTS;
                    // The post data is the parts field prefix followed by the parts number, for
                    // example MOT_PARTS followed by "0".
                    m_strPostdata += parts.ToString();

                    // The wait order is fixed: RecordMotionSync waits until the preparatory motion
                    // starts, the create dialog's timer starts at that point, RecordMotionFinSync
                    // waits until the motion ends, and the response loop runs last.
                    if (m_bConnect)
                    {
                        //モーション記録中のプレビュー
                        m_bPreviewFlg = true;

                        //通信開始
                        StartCommunicat();

                        //予備動作開始までウェイト
                        RecordMotionSync();

                        // タイマーモード
                        if (m_frmCreateMotion != null)
                        {
                            // この位置で開始(タイマー)
                            m_frmCreateMotion.StartTimer();
                        }

                        //動作終了までウェイト
                        RecordMotionFinSync();

                        //成功するまで待つ
                        while (WaitHttpResponseThread() == true)
                        {
                            //実行結果を画面に表示する
                            Application.DoEvents();
                        }

                        //ヘルスチェック停止
                        m_clsHttpClient.SetStopHealthCheck(true);
                    }

                    // The response code picks the result: "200" gives OK, "415" gives NG, and any
                    // other code gives EXCEPTION.
                    if ("200" == m_strHttpRescodeError)
                    {
                        ret = RET_REC_MOT.RET_REC_MOT_OK;
                    }
                    else if ("415" == m_strHttpRescodeError)
                    {
                        ret = RET_REC_MOT.RET_REC_MOT_NG;
                    }
                    else
                    {
                        ret = RET_REC_MOT.RET_REC_MOT_EXCEPTION;
                    }

                }
                catch (Exception e)
                {
                }
                finally
                {
                    //カーソル通常
                    this.Cursor = Cursors.Default;
                    //モーション記録中のプレビュー
                    m_bPreviewFlg = false;
                }
            }
            catch (Exception e)
            {
            }
            return ret;
        }

        /// <summary>
        /// 動作モーション実行要求
        /// </summary>
        /// <param name="parts">実行パーツ</param>
        /// <param name="standup">立ち上がり動作しない場合はfalse</param>
        /// <param name="alignment_type">パレット調整行う場合は、調整位置を指定</param>
        /// <returns></returns>
        public RET_REC_MOT RecordMotionPlay(int parts, bool standup, int alignment_type)
        {
            RET_REC_MOT ret = RET_REC_MOT.RET_REC_MOT_NONE;

            try
            {
                //----------------------------------
                // マルチスレッド対応
                // http://www.atmarkit.co.jp/fdotnet/dotnettips/118delegate/delegate.html

                if (this.InvokeRequired == true)
                {
                    // Called from another thread, playback runs on the UI thread and its result is
                    // returned to the worker thread.
                    ret = (RET_REC_MOT)this.Invoke(new RecordMotionPlayCallback(RecordMotionPlay), new object[] { parts, standup, alignment_type });
                    return ret;
                }

                //プログラム実行中の場合は、実行しない
                if (bIsCmdExec == true)
                {
                    // While a program is executing, playback is skipped and NONE is returned.
                    return ret;
                }


                //PALROに接続されているかどうか
                if (m_bConnect == false)
                {
                    using (dlgMsgBox3 dlgMsgBox = new dlgMsgBox3(strAplname, "PALRO と接続していません。"))
                    {
                        //入力フォーカスを反らす
                        SetDummyFocus();
                        //親指定
                        dlgMsgBox.Owner = this;
                        //位置を調整する
                        dlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
                        //表示する
                        dlgMsgBox.ShowDialog();
                    }
                    return ret;
                }

                try
                {
                    //カーソル砂時計
                    this.Cursor = Cursors.WaitCursor;
                    //実行Ｃｍｄ
                    m_exec_cmd = REQ_MODE_RECORD_MOTION_PLAY;

                    //レスポンスコードクリア
                    ClearHttpRescode();

                    //モーション記録用
                    m_strPostdata = string.Empty;

                    //結果要求
                    m_clsActiveManager.SetQuery(true, "ReqMode_" + m_exec_cmd, "");

                    //parts情報
                    m_strPostdata = MOT_PARTS;
                    // The parts number always goes first in the post data.
                    m_strPostdata += parts.ToString();

                    //全身動作の場合
                    if(parts == 0)
                    {
                        //立ち上がり実行
                        m_strPostdata += "&";
                        m_strPostdata += MOT_EXEC_STANDUP;
                        // The standup field is added only when parts is 0: parts 0 with standup
                        // true gives the standup field "1", while parts 1 sends no standup field.
                        m_strPostdata += standup ? 1.ToString() : 0.ToString();
                    }

                    //パレット調整中
                    m_strPostdata += "&";
                    m_strPostdata += MOT_EXEC_ALIGNMENT_TYPE;
                    // The alignment type is always sent; parts 0, standup true, alignment 2 gives
                    // parts "0", standup "1", alignment "2".
                    m_strPostdata += alignment_type.ToString();

                    if (m_bConnect)
                    {
                        //モーション実行中のプレビュー
                        m_bPreviewFlg = true;

                        //通信開始
                        StartCommunicat();

                        //予備動作開始までウェイト
                        RecordMotionSync();

                        // タイマーモード
                        if (m_frmCreateMotion != null)
                        {
                            // この位置で開始(タイマー)
                            m_frmCreateMotion.StartTimer();
                        }

                        //動作終了までウェイト
                        RecordMotionFinSync();

                        //成功するまで待つ
                        while (WaitHttpResponseThread() == true)
                        {
                            //実行結果を画面に表示する
                            Application.DoEvents();
                        }
                        //ヘルスチェック停止
                        m_clsHttpClient.SetStopHealthCheck(true);

                    }

                    // The result mapping is the same as in RecordMotion: "200" is OK, "415" is NG,
                    // and anything else is EXCEPTION.
                    if ("200" == m_strHttpRescodeError)
                    {
                        ret = RET_REC_MOT.RET_REC_MOT_OK;
                    }
                    else if ("415" == m_strHttpRescodeError)
                    {
                        ret = RET_REC_MOT.RET_REC_MOT_NG;
                    }
                    else
                    {
                        ret = RET_REC_MOT.RET_REC_MOT_EXCEPTION;
                    }

                }
                catch (Exception e)
                {
                }
                finally
                {
                    //カーソル通常
                    this.Cursor = Cursors.Default;
                    //モーション実行中のプレビュー
                    m_bPreviewFlg = false;
                }
            }
            catch (Exception e)
            {

            }
            return ret;
        }

        /// <summary>
        /// RunTime用 動作モーション記憶要求
        /// </summary>
        /// <param name="id">モーションＩＤ</param>
        /// <param name="title">title</param>
        /// <param name="standup">立ち上がり動作しない場合はfalse</param>
        /// <param name="alignment_type">パレット調整行う場合は、調整位置を指定</param>
        /// <param name="save_id">モーションＩＤ</param>
        /// <returns></returns>
        public RET_REC_MOT RecordMotionSave(int id, string title, bool standup, int alignment_type, ref int save_id)
        {
            // bFind marks a title used by a different ID, bIdFind marks the title already held by
            // this same ID, and nFindId is the ID sent; it stays 0 when the title is new.
            bool bSave = false;
            bool bFind = false;
            bool bIdFind = false;
            int nFindId = 0;
            string strMessage = string.Empty;
            RET_REC_MOT ret = RET_REC_MOT.RET_REC_MOT_NONE;

            try
            {
                //----------------------------------
                // マルチスレッド対応
                // http://www.atmarkit.co.jp/fdotnet/dotnettips/118delegate/delegate.html

                if (this.InvokeRequired == true)
                {
                    // save_id is boxed by value for Invoke; the new ID is read back from the
                    // argument array for the worker-thread caller.
                    object[] args = new object[] { id, title, standup, alignment_type, save_id };
                    // The UI-thread run writes the new ID into args[4], which is copied back into
                    // save_id for the worker-thread caller.
                    ret = (RET_REC_MOT)this.Invoke(new RecordMotionSaveCallback(RecordMotionSave), args);
                    save_id = (int)args[4];
                    return ret;
                }

                //プログラム実行中の場合は、実行しない
                if (bIsCmdExec == true)
                {
                    // While a program is executing, nothing is saved and NONE is returned.
                    return ret;
                }

                //最大保存数を超えているかどうか
                if (FILE_UPDATE_MAX_NUM <= m_nCountUserMotion)
                {
                    // This count check comes before the title check, so when m_nCountUserMotion
                    // has reached FILE_UPDATE_MAX_NUM, even an overwrite of an existing motion is
                    // refused.
                    strMessage = string.Format("ふやせる件数を超えています。削除してから、使用するモーションを登録してください。");
                    MessageBox.Show(strMessage, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return ret;
                }

                bFind = false;
                bIdFind = false;
                //モーションタイトルが同じかどうか
                foreach (KeyValuePair<int, stDataInfo> item in m_motion_info_list)
                {
                    //モーション名が見つかったかの判定
                    if (title == item.Value.strTitle)
                    {
                        // A title held by a different ID is a conflict that blocks the save, with
                        // no option to overwrite.
                        if (id != item.Key)
                        {
                            bFind = true;
                            nFindId = item.Key;
                            stDataInfo FindInfo = new stDataInfo();
                            FindInfo = item.Value;
                            break;
                        }
                        else if (id == item.Key)
                        {
                            // The title held by this same ID is a re-save; nFindId becomes that ID
                            // and the user is asked to confirm.
                            bIdFind = true;
                            nFindId = item.Key;
                            stDataInfo FindInfo = new stDataInfo();
                            FindInfo = item.Value;
                            break;
                        }
                    }
                }

                //上書きしますか？
                if (bFind == true)
                {
                    //メッセージ内容は、新規登録時のメッセージに変更
                    strMessage = string.Format("「{0}」は既に存在します。\r\n他の名前を入力してください。", title);
                    // With a conflicting title the user must pick another name, and bSave stays
                    // false.
                    MessageBox.Show(strMessage, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // 他の名前を入力してください。
                    bSave = false;

                }
                else
                {
                    //存在していた場合としていない場合
                    //上書きする場合は、idを受け取ったポップアップ側の数値を利用する
                    if (bIdFind == true) {
                        // Only an explicit Yes allows the overwrite; No returns NONE below.
                        strMessage = "上書きしますか？";
                        if (DialogResult.Yes == MessageBox.Show(strMessage, strAplname, MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                        {
                            bSave = true;
                        }
                        else
                        {
                            bSave = false;
                        }
                    } else {
                        // A title found nowhere in the list is saved as new, with ID 0 in the post
                        // data.
                        bSave = true;
                    }
                }

                if (bSave == false)
                {
                    return ret;
                }

                //PALROに接続されているかどうか
                if (m_bConnect == false)
                {
                    // The connection is checked only after the title decisions, so the user may
                    // confirm an overwrite and then see the no-connection message.
                    using (dlgMsgBox3 dlgMsgBox = new dlgMsgBox3(strAplname, "PALRO と接続していません。"))
                    {
                        //入力フォーカスを反らす
                        SetDummyFocus();
                        //親指定
                        dlgMsgBox.Owner = this;
                        //位置を調整する
                        dlgMsgBox.StartPosition = FormStartPosition.CenterScreen;
                        //表示する
                        dlgMsgBox.ShowDialog();
                    }
                    return ret;
                }

                try
                {
                    //カーソル砂時計
                    this.Cursor = Cursors.WaitCursor;
                    //実行Ｃｍｄ
                    m_exec_cmd = REQ_MODE_RECORD_MOTION_SAVE;

                    //レスポンスコードクリア
                    ClearHttpRescode();

                    //モーション記録用
                    m_strPostdata = string.Empty;

                    //結果要求
                    m_clsActiveManager.SetQuery(true, "ReqMode_" + m_exec_cmd, "");

                    //パレット保存
                    m_strPostdata = SCE_SAVE_PARAM_ID;
                    // The ID field carries nFindId: 0 for a new motion, or the existing ID when
                    // overwriting.
                    m_strPostdata += nFindId.ToString();

                    //title情報
                    m_strPostdata += "&";
                    m_strPostdata += SCE_SAVE_PARAM_TITLE;
                    // The title is escaped into the form data.
                    m_strPostdata += Uri.EscapeDataString(title);

                    //立ち上がり実行
                    m_strPostdata += "&";
                    m_strPostdata += MOT_EXEC_STANDUP;
                    // Unlike RecordMotionPlay, the standup field is always sent here, "1" for true
                    // and "0" for false.
                    m_strPostdata += standup ? 1.ToString() : 0.ToString();

                    //パレット調整中
                    m_strPostdata += "&";
                    m_strPostdata += MOT_EXEC_ALIGNMENT_TYPE;
                    m_strPostdata += alignment_type.ToString();

                    if (m_bConnect)
                    {
                        //通信開始
                        StartCommunicat();

                        //成功するまで待つ
                        while (WaitHttpResponseThread() == true)
                        {
                            //実行結果を画面に表示する
                            Application.DoEvents();
                        }
                        //ヘルスチェック停止
                        m_clsHttpClient.SetStopHealthCheck(true);
                    }

                    if ("200" == m_strHttpRescodeError)
                    {
                        ret = RET_REC_MOT.RET_REC_MOT_OK;

                        // On success the motion list is reloaded with the first row selected, so
                        // the new entry is in m_motion_info_list before save_id is read.
                        ReloadMotionList(true);
                        if (0 < m_motion_info_list.Count)
                        {
                            KeyValuePair<int, stDataInfo> item = m_motion_info_list.First();
                            // save_id takes the key of the first entry the reloaded list yields;
                            // with an empty list it keeps its incoming value.
                            save_id = item.Key;
                        }

                        //「～を覚えました。」
                        strMessage = string.Format("「{0}」を覚えました。", title);
                        MessageBox.Show(strMessage, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if ("415" == m_strHttpRescodeError)
                    {
                        ret = RET_REC_MOT.RET_REC_MOT_NG;

                        //「～を覚えられませんでした。」
                        strMessage = string.Format("「{0}」を覚えられませんでした。", title);
                        MessageBox.Show(strMessage, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // A code other than "200" or "415" returns EXCEPTION without a message to
                        // the user.
                        ret = RET_REC_MOT.RET_REC_MOT_EXCEPTION;
                    }

                }
                catch (Exception e)
                {
                }
                finally
                {
                    //カーソル通常
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception e)
            {
            }
            return ret;
        }

        #endregion
    }
}
