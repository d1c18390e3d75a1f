/*
 * Checks and rewrites the comma-separated parameters of scenario commands, connects to the device
 * through m_clsHttpClient and m_clsActiveManager, and runs the edited command list by sending it
 * as one request and pumping UI events until the reply arrives. The checkParam methods return true
 * or false by looking up the form's tables (m_line_info_list, m_led_info_list, m_exec_app_list).
 * The convertParam methods clamp numbers into fixed ranges and return the wire string, or an empty
 * string when the field count is wrong. ExecNextLine writes the grid to a temp file through
 * UpdateFile, base64-encodes it into m_strPostdata in a layout chosen by m_exec_cmd, and starts
 * communication. While ExecNextLine runs, bIsCmdExec is set, and the sound and menu handlers
 * return early.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Globalization;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using System.Threading;
using Ionic.Zip;
using TinyCommandClient.Properties;
using TinyCommandClient;

namespace TinyCommandClient
{
    public partial class frmTinyCommand : Form
    {
        /************************************************
         *
         *      ここから、ローカル関数
         *      
         ***********************************************/

        /// <summary>
        /// シナリオコマンドパラメーターチェック
        /// </summary>
        /// <param name="strPrms"></param>
        /// <returns></returns>
        private bool checkParamQuestion(String strPrms)
        {
            // Starts as valid, and any failed rule clears it. Every rule still runs, so the result
            // is the AND of all of them, not a stop at the first failure.
            bool bRet = true;
            int iValue = 0;

            // Split keeps empty fields, so "text,,1" gives three fields with an empty middle one,
            // which then fails the choice check.
            string[] arrayOfStrings = strPrms.Split(',');

            // Three fields is a plain question (text, choices, next line number). Five fields add
            // the line numbers to run on YES and on NO. Any other count fails at once, for example
            // a question text that itself contains a comma.
            if ((3 == arrayOfStrings.Length) // 質問
             || (5 == arrayOfStrings.Length)) // YESNO
            {
                // 質問文
                if (arrayOfStrings[0].Equals("") || (200 < arrayOfStrings[0].Length))
                {
                    // The text must be 1 to 200 characters long. 200 passes and 201 fails.
                    bRet = false;
                }

                // 質問選択肢
                if (arrayOfStrings[1].Equals(""))
                {
                    bRet = false;
                }

                //  次行実行No
                if (arrayOfStrings[2].Equals(""))
                {
                    // The next-line number is only tested for being non-empty here. Unlike the YES
                    // and NO targets, it is not parsed or looked up.
                    bRet = false;
                }

                // Only the five-field form carries YES and NO targets, so indexes 3 and 4 are read
                // only after the count check above.
                if (5 == arrayOfStrings.Length)
                {
                    //  YES時実行No
                    if (arrayOfStrings[3].Equals(""))
                    {
                        bRet = false;
                    }
                    else if (int.TryParse(arrayOfStrings[3], NumberStyles.AllowLeadingSign, null, out iValue))
                    {
                        // The YES target must parse as an int (a leading sign is allowed; spaces
                        // and separators are not) and must equal the nExecNo of some line whose
                        // strCmd is not empty. A number that points at a blank line fails, as does
                        // one that matches no line.
                        bool bFind = false;
                        foreach (KeyValuePair<int, stLineInfo> kvp in m_line_info_list)
                        {
                            if (iValue == kvp.Value.nExecNo)
                            {
                                if (String.Empty != kvp.Value.strCmd)
                                {
                                    // 見付かった場合は、break
                                    bFind = true;
                                    break;
                                }
                            }
                        }
                        // Not　見付からなかった場合はNG
                        if (!bFind)
                        {
                            bRet = false;
                        }
                    }
                    else
                    {
                        bRet = false;
                    }

                    // NO時
                    if (arrayOfStrings[4].Equals(""))
                    {
                        bRet = false;
                    }
                    else if (int.TryParse(arrayOfStrings[4], NumberStyles.AllowLeadingSign, null, out iValue))
                    {
                        // Same lookup as the YES target, applied to the NO target in field 4.
                        bool bFind = false;
                        foreach (KeyValuePair<int, stLineInfo> kvp in m_line_info_list)
                        {
                            if (iValue == kvp.Value.nExecNo)
                            {
                                if (String.Empty != kvp.Value.strCmd)
                                {
                                    // 見付かった場合は、break
                                    bFind = true;
                                    break;
                                }
                            }
                        }
                        // Not　見付からなかった場合はNG
                        if (!bFind)
                        {
                            bRet = false;
                        }
                    }
                    else
                    {
                        bRet = false;
                    }
                }
               
            }
            else
            {
                // Wrong field count: two or four fields, or an empty string (one empty field), all
                // end here.
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// ひかりを光らせるパラメーターチェック
        /// </summary>
        /// <param name="strPrms"></param>
        /// <returns></returns>
        private bool checkParamStartLed(String strPrms)
        {
            // Passes only when the parameter exactly equals the strFile of some entry in
            // m_led_info_list. The comparison is ordinal and case-sensitive, and an empty list
            // makes every parameter fail.
            bool bRet = false;

            foreach (KeyValuePair<int, stDataInfo> kvp in m_led_info_list)
            {
                if (strPrms == kvp.Value.strFile)
                {
                    bRet = true;
                    break;
                }
            }

            return bRet;
        }

        /// <summary>
        /// ひかりを光らせないパラメーターチェック
        /// </summary>
        /// <param name="strPrms"></param>
        /// <returns></returns>
        private bool checkParamStopLed(String strPrms)
        {
            // Stop-LED takes no parameter, so only the empty string passes. A null argument would
            // throw, because Equals is called on it.
            return strPrms.Equals("");
        }

        /// <summary>
        /// 再生ボタンパラメーターチェック
        /// </summary>
        /// <param name="strPrms"></param>
        /// <returns></returns>
        private bool checkParamPlayBack(String strPrms)
        {
            // Same empty-only rule as stop-LED: any text, even a space, fails.
            return strPrms.Equals("");
        }

        /// <summary>
        /// 移動するパラメーターチェック
        /// </summary>
        /// <param name="strPrms"></param>
        /// <returns></returns>
        private bool checkParamGoto(String strPrms)
        {
            bool bRet = true;
            int iValue = 0;
            
            string[] arrayOfStrings = strPrms.Split(',');

            if (1 == arrayOfStrings.Length)
            {
                if (int.TryParse(arrayOfStrings[0], NumberStyles.AllowLeadingSign, null, out iValue))
                {
                    bool bFind = false;
                    foreach (KeyValuePair<int, stLineInfo> kvp in m_line_info_list)
                    {
                        if (iValue == kvp.Value.nExecNo)
                        {
                            if (String.Empty != kvp.Value.strCmd)
                            {
                                // 見付かった場合は、break
                                bFind = true;
                                break;
                            }
                        }
                    }
                    // Not　見付からなかった場合はNG    
                    if (!bFind)
                    {
                        bRet = false;
                    }
                }
                else
                {
                    bRet = false;
                }
            }
            else
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// 終了パラメーターチェック
        /// </summary>
        /// <param name="strPrms"></param>
        /// <returns></returns>
        private bool checkParamEnd(String strPrms)
        {
            // End takes no parameter, so only the empty string passes.
            return strPrms.Equals("");
        }

        /// <summary>
        /// アプリを実行パラメーターチェック
        /// </summary>
        /// <param name="strPrms"></param>
        /// <returns></returns>
        private bool checkParamExecApp(String strPrms)
        {
            // Needs exactly two fields. Only the first is checked, against each key of
            // m_exec_app_list formatted with ToString. So "2,anything" passes when key 2 exists,
            // and the second field may even be empty.
            bool bRet = false;
            string[] arrayOfStrings = strPrms.Split(',');

            if (2 == arrayOfStrings.Length)
            {
                foreach (KeyValuePair<int, stDataInfo> kvp in m_exec_app_list)
                {
                    if (arrayOfStrings[0] == kvp.Key.ToString())
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// 数値のパラメーターチェック
        /// </summary>
        /// <param name="strPrms"></param>
        /// <param name="iPrmNum"></param>
        /// <returns></returns>
        private bool checkParamOnlyInt(String strPrms, int iPrmNum)
        {
            // Passes when the string has exactly iPrmNum comma fields and each one parses as an
            // int. ("5,-3", 2) passes, ("5", 2) fails on count and ("5,x", 2) fails on parsing.
            // The loop does not stop early, but the result is the same.
            bool bRet = true;
            int iValue = 0;

            string[] arrayOfStrings = strPrms.Split(',');

            if (arrayOfStrings.Length == iPrmNum)
            {
                foreach (string s in arrayOfStrings)
                {
                    if (!int.TryParse(s, NumberStyles.AllowLeadingSign, null, out iValue))
                    {
                        bRet = false;
                    }
                }
            }
            else
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// がんばれ体操パラメーター変換通信用
        /// </summary>
        /// <param name="strPrms"></param>
        /// <returns></returns>
        private string convertParamNeckSp(String strPrms)
        {
            // Turns "pitch,roll,speed" into the four-field wire form "pitch,roll,speed,turnDir",
            // with turnDir fixed at 0. Each value is clamped: pitch to -45..15, roll to -60..60,
            // speed to 1..10. For example, "-50,70,3" becomes "-45,60,3,0". A field count other
            // than three returns the empty string.
            string strRet = string.Empty;
            int iValue = 0;

            string[] arrayOfStrings = strPrms.Split(',');

            if (3 == arrayOfStrings.Length)
            {
                string strPitchAngle = string.Empty;
                string strRollAngle  = string.Empty;
                string strSpeed      = string.Empty;
                string strTurnDir    = string.Empty;

                // turnDir is constant for this command; convertParamNeck sends 1 instead.
                strTurnDir = "0";

                // pitchAngle
                if (int.TryParse(arrayOfStrings[0], NumberStyles.AllowLeadingSign, null, out iValue))
                {
                    // A field that fails to parse leaves its part empty, but the commas are still
                    // written below; "x,0,5" becomes ",0,5,0".
                    if ((iValue < -45) || (15 < iValue))
                    {
                        if (iValue < -45)
                        {
                            strPitchAngle = (-45).ToString();
                        }
                        else
                        {
                            strPitchAngle = (15).ToString();
                        }
                    }
                    else
                    {
                        // In-range values pass through as the original text, not as the parsed
                        // number, so "+5" is sent as "+5".
                        strPitchAngle = arrayOfStrings[0];
                    }
                }

                // rollAngle
                if (int.TryParse(arrayOfStrings[1], NumberStyles.AllowLeadingSign, null, out iValue))
                {
                    if ((iValue < -60) || (60 < iValue))
                    {
                        if (iValue < -60)
                        {
                            strRollAngle = (-60).ToString();
                        }
                        else
                        {
                            strRollAngle = (60).ToString();
                        }
                    }
                    else
                    {
                        strRollAngle = arrayOfStrings[1];
                    }
                }

                // speed
                if (int.TryParse(arrayOfStrings[2], NumberStyles.AllowLeadingSign, null, out iValue))
                {
                    if ((iValue < 1) || (10 < iValue))
                    {
                        if (iValue < 1)
                        {
                            strSpeed = (1).ToString();
                        }
                        else
                        {
                            strSpeed = (10).ToString();
                        }
                    }
                    else
                    {
                        strSpeed = arrayOfStrings[2];
                    }
                }

                strRet += strPitchAngle;
                strRet += ",";
                strRet += strRollAngle;
                strRet += ",";
                strRet += strSpeed;
                strRet += ",";
                strRet += strTurnDir;
            }
            return strRet;
        }

        /// <summary>
        /// 首動かすパラメーター変換通信用
        /// </summary>
        /// <param name="strPrms"></param>
        /// <returns></returns>
        private string convertParamNeck(String strPrms)
        {
            // Maps a direction letter and an angle, "u|d|r|l,angle", onto pitch or roll. The other
            // axis is 0, speed is -1 and turnDir is 1. Up and right negate the angle; down and
            // left keep it. "u,30" gives "-30,0,-1,1" and "l,45" gives "0,45,-1,1". Anything else
            // returns the empty string.
            string strRet = string.Empty;

            string[] arrayOfStrings = strPrms.Split(',');

            if (2 == arrayOfStrings.Length)
            {
                if ((arrayOfStrings[0].Equals("u"))
                 || (arrayOfStrings[0].Equals("d"))
                 || (arrayOfStrings[0].Equals("r"))
                 || (arrayOfStrings[0].Equals("l")))
                {
                    // Letters are case-sensitive: "U" is rejected. The angle must be a single int.
                    if (checkParamOnlyInt(arrayOfStrings[1],1))
                    {
                        // int.Parse does not fail here, because checkParamOnlyInt has just parsed
                        // the same text with stricter rules.
                        int iAngle = int.Parse(arrayOfStrings[1]);

                        string strPitchAngle    = string.Empty;
                        string strRollAngle     = string.Empty;
                        string strSpeed         = string.Empty;
                        string strTurnDir       = string.Empty;

                        strSpeed = "-1";
                        strTurnDir = "1";

                        if (arrayOfStrings[0].Equals("u"))
                        {
                            // Pitch accepts -60..60. Outside that range, up is pinned to the up
                            // limit -60; "u,90" sends -60.
                            if ((iAngle < -60) || (60 < iAngle))
                            {
                                strPitchAngle = (-60).ToString();
                            }
                            else
                            {
                                strPitchAngle = (-1 * iAngle).ToString();
                            }
                            strRollAngle = "0";

                        }
                        else if (arrayOfStrings[0].Equals("d"))
                        {
                            // For down, an out-of-range angle is pinned to 60; "d,90" sends 60.
                            if ((iAngle < -60) || (60 < iAngle))
                            {
                                strPitchAngle = (60).ToString();
                            }
                            else
                            {
                                strPitchAngle = (1 * iAngle).ToString();
                            }
                            strRollAngle = "0";

                        }
                        else if (arrayOfStrings[0].Equals("r"))
                        {
                            strPitchAngle = "0";

                            // Roll has a wider range, -120..120. Out of range, right is pinned to
                            // -120.
                            if ((iAngle < -120) || (120 < iAngle))
                            {
                                strRollAngle = (-120).ToString();
                            }
                            else
                            {
                                strRollAngle = (-1 * iAngle).ToString();
                            }
                        }
                        else if (arrayOfStrings[0].Equals("l"))
                        {
                            strPitchAngle = "0";
                            if ((iAngle < -120) || (120 < iAngle))
                            {
                                // For left, an out-of-range angle is pinned to 120; "l,200" sends
                                // 120.
                                strRollAngle = (120).ToString();
                            }
                            else
                            {
                                strRollAngle = (1 * iAngle).ToString();
                            }
                        }

                        // Built only when the letter and the angle were both accepted, so the
                        // caller gets either four fields or an empty string.
                        strRet += strPitchAngle;
                        strRet += ",";
                        strRet += strRollAngle;
                        strRet += ",";
                        strRet += strSpeed;
                        strRet += ",";
                        strRet += strTurnDir;
                    }
               }

            }

            return strRet;
        }

        /// <summary>
        /// 音量を調整するパラメーター変換通信用
        /// </summary>
        /// <param name="strPrms"></param>
        /// <returns></returns>
        private string convertParamVolume(String strPrms)
        {
            // Clamps a single volume value to 0..15: "-2" gives "0", "20" gives "15" and "7" stays
            // "7". A wrong field count or a non-integer returns the empty string.
            string strRet = string.Empty;
            int iValue = 0;

            string[] arrayOfStrings = strPrms.Split(',');

            if (1 == arrayOfStrings.Length)
            {
                // Volume
                if (int.TryParse(arrayOfStrings[0], NumberStyles.AllowLeadingSign, null, out iValue))
                {
                    if ((iValue < 0) || (15 < iValue))
                    {
                        if (iValue < 0)
                        {
                            strRet = (0).ToString();
                        }
                        else
                        {
                            strRet = (15).ToString();
                        }
                    }
                    else
                    {
                        strRet = arrayOfStrings[0];
                    }
                }
            }
            return strRet;
        }

        /// <summary>
        /// 聞くパラメーター変換通信用
        /// </summary>
        /// <param name="strPrms"></param>
        /// <returns></returns>
        private string convertParamListen(String strPrms)
        {
            // Passes the first field (sensitivity) through untouched and clamps the second (wait
            // time) to 1..300; "x,500" becomes "x,300".
            string strRet = string.Empty;

            string[] arrayOfStrings = strPrms.Split(',');

            if (2 == arrayOfStrings.Length)
            {
                // 感度
                strRet = arrayOfStrings[0];

                // 待ち時間
                strRet += ",";

                // If the wait does not parse, the result ends with the comma already added, so
                // "x,abc" gives "x,".
                int iValue = 0;
                if (int.TryParse(arrayOfStrings[1], NumberStyles.AllowLeadingSign, null, out iValue))
                {
                    if ((iValue < 1) || (300 < iValue))
                    {
                        if (iValue < 1)
                        {
                            strRet += (1).ToString();
                        }
                        else
                        {
                            strRet += (300).ToString();
                        }
                    }
                    else
                    {
                        strRet += arrayOfStrings[1];
                    }
                }
            }

            return strRet;
        }

        /// <summary>
        /// 待つパラメーター変換通信用
        /// </summary>
        /// <param name="strPrms"></param>
        /// <returns></returns>
        private string convertParamPause(String strPrms)
        {
            // Clamps a single wait value to 1..300: "0" gives "1", "999" gives "300". A wrong
            // count or a non-integer returns the empty string.
            string strRet = string.Empty;
            int iValue = 0;

            string[] arrayOfStrings = strPrms.Split(',');

            if (1 == arrayOfStrings.Length)
            {
                if (int.TryParse(arrayOfStrings[0], NumberStyles.AllowLeadingSign, null, out iValue))
                {
                    if ((iValue < 1) || (300 < iValue))
                    {
                        if (iValue < 1)
                        {
                            strRet = (1).ToString();
                        }
                        else
                        {
                            strRet = (300).ToString();
                        }
                    }
                    else
                    {
                        strRet = arrayOfStrings[0];
                    }
                }
           }

            return strRet;
        }

        /// <summary>
        /// 歩かせるパラメーター変換通信用
        /// </summary>
        /// <param name="strPrms"></param>
        /// <returns></returns>
        private string convertParamWalk(String strPrms)
        {
            // Clamps a step count to min..13, where min comes from m_bOldVersion: 3 when set, 5
            // otherwise. Values below min are written as 5 and values above 13 as 13. With min 5,
            // "2" gives "5", "20" gives "13" and "8" stays "8".
            string strRet = string.Empty;
            int iValue = 0;
            int min;
            //00-2-1 歩行ステップ数調整対象外の場合、最小値を変更しない
            if (m_bOldVersion)
            {
                min = 3;    //全ノードを対象とするため、最小値は3固定
            }
            else
            {
                min = 5;    //ノード14未満を対象とするため、最小値は5固定
            }

            // Only one field is allowed; "5,6" returns the empty string.
            string[] arrayOfStrings = strPrms.Split(',');

            if (1 == arrayOfStrings.Length)
            {
                if (int.TryParse(arrayOfStrings[0], NumberStyles.AllowLeadingSign, null, out iValue))
                {
                    if ((iValue < min) || (13 < iValue))
                    {
                        if (iValue < min)
                        {
                            strRet = (5).ToString();
                        }
                        else
                        {
                            strRet = (13).ToString();
                        }
                    }
                    else
                    {
                        strRet = arrayOfStrings[0];
                    }
                }
            }
            return strRet;
        }

        /// <summary>
        /// 回るパラメーター変換通信用
        /// </summary>
        /// <param name="strPrms"></param>
        /// <returns></returns>
        private string convertParamTurn(String strPrms)
        {
            // Passes the first field through and limits the second to -60..60. Any value outside
            // that range, on either side, is sent as 60, so "a,90" gives "a,60".
            string strRet = string.Empty;

            string[] arrayOfStrings = strPrms.Split(',');

            if (2 == arrayOfStrings.Length)
            {
                strRet = arrayOfStrings[0];
                strRet += ",";

                int iValue = 0;

                // A second field that does not parse leaves the result as the first field plus a
                // trailing comma.
                if (int.TryParse(arrayOfStrings[1], NumberStyles.AllowLeadingSign, null, out iValue))
                {
                    if ((iValue < -60) || (60 < iValue))
                    {
                        strRet += (60).ToString();
                    }
                    else
                    {
                        strRet += arrayOfStrings[1];
                    }
                }
            }
            return strRet;
        }

        /// <summary>
        /// PALROと接続します。
        /// </summary>
        /// <returns></returns>
        private bool ConnectServer()
        {
            // Runs one connect check on the HTTP client. On success, it sets the query to
            // health-check mode and starts the check loop again with health checking on, then
            // returns true. On failure, it shows a help dialog and returns false.
            bool bResult = false;
            DialogResult result = DialogResult.None;

            // 接続中であることを表示する
            m_clsActiveManager.SendConnStatus(true, "PALROに接続しています．．．");

            // ヘルスチェック中断
            m_clsHttpClient.SetStopHealthCheck(false);

            // 接続開始
            m_clsActiveManager.SetQuery(false, "ReqMode_CliStart", "");

            // ヘルスチェック解除
            m_clsHttpClient.SetExecHealthCheck(false);

            // 接続チェック
            m_clsHttpClient.StartConnectCheck();

            // 実行中は待ち
            while (m_clsHttpClient.WaitConnectThread())
            {
                // WaitConnectThread stays true while the check runs. DoEvents keeps the form
                // painting and answering input meanwhile, so other handlers can run inside this
                // loop.
                Application.DoEvents();
            }

            // The outcome is read only after the wait loop ends. IsConnecting decides between OK
            // and Retry.
            if (!m_clsHttpClient.IsConnecting())
            {
                result = DialogResult.Retry;
            }
            else
            {
                result = DialogResult.OK;
            }

            if (DialogResult.OK == result)
            {
                // 接続済を表示する
                m_clsActiveManager.SendConnStatus(true, "PALROと接続しました。");

                // ヘルスチェック中断
                m_clsHttpClient.SetStopHealthCheck(false);

                // ヘルスチェック開始
                m_clsActiveManager.SetQuery(false, "ReqMode_HealthCheck", "");

                // ヘルスチェック実施
                m_clsHttpClient.SetExecHealthCheck(true);

                // ヘルスチェック
                m_clsHttpClient.StartConnectCheck();

                // After this point health checks run continuously. ExecNextLine pauses them with
                // SetStopHealthCheck(true) before it sends.
                bResult = true;
            }
            else
            {
                string strLog1 = "";
                strLog1 = "PALROと接続できません。";
                strLog1 += System.Environment.NewLine;
                strLog1 += System.Environment.NewLine;
                strLog1 += "PALROでちょっとコマンダープレイを起動していることを確認してください。";
                strLog1 += System.Environment.NewLine;
                strLog1 += "起動中はちょっとコマンダープレイ専用のLEDが表示されます。";
                strLog1 += System.Environment.NewLine;
                strLog1 += System.Environment.NewLine;
                strLog1 += "メニューバーの[接続] - [PALROと接続設定]を選択して、接続するPALROのホスト名、またはIPアドレスを正しく入力したかどうかを確認してください。";
                strLog1 += System.Environment.NewLine;
                strLog1 += "PALROと接続するには、メニューバーの[接続] - [PALROと接続する]をクリックしてください。";
                // The dialog offers only OK, so the value stored in result is not used afterwards.
                result = MessageBox.Show(this, strLog1, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);

                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// PALROと一度だけ接続します。
        /// </summary>
        /// <returns></returns>
        private bool ConnectServerOnce(String strCmd, bool bDispDlg)
        {
            // Does the same connect check as ConnectServer. On success, instead of starting health
            // checks, it sends strCmd as a single query with health checking off and waits for
            // that request to finish before returning true.
            bool bResult = false;
            DialogResult result = DialogResult.None;

            // 接続中であることを表示する
            m_clsActiveManager.SendConnStatus(true, "PALROに接続しています．．．");

            // ヘルスチェック中断
            m_clsHttpClient.SetStopHealthCheck(false);

            // 接続開始
            m_clsActiveManager.SetQuery(false, "ReqMode_CliStart", "");

            // ヘルスチェック解除
            m_clsHttpClient.SetExecHealthCheck(false);

            // 接続チェック
            m_clsHttpClient.StartConnectCheck();

            // 実行中は待ち
            while (m_clsHttpClient.WaitConnectThread())
            {
                Application.DoEvents();
            }

            if (!m_clsHttpClient.IsConnecting())
            {
                result = DialogResult.Retry;
            }
            else
            {
                result = DialogResult.OK;
            }

            if (DialogResult.OK == result)
            {
                // 接続済を表示する
                m_clsActiveManager.SendConnStatus(true, "PALROと接続しました。");

                // ヘルスチェック中断
                m_clsHttpClient.SetStopHealthCheck(false);

                // 指定のコマンド開始
                m_clsActiveManager.SetQuery(false, strCmd, "");

                // ヘルスチェック実施
                m_clsHttpClient.SetExecHealthCheck(false);

                // 指定のコマンドを実施
                m_clsHttpClient.StartConnectCheck();

                // 実行中は待ち
                while (m_clsHttpClient.WaitConnectThread())
                {
                    // Second wait: this one covers the strCmd request itself, so the caller gets
                    // control back only after the device has answered or the thread has ended.
                    Application.DoEvents();
                }

                bResult = true;
            }
            else
            {
                string strLog1 = "";
                strLog1 = "PALROと接続できません。";
                strLog1 += System.Environment.NewLine;
                strLog1 += System.Environment.NewLine;
                strLog1 += "PALROでちょっとコマンダープレイを起動していることを確認してください。";
                strLog1 += System.Environment.NewLine;
                strLog1 += "起動中はちょっとコマンダープレイ専用のLEDが表示されます。";
                strLog1 += System.Environment.NewLine;
                strLog1 += System.Environment.NewLine;
                strLog1 += "メニューバーの[接続] - [PALROと接続設定]を選択して、接続するPALROのホスト名、またはIPアドレスを正しく入力したかどうかを確認してください。";
                strLog1 += System.Environment.NewLine;
                strLog1 += "PALROと接続するには、メニューバーの[接続] - [PALROと接続する]をクリックしてください。";
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// 進捗ダイアログ処理
        /// </summary>
        private void ThreadSaveProgress()
        {
            // Animates a waiting message in m_dlgPalroMsgBox: an empty first line, the text
            // growing in two steps, then a second line. The sleeps total five seconds and block
            // whichever thread calls this method; on the UI thread they would freeze the form.
            String strvisual = "";
            m_dlgPalroMsgBox.SetMessage_1(strvisual, dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_AFTER_CHAR);
            System.Threading.Thread.Sleep(1000);
            strvisual = "ToDoを";
            m_dlgPalroMsgBox.SetMessage_1(strvisual, dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_AFTER_CHAR);
            System.Threading.Thread.Sleep(2000);
            strvisual = "ToDoを覚えていますので...";
            m_dlgPalroMsgBox.SetMessage_1(strvisual, dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_NEXT_LINE);
            System.Threading.Thread.Sleep(2000);
            m_dlgPalroMsgBox.SetMessage_2("ちょっとお待ちください。", dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_NEXT_LINE);
        }

        /// <summary>
        /// 進捗ダイアログ処理
        /// </summary>
        private void ThreadSaveEndProgress()
        {
            // Waits three seconds, shows the saved message built from txtSceTitle, then holds it
            // for two seconds, about five seconds in all on the calling thread.
            System.Threading.Thread.Sleep(3000);
            String strvisual = string.Format("「{0}」を覚えました。", txtSceTitle.Text);
            m_dlgPalroMsgBox.SetMessage_3(strvisual, dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_NONE);
            System.Threading.Thread.Sleep(2000);
        }

        /// <summary>
        /// 次行を実行する
        /// </summary>
        /// <returns></returns>
        public bool ExecNextLine()
        {
            // Off the UI thread the whole call runs there, before the guard and its flag are set.
            if (this.InvokeRequired)
            {
                return (bool)this.Invoke(new ExecNextLineCallback(ExecNextLine), new object[] { });
            }

            // 実行済み？
            if (bIsCmdExec)
            {
                // A second call while one is running returns false at once. This flag is the only
                // guard against reentry, and the DoEvents loop below lets UI events reach this
                // method again.
                return false;
            }

            // Stays false unless StartCommunicat runs, so an unconnected run or an exception
            // returns false.
            bool bResult = false;


            // 実行中判定フラグを立てる
            bIsCmdExec = true;

            // In preview mode the grid selection is cleared, so the highlight used during preview
            // starts from nothing.
            if (REQ_MODE_PREVIEW == m_exec_cmd)
            {
                dgvPrgList.ClearSelection();
            }
            // 操作できないようにする
            EnabledControls(false);

            // Any exception ends the try with no message, and bResult keeps its last value. The
            // finally block and the reset code after it still run.
            try
            {
                // Cleared first so that the finally block deletes only a file created during this
                // call.
                strWorkFileName = String.Empty;

                // UIスレッド用のメソッドは、UIスレッド以外のスレッドから呼び出す際、
                // 必ずInvokeメソッドを経由します。
                // InvokeRequiredは、呼び出しもとが別のスレッドであるときにtrueになります。
                if (this.InvokeRequired)
                {
                    // 【注意】Invokeメソッドで【メソッド名（Go）】を呼び出します。
                    this.Invoke(new ExecNextLineCallback(ExecNextLine), new object[] { });
                }
                else
                {
                    // 残存ファイルを削除する
                    if (REQ_MODE_PREVIEW == m_exec_cmd)
                    {
                        // Removes the previous preview image and hides every preview box,
                        // resetting it to Resources.InitialImage, so old pictures do not stay
                        // visible in the new preview.
                        if (File.Exists(m_strImgFile))
                        {
                            File.Delete(m_strImgFile);
                        }

                        // プレビュー用の作業用ファイル
                        foreach (KeyValuePair<int, PictureBox> kvp in m_image_info_list)
                        {
                            PictureBox pbox = kvp.Value;
                            if (pbox != null)
                            {
                                pbox.Visible = false;
                                pbox.Image = Resources.InitialImage;
                            }
                        }
                    }

                    // 作業用ファイル作成
                    strWorkFileName = System.IO.Path.GetTempFileName();

                    // ファイルアップデート
                    object objSender = new object();
                    // The temp file is read back after UpdateFile, so whatever UpdateFile leaves
                    // in strWorkFileName is exactly what gets sent.
                    EventArgs arg = new EventArgs();
                    UpdateFile(objSender, arg);
                    
                    // パラメーターの設定
                    String strExecCmd = m_exec_cmd;
                    // Copied to locals so the rest of the send uses one command and one file name,
                    // whatever changes m_exec_cmd later.
                    String strFileName = strWorkFileName;

                    // HttpResponseの結果をクリアする
                    ClearHttpRescode();

                    // ポストデータクリア
                    m_strPostdata = String.Empty;

                    // クエリを設定する
                    m_clsActiveManager.SetQuery(true, "ReqMode_" + strExecCmd, strFileName);

                    // 作業用ファイル
                    System.IO.FileStream fs = new System.IO.FileStream(strFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    // Reads the whole work file into bs in one call. Its base64 text is the
                    // payload in every branch below.
                    byte[] bs = new byte[fs.Length];
                    fs.Read(bs, 0, (int)fs.Length);
                    fs.Close();

                    // For a save, m_strPostdata becomes a form-style body: id, URL-escaped title,
                    // promise id, condition, params and file, joined by "&". Conditions 1 and 2
                    // are joined by "|", and each condition's params are joined by spaces.
                    if (REQ_MODE_SCE_SAVE == strExecCmd)
                    {
                        // イベント登録時はPOSTで送る
                        // ポストデータ
                        // id
                        m_strPostdata = SCE_SAVE_PARAM_ID;
                        m_strPostdata += m_nSelSceId.ToString();
                        m_strPostdata += "&";

                        // title
                        m_strPostdata += SCE_SAVE_PARAM_TITLE;
                        m_strPostdata += Uri.EscapeDataString(txtSceTitle.Text);
                        m_strPostdata += "&";

                        // 行動promise_id
                        if (-1 == m_action_info.nId)
                        {
                            // -1 is what NewFile leaves in nId. It is sent as 0, and the change is
                            // written back into m_action_info, so it stays 0 after the save.
                            m_action_info.nId = 0;
                        }
                        m_strPostdata += SCE_SAVE_PROMISE_ID;
                        m_strPostdata += m_action_info.nId.ToString();
                        m_strPostdata += "&";

                        // 行動promise_condition
                        m_strPostdata += SCE_SAVE_PROMISE_COND;

                        // condation1
                        if ("NONE" != m_action_info.strCondition)
                        {
                            // Condition 2 is appended only when condition 1 is not NONE and
                            // condition 2 is neither empty nor NONE. TIME plus HUMAN gives
                            // "TIME|HUMAN".
                            m_strPostdata += m_action_info.strCondition;

                            // condation2
                            if ((0 < m_action_info.strCondition2.Length) && (m_action_info.strCondition2 != ("NONE")))
                            {
                                m_strPostdata += "|";
                                m_strPostdata += m_action_info.strCondition2;
                            }
                        }
                        else
                        {
                            // With condition 1 NONE the field stays empty, and the "&" below
                            // follows at once.
                            m_strPostdata += String.Empty;
                        }
                        m_strPostdata += "&";

                        // param
                        // パラメータは[半角スペース]区切り
                        m_strPostdata += SCE_SAVE_PROMISE_PARAM;

                        // 条件１
                        if (("HUMAN" == m_action_info.strCondition)
                         || ("TIME" == m_action_info.strCondition))
                        {
                            // HUMAN sends the user id and interval, for example "3 10". TIME sends
                            // start hour, start minute, end hour, end minute and repeat interval,
                            // plus the day-of-week value when m_bSupportDOW is set.
                            if ("HUMAN" == m_action_info.strCondition)
                            {
                                m_strPostdata += m_action_info.nUserId.ToString();
                                m_strPostdata += " ";
                                m_strPostdata += m_action_info.nToDoInterval.ToString();
                            }
                            else if ("TIME" == m_action_info.strCondition)
                            {
                                m_strPostdata += m_action_info.strHour;
                                m_strPostdata += " ";
                                m_strPostdata += m_action_info.strMinute;
                                m_strPostdata += " ";
                                m_strPostdata += m_action_info.strEndHour;
                                m_strPostdata += " ";
                                m_strPostdata += m_action_info.strEndMinute;
                                m_strPostdata += " ";
                                m_strPostdata += m_action_info.nRepeatInterval.ToString();

                                if (m_bSupportDOW) {
                                    m_strPostdata += " ";
                                    m_strPostdata += m_action_info.nDOW.ToString();
                                }
                            }
                        }
                        else if (("STANDUP" == m_action_info.strCondition)
                              || ("FALLDOWN" == m_action_info.strCondition)
                              || ("PUSH_TOE" == m_action_info.strCondition))
                        {
                            // These conditions send only the interval. Any other condition, NONE
                            // included, adds no params.
                            m_strPostdata += m_action_info.nToDoInterval.ToString();
                        }

                        // 条件２
                        if (("HUMAN" == m_action_info.strCondition2)
                         || ("TIME" == m_action_info.strCondition2))
                        {
                            // Condition-2 params follow a "|" in the same layout, except that TIME
                            // ends with nToDoInterval instead of nRepeatInterval.
                            if ("HUMAN" == m_action_info.strCondition2)
                            {
                                m_strPostdata += "|";
                                m_strPostdata += m_action_info.nUserId.ToString();
                                m_strPostdata += " ";
                                m_strPostdata += m_action_info.nToDoInterval.ToString();
                            }
                            else if ("TIME" == m_action_info.strCondition2)
                            {
                                m_strPostdata += "|";
                                m_strPostdata += m_action_info.strHour;
                                m_strPostdata += " ";
                                m_strPostdata += m_action_info.strMinute;
                                m_strPostdata += " ";
                                m_strPostdata += m_action_info.strEndHour;
                                m_strPostdata += " ";
                                m_strPostdata += m_action_info.strEndMinute;
                                m_strPostdata += " ";
                                m_strPostdata += m_action_info.nToDoInterval.ToString();

                                if (m_bSupportDOW)
                                {
                                    m_strPostdata += " ";
                                    m_strPostdata += m_action_info.nDOW.ToString();
                                }
                            }
                        }
                        else if (("PUSH_TOE" == m_action_info.strCondition2)
                              || ("STANDUP" == m_action_info.strCondition2))
                        {
                            // In this branch only PUSH_TOE and STANDUP get an interval, written as
                            // "|" plus nToDoInterval.
                            m_strPostdata += "|";
                            m_strPostdata += m_action_info.nToDoInterval.ToString();
                        }
                        m_strPostdata += "&";

                        // file
                        m_strPostdata += SCE_SAVE_PARAM_FILE;
                        // The file field comes last, after every promise field.
                        m_strPostdata += System.Convert.ToBase64String(bs);
                    }
                    else if (REQ_MODE_PREVIEW == strExecCmd)
                    {
                        // プレビュー時はGETで送る
                        m_strPostdata = SCE_PREVIEW_TYPE;
                        // Preview type is "1" when Settings.Default.PreviewStatus is true and "2"
                        // otherwise; the file follows as in a save.
                        if (Settings.Default.PreviewStatus == true)
                        {
                            m_strPostdata += "1";
                        }
                        else
                        {
                            m_strPostdata += "2";
                        }
                        m_strPostdata += "&";
                        m_strPostdata += SCE_SAVE_PARAM_FILE;
                        m_strPostdata += System.Convert.ToBase64String(bs);
                    }
                    else
                    {
                        // イベント再生時はPOSTで送る
                        m_strPostdata = System.Convert.ToBase64String(bs);
                    }

                    // When m_bConnect is false nothing is sent and bResult stays false, but the
                    // temp file is still deleted in finally.
                    if (m_bConnect)
                    {
                        // ヘルスチェック中断
                        m_clsHttpClient.SetStopHealthCheck(true);

                        // プレビュー回数
                        m_nPreviewLine = 0;

                        // プレビュー中の切断回数
                        m_nPreviewDisconnectCnt = 0;

                        // 通信開始
                        bResult = this.StartCommunicat();

                        // Preview switches the UI into running mode: lblStop replaces btnPreview,
                        // the grid takes previewCellStyle, m_tmExec starts, and m_tmPhoto starts
                        // only when m_bPhotoFlg is set.
                        if (REQ_MODE_PREVIEW == strExecCmd)
                        {
                            // プレビュー中を表示
                            lblStop.Visible = true;
                            btnPreview.Visible = false;

                            // 背景色を変更
                            dgvPrgList.DefaultCellStyle = this.previewCellStyle;

                            // プレビュー用の実行タイマースタート
                            m_tmExec.Start();

                            // プレビュー時の撮影がONならば撮影するためのタイマースタート
                            if (m_bPhotoFlg)
                            {
                                m_tmPhoto.Start();
                            }

                            m_bPreviewFlg = true;
                            // フォーカスを強制的に　変更する
                            lblStop.Focus();
                        }

                        // 砂時計に変更する
                        this.Cursor = Cursors.WaitCursor;

                        // 実行中か
                        while (this.WaitHttpResponseThread())
                        {
                            // Loops while WaitHttpResponseThread reports the request running. If
                            // the connection drops, the loop ends once m_nPreviewDisconnectCnt
                            // reaches 10 for walk commands (m_bIsWalkFlg) or 3 otherwise. This
                            // loop only reads the counter, which was reset to 0 above. At a count
                            // of 2, a non-walk command keeps looping; at 3 it breaks.
                            Application.DoEvents();
                            if (!m_clsHttpClient.IsConnecting())
                            {
                                // プレビュー中
                                if (m_bIsWalkFlg)
                                {
                                    // 歩行系のコマンドは歩行完了待ちを兼ねて１０秒待つ
                                    if (10 <= m_nPreviewDisconnectCnt)
                                    {
                                        // Walk commands need ten disconnects before leaving, so a
                                        // drop during walking alone does not end the wait.
                                        break;
                                    }
                                    else
                                    {
                                        // 10秒以下なら継続
                                        continue;
                                    }
                                }
                                else
                                {
                                    // 非歩行系のコマンド
                                    // 切断を3回検知したら抜ける
                                    if (3 <= m_nPreviewDisconnectCnt)
                                    {
                                        // Non-walk commands stop waiting after three disconnects.
                                        break;
                                    }
                                }
                            }
                        }

                        // 矢印に戻す
                        this.Cursor = Cursors.Default;

                        // プレビュー判定
                        m_bPreviewFlg = false;

                        // プレビュー時の撮影判定
                        m_bPhotoFlg = false;

                        // Both timers are stopped only for preview, the only mode that starts
                        // them.
                        if (REQ_MODE_PREVIEW == strExecCmd)
                        {
                            // 実行タイマーストップ
                            m_tmExec.Stop();

                            // 撮影タイマーストップ
                            m_tmPhoto.Stop();
                        }

                        // 通常の背景色に変更
                        dgvPrgList.DefaultCellStyle = this.defaultCellStyle;

                        // すべての行の色を戻す
                        for (int iIndex = 0; iIndex < dgvPrgList.RowCount; iIndex++)
                        {
                            // Resets the command column's colours on every row, undoing any
                            // highlight applied during the run.
                            dgvPrgList.Rows[iIndex].Cells[1].Style.ForeColor = Color.Black;
                            dgvPrgList.Rows[iIndex].Cells[1].Style.SelectionForeColor = Color.White;
                        }

                        // 選択行のスタイルを戻す
                        SetDefaultCellStyle();

                        // Warning判定
                        bool bWarning = false;
                        if ("1001" == m_strHttpRescodeWarning)
                        {
                            bWarning = true;
                        }

                        // ヘルスチェック開始
                        m_clsHttpClient.SetStopHealthCheck(true);

                        if (REQ_MODE_SCE_SAVE == strExecCmd)
                        {
                            if (bWarning)
                            {
                                String strvisual = (string.Empty);
                                strvisual = string.Format("登録できるToDoの件数を超えています。\r\nTODOを削除してから、もう一度登録してください。");
                                MessageBox.Show(strvisual, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The empty check skips deletion when the exception came before GetTempFileName
                // returned.
                if (String.Empty != strWorkFileName)
                {
                    System.IO.File.Delete(strWorkFileName);
                }
            }

            // プレビュー中止からの復帰時は復帰通知を出す
            if (bIsCmdExecStop)
            {
                // bIsCmdExecStop set means the preview was cut short. The message includes the
                // title when txtSceTitle has one.
                String strTitle = string.Empty;
                String strMessage = string.Empty;
                strTitle = txtSceTitle.Text;
                if (String.Empty == strTitle)
                {
                    strMessage = string.Format("プレビューを中断しました。");
                }
                else
                {
                    strMessage = string.Format("「{0}」のプレビューを中断しました。", strTitle);
                }
                MessageBox.Show(strMessage, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // 実行中判定フラグを落とす
            bIsCmdExec = false;
            // Both flags are cleared only after the stop message, so the next call starts clean.
            // The controls and preview button are restored in every case, whatever the command or
            // result.
            bIsCmdExecStop = false;

            // 操作できるようにする
            EnabledControls(true);
            btnPreview.Visible = true;
            lblStop.Visible = false;

            return bResult;
        }

        /// <summary>
        /// 音の再生
        /// </summary>
        /// <param name="waveFile"></param>
        private void PlaySound(String waveFile)
        {
            // 停止してから
            StopSound();

            // The player is stopped first, so setting a new URL replaces any sound that is
            // playing.
            this.mediaplayer.URL = waveFile;
            this.mediaplayer.controls.play();
        }

        /// <summary>
        /// 音の停止
        /// </summary>
        private void StopSound()
        {
            this.mediaplayer.controls.stop();
        }

        /// <summary>
        /// 再生ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            // 実行中なら抜ける
            if (bIsCmdExec)
            {
                // Ignored while a command runs, so sound does not start during a send.
                return;
            }

            // 音声ファイル
            if (File.Exists(m_strSndFile))
            {
                // A missing file does nothing and shows no message.
                PlaySound(m_strSndFile);
            }
        }

        /// <summary>
        /// 停止ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // 実行中なら抜ける
            if (bIsCmdExec)
            {
                // Also ignored during a run, so a playing sound keeps playing until the run ends.
                return;
            }

            StopSound();
        }

        /// <summary>
        /// 新規メニュー押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 新規ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 実行中なら抜ける
            if (bIsCmdExec)
            {
                // Blocked during a run, because NewFile clears the grid and the tables the send
                // depends on.
                return;
            }

            NewFile(sender, e);
        }

        /// <summary>
        /// 新規ファイルを作成する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewFile(object sender, EventArgs e)
        {
            // Asks before discarding when the history position differs from the saved one or
            // CheckChangeValue reports a change. Answering No leaves everything untouched.
            if ((iSavePosML != this.iHistPosML) || this.CheckChangeValue())
            {
                // 作成中のToDoを破棄していいか確認する
                if (MessageBox.Show("作成中のToDoは破棄されます。新規作成しますか？", strAplname, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return;
                }
            }

            // Commits any cell still being edited, so clearing the rows does not leave a live
            // editor behind.
            if (dgvPrgList.EditingControl != null)
            {
                dgvPrgList.EndEdit();
            }

            // ここから、以下、新規作成のための、今の表示エリアをクリア

            // すべての行をクリアする
            dgvPrgList.Rows.Clear();
            // The start row is a row of its own, as on Load: Mono shows no value in the new-row placeholder.
            dgvPrgList.Rows.Add();

            // 初期表示する
            strWorkFileName = "";
            // Resets the window caption to the application name before UpdateTitle runs.
            this.Text = this.strAplname;
            this.UpdateTitle();

            // コマンドの選択肢をすべて削除
            clmCmdStr.Items.Clear();

            //
            // ここを変更したときは、NewPlrFileクラスの内容も変更が必要！
            //

            clmCmdStr.Items.AddRange(new String[]{EXEC_CMD_NAME_INIT});
            
            // A new file offers only EXEC_CMD_NAME_INIT in the command column. OpenFile loads the
            // full list with SetExecCmdComboBox.
            dgvPrgList.Focus();
            // 行をクリアする
            dgvPrgList.ClearSelection();

            // 一行目を選択する
            dgvPrgList.CurrentCell = dgvPrgList.Rows[0].Cells[0];
            // Row 0 exists because of the Rows.Add call above, so these indexes do not fail.
            dgvPrgList.Rows[0].Selected = true;

            // 初期状態としてスタートを表示する
            dgvPrgList.Rows[0].Cells[1].Value = EXEC_CMD_NAME_INIT;
            dgvPrgList.Rows[0].Cells[2].Value = String.Empty;

            // シナリオタイトル
            txtSceTitle.Text = string.Empty;

            // 情報クリア
            bool bIsFile = false;
            // Passed by ref with bIsFile false, so the conversation, line and image dictionaries
            // are reset for an unsaved list.
            ClearDictionaryList(bIsFile, ref m_caiwa_info_list, ref m_line_info_list, ref m_image_info_list);

            // Dictionaryリスト：シナリオ選択状況クリア
            m_nSelSceId = 0;
            // Scenario id 0 is what ExecNextLine sends as the id when this list is later saved.
            m_strSelSceTitle = string.Empty;

            // 行動子情報の初期化
            InitActionInfo();
            // -1 in the id and both intervals marks an unset action. ExecNextLine sends an id of
            // -1 as 0.
            this.m_action_info.nId = -1;
            this.m_action_info.nToDoInterval = -1;
            this.m_action_info.nRepeatInterval = -1;
            lblAction.Text = string.Empty;

            // Stored after the -1 resets, so the baseline matches the new empty action.
            this.m_org_action_info = this.m_action_info;

            // ここから　########################################################
            // 履歴情報と履歴位置情報クリア
            this.listHitoryML.Clear();
            // Both positions at -1 make the iSavePosML != iHistPosML test see no unsaved change
            // until history grows.
            this.iHistPosML = -1;
            this.iSavePosML = -1;
            // ここまで　########################################################
        }

        /// <summary>
        /// ファイルオープンメニュー押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 開くOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 実行中なら抜ける
            if (bIsCmdExec)
            {
                return;
            }

            OpenFile(sender, e);
        }

        /// <summary>
        /// 既存のToDoファイルを読み込む
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenFile(object sender, EventArgs e)
        {
            // シナリオ列を削除しておく
            m_sce_info_list.Clear();

            // m_sce_info_list was already cleared above, even if the user answers No here.
            if ((iSavePosML != this.iHistPosML) || this.CheckChangeValue())
            {
                // 作成中のToDoを破棄していいか確認する
                if (MessageBox.Show("作成中のToDoは破棄されます。ToDoを開きますか？", strAplname, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return;
                }
            }

            if (dgvPrgList.EditingControl != null)
            {
                dgvPrgList.EndEdit();
            }

            // Opening needs a live connection. Without one, a modal dlgMsgBox2 shows the
            // not-connected message and the method returns with the current list untouched.
            if (!m_bConnect)
            {
                String strMsg1 = string.Empty;
                strMsg1 = "PALROと接続していません。";
                
                using (var dlg = new dlgMsgBox2(strAplname, strMsg1))
                {
                    // Owned by the form and centred on screen; the using block disposes it after
                    // ShowDialog returns.
                    dlg.Owner = this;
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    dlg.ShowDialog();
                }

                return;
            }

            // The opened steps need the full command list, as the open label loads it.
            SetExecCmdComboBox();

            //ToDoリスト画面を開く
            OpenSceList();
        }

        /// <summary>
        /// 上書き保存メニュー押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 上書き保存SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 実行中なら抜ける
            if (bIsCmdExec)
            {
                // Blocked during a run, because saving also writes through UpdateFile.
                return;
            }

            // An empty strWorkFileName sends the save to SavePlrFile. Otherwise UpdateFile writes
            // the list and the save position catches up with history.
            if (strWorkFileName.Equals(""))
            {
                SavePlrFile(sender, e);
            }
            else
            {
                // After this, NewFile and OpenFile prompt only when CheckChangeValue reports a
                // change or new history is added.
                UpdateFile(sender, e);
                // Saved under its name, as 名前を付けて保存 marks it.
                iSavePosML = iHistPosML;
            }
        }
    }
}
