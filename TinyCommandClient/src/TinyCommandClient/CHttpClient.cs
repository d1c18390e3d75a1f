using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Serialization;

namespace TinyCommandClient
{
    /// <summary>
    /// The HTTP link to the robot.
    ///
    /// Transport (the robot stand-in, stubs/RobotStandIn/HttpSide.cs, serves exactly this):
    /// - One request per query: http://&lt;host&gt;:50080/tinycommand?cmd=ReqMode_X&amp;value=Y, the query as
    ///   CActiveManager.SetQuery builds it (unescaped). Without post data it is a GET; with post data
    ///   (the form's m_strPostdata, "KEY=value&amp;KEY=value", titles and descriptions escaped with
    ///   Uri.EscapeDataString, Base64 kept as it is) a POST whose body is that text in UTF-8: the robot
    ///   splits it on '&amp;' and at the first '=', and decodes the values.
    /// - The HTTP status code is the result code (m_strHttpRescodeError: "200" success, "415" the robot
    ///   could not record; "" when the robot did not answer). The reply header X-Warning is the warning
    ///   code (m_strHttpRescodeWarning: "1001" too many ToDos).
    /// - Replies are read by the request mode (the cmd of the query); text is UTF-8, lines end in '\n',
    ///   fields are separated by '\t':
    ///   SceList, MotList, LedList, SndList, UserList, DownloadMotList, ExecAppList: one entry a line,
    ///     id, type (0 system, 2 user, 3 editable), title, file, update date, description.
    ///   YesNoList, YesNoOtherList: one row a line, the ending shown, the text sent.
    ///   GetSupportDow: "1" or "0". GetToeSensor: "1" or "0" (nothing on the form keeps it).
    ///   RecMotTime: the recording time in seconds, its minutes, its seconds.
    ///   SceData: the body is the program file (%TEMP%\chottoscenario.plr); its trigger data are the
    ///     headers X-Promise-Id, X-Promise-Cond, X-Promise-Param, as the save sent them.
    ///   MotEdit: the body is the motion file (%TEMP%\editmotion.act). LedEdit: the body is the LED
    ///     file (%TEMP%\tmp.led). MotEditLearnPose: one servo a line, servo id, angle.
    ///   Preview: answered when the run ends; the body is the sound a record step took (else empty).
    ///   ReqMode_SceLine: the running line (1-based line of the sent file). ReqMode_Image: the body
    ///     is the last photo (JPEG) and the header X-Line its line; 404 when there is none.
    ///   UploadTodoEdit, UploadTodo, ReleaseTodo: the shared ToDo as one line, release id, title,
    ///     description, public flag (empty when it is not shared).
    ///   DownloadTodoList: one shared ToDo a line, release id, title, description, public flag,
    ///     Base64 of its program; kept under %TEMP%\download_todo\&lt;host&gt;\&lt;release id&gt;\.
    ///   Every other request is answered by the status code alone.
    /// </summary>
    public class CHttpClient
    {
        private const int HTTP_PORT = 50080;
        private const string HTTP_PATH = "/tinycommand";
        private const int CONN_TIMEOUT = 2500;
        private const int CMD_TIMEOUT = 60000;
        private const int HEALTH_CHECK_INTERVAL = 3000;

        // The client of the main form; the static members (called on the class name) use it.
        private static CHttpClient s_clsCurrent;

        private frmTinyCommand m_frmMain;
        private string m_strHost = string.Empty;
        private bool m_bOldVersion;
        private string m_strQuery = string.Empty;
        private string m_strConnQuery = string.Empty;
        private bool m_bExecHealthCheck;
        private bool m_bConnecting;
        private Thread m_thConnect;
        private Thread m_thHttp;
        private Thread m_thFin;

        private class CReply
        {
            public string strCode = string.Empty;
            public string strWarning = string.Empty;
            public byte[] body = new byte[0];
            public WebHeaderCollection headers = new WebHeaderCollection();
        }

        public CHttpClient(frmTinyCommand frmMain)
        {
            m_frmMain = frmMain;
            s_clsCurrent = this;
        }

        public bool OldVersion
        {
            set
            {
                m_bOldVersion = value;
            }
        }

        public void SetHost(string strHost)
        {
            m_strHost = strHost;
        }

        /// <summary>
        /// The query of the command channel, sent with the form's post data by StartHealthCheck.
        /// </summary>
        public void SetQuery(string strQuery)
        {
            m_strQuery = strQuery;
        }

        /// <summary>
        /// The query of the connection channel (CliStart, HealthCheck, Disconn), sent by StartConnectCheck.
        /// </summary>
        public void SetConnQuery(string strQuery)
        {
            m_strConnQuery = strQuery;
        }

        /// <summary>
        /// true: StartConnectCheck repeats its query every 3 s until SetStopHealthCheck.
        /// </summary>
        public void SetExecHealthCheck(bool bExec)
        {
            m_bExecHealthCheck = bExec;
        }

        /// <summary>
        /// Ends the repeated connection check. Callers pass true around command requests and false
        /// before connection requests; both end it (the form's m_tmHealthCheck checks the link every 3 s itself).
        /// </summary>
        public void SetStopHealthCheck(bool bStop)
        {
            m_bExecHealthCheck = false;
        }

        public void StartConnectCheck()
        {
            string strQuery = m_strConnQuery;
            m_thConnect = new Thread(delegate()
            {
                m_bConnecting = ("200" == Send(m_strHost, strQuery, string.Empty, CONN_TIMEOUT).strCode);
                while (m_bExecHealthCheck)
                {
                    Thread.Sleep(HEALTH_CHECK_INTERVAL);
                    m_bConnecting = ("200" == Send(m_strHost, strQuery, string.Empty, CONN_TIMEOUT).strCode);
                }
            });
            m_thConnect.IsBackground = true;
            m_thConnect.Start();
        }

        public bool WaitConnectThread()
        {
            return (m_thConnect != null) && m_thConnect.IsAlive;
        }

        /// <summary>
        /// Sends the command query with the form's post data on a worker thread.
        /// </summary>
        public bool StartHealthCheck()
        {
            string strQuery = m_strQuery;
            string strPostdata = m_frmMain.m_strPostdata;
            m_thHttp = new Thread(delegate()
            {
                ExecQuery(strQuery, strPostdata);
            });
            m_thHttp.IsBackground = true;
            m_thHttp.Start();
            return true;
        }

        public bool WaitHttpResponseThread()
        {
            return (m_thHttp != null) && m_thHttp.IsAlive;
        }

        /// <summary>
        /// Ends the link: waits for the running requests, after which the robot counts as not connected.
        /// </summary>
        public void FinalizeConnect()
        {
            Thread thConnect = m_thConnect;
            Thread thHttp = m_thHttp;
            m_thFin = new Thread(delegate()
            {
                if (thConnect != null)
                {
                    thConnect.Join();
                }
                if (thHttp != null)
                {
                    thHttp.Join();
                }
                m_bConnecting = false;
            });
            m_thFin.IsBackground = true;
            m_thFin.Start();
        }

        public bool WaitFinThread()
        {
            return (m_thFin != null) && m_thFin.IsAlive;
        }

        /// <summary>
        /// Whether the robot answered the last connection request or health check.
        /// </summary>
        public bool IsConnecting()
        {
            return m_bConnecting;
        }

        public bool IsProcRunning()
        {
            return WaitConnectThread() || WaitHttpResponseThread();
        }

        /// <summary>
        /// The health check of the form's m_tmHealthCheck: true when the robot answers.
        /// </summary>
        public static bool ConnectCheckForStatus()
        {
            CHttpClient cls = s_clsCurrent;
            cls.m_bConnecting = ("200" == Send(cls.m_strHost, "?cmd=ReqMode_HealthCheck&value=", string.Empty, CONN_TIMEOUT).strCode);
            return cls.m_bConnecting;
        }

        /// <summary>
        /// During a preview: "ReqMode_SceLine" sets m_nPreviewLine, "ReqMode_Image" writes the last
        /// photo to m_strImgFile and its line to m_imgline.
        /// </summary>
        public static void CheckForPreviewStatus(string strCmd)
        {
            CHttpClient cls = s_clsCurrent;
            frmTinyCommand frm = cls.m_frmMain;
            CReply reply = Send(cls.m_strHost, "?cmd=" + strCmd + "&value=", string.Empty, CONN_TIMEOUT);
            try
            {
                if ("200" != reply.strCode)
                {
                    return;
                }
                if ("ReqMode_SceLine" == strCmd)
                {
                    frm.m_nPreviewLine = int.Parse(Encoding.UTF8.GetString(reply.body).Trim());
                }
                else
                {
                    frm.m_imgline = int.Parse(reply.headers["X-Line"]);
                    WriteFile(frm.m_strImgFile, reply.body);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Waits (at most msTimeout) until the robot reaches the point of a recording the command names.
        /// </summary>
        public static void CheckForRecordMotionSync(string strCmd, int msTimeout)
        {
            Send(s_clsCurrent.m_strHost, "?cmd=" + strCmd + "&value=", string.Empty, msTimeout);
        }

        public static bool StopPreview(string strCmd)
        {
            return ("200" == Send(s_clsCurrent.m_strHost, "?cmd=" + strCmd + "&value=", string.Empty, CMD_TIMEOUT).strCode);
        }

        private static CReply Send(string strHost, string strQuery, string strPostdata, int nTimeout)
        {
            CReply reply = new CReply();
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://" + strHost + ":" + HTTP_PORT + HTTP_PATH + strQuery);
                req.Timeout = nTimeout;
                req.ReadWriteTimeout = nTimeout;
                req.KeepAlive = false;
                if (0 < strPostdata.Length)
                {
                    byte[] data = Encoding.UTF8.GetBytes(strPostdata);
                    req.Method = "POST";
                    req.ContentType = "text/plain; charset=utf-8";
                    req.ServicePoint.Expect100Continue = false;
                    req.ContentLength = data.Length;
                    using (Stream stream = req.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
                HttpWebResponse res;
                try
                {
                    res = (HttpWebResponse)req.GetResponse();
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    res = (HttpWebResponse)ex.Response;
                }
                using (res)
                {
                    MemoryStream ms = new MemoryStream();
                    res.GetResponseStream().CopyTo(ms);
                    reply.body = ms.ToArray();
                    reply.headers = res.Headers;
                    reply.strWarning = res.Headers["X-Warning"] ?? string.Empty;
                    reply.strCode = ((int)res.StatusCode).ToString();
                }
            }
            catch (Exception)
            {
            }
            return reply;
        }

        /// <summary>
        /// Runs one command request: sets the result codes, takes in the reply by its request mode
        /// and calls the form's result method of that mode.
        /// </summary>
        private void ExecQuery(string strQuery, string strPostdata)
        {
            frmTinyCommand frm = m_frmMain;
            try
            {
                // "?cmd=ReqMode_X&value=Y" -> "X"
                string strMode = strQuery.Substring(0, strQuery.IndexOf("&value=")).Replace("?cmd=ReqMode_", string.Empty);
                CReply reply = Send(m_strHost, strQuery, strPostdata, (frmTinyCommand.REQ_MODE_PREVIEW == strMode) ? Timeout.Infinite : CMD_TIMEOUT);
                frm.m_strHttpRescodeError = reply.strCode;
                frm.m_strHttpRescodeWarning = reply.strWarning;
                int nRet = (0 < reply.strCode.Length) ? int.Parse(reply.strCode) : 0;
                if (200 == nRet)
                {
                    ReadReply(strMode, reply);
                }

                switch (strMode)
                {
                    // These report success and failure themselves.
                    case frmTinyCommand.REQ_MODE_UPLOAD_TODO:
                        frm.DrawUploadTodoResult(nRet);
                        break;
                    case frmTinyCommand.REQ_MODE_RELEASE_TODO:
                        frm.DrawReleaseTodoResult(nRet);
                        break;
                    case frmTinyCommand.REQ_MODE_DOWNLOAD_TODO:
                        frm.DrawDownloadTodoResult(nRet);
                        break;
                    case frmTinyCommand.REQ_MODE_DOWNLOAD_MOTION_SAVE:
                        frm.DrawDownloadMotionResult(nRet);
                        break;
                }
                if (200 == nRet)
                {
                    // These take the robot's success as given.
                    switch (strMode)
                    {
                        case frmTinyCommand.REQ_MODE_SCE_SAVE:
                            frm.DrawSceSaveResult(nRet);
                            break;
                        case frmTinyCommand.REQ_MODE_SCE_DELETE:
                            frm.DrawSceDeleteResult(nRet);
                            break;
                        case frmTinyCommand.REQ_MODE_MOTION_DELETE:
                            frm.DrawMotionDeleteResult(nRet);
                            break;
                        case frmTinyCommand.REQ_MODE_LED_DELETE:
                            frm.DrawLedDeleteResult(nRet);
                            break;
                        case frmTinyCommand.REQ_MODE_SOUND_DELETE:
                            frm.DrawSoundDeleteResult(nRet);
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Takes in a "200" reply: the data lists, the files and the values the form reads.
        /// </summary>
        private void ReadReply(string strMode, CReply reply)
        {
            frmTinyCommand frm = m_frmMain;
            string strTemp = Path.GetTempPath();
            switch (strMode)
            {
                case frmTinyCommand.REQ_MODE_SCE_LIST:
                    ReadDataList(frm.m_sce_info_list, reply);
                    break;
                case frmTinyCommand.REQ_MODE_MOTION_LIST:
                    ReadDataList(frm.m_motion_info_list, reply);
                    break;
                case frmTinyCommand.REQ_MODE_LED_LIST:
                    ReadDataList(frm.m_led_info_list, reply);
                    break;
                case frmTinyCommand.REQ_MODE_SOUND_LIST:
                    ReadDataList(frm.m_sound_info_list, reply);
                    break;
                case frmTinyCommand.REQ_MODE_DOWNLOAD_MOTION_LIST:
                    ReadDataList(frm.m_download_motion_list, reply);
                    break;
                case frmTinyCommand.REQ_MODE_EXEC_APP_LIST:
                    ReadDataList(frm.m_exec_app_list, reply);
                    break;
                case frmTinyCommand.REQ_MODE_USER_LIST:
                    Dictionary<int, frmTinyCommand.stDataInfo> users = new Dictionary<int, frmTinyCommand.stDataInfo>();
                    ReadDataList(users, reply);
                    frm.m_user_info_list.Clear();
                    foreach (KeyValuePair<int, frmTinyCommand.stDataInfo> user in users)
                    {
                        frm.m_user_info_list[user.Key] = user.Value.strTitle;
                    }
                    break;
                case frmTinyCommand.REQ_MODE_YESNO_LIST:
                    ReadRows(frm.m_aryRow, reply);
                    break;
                case frmTinyCommand.REQ_MODE_YESNO_OTHER_LIST:
                    ReadRows(frm.m_aryOtherRow, reply);
                    break;
                case frmTinyCommand.REQ_MODE_GET_SUPPORT_DOW:
                    frm.m_bSupportDOW = ("1" == Encoding.UTF8.GetString(reply.body).Trim());
                    break;
                case frmTinyCommand.REQ_MODE_RECORD_MOTION_TIME:
                    string[] times = Encoding.UTF8.GetString(reply.body).Trim().Split('\t');
                    frm.m_record_motion_time = int.Parse(times[0]);
                    frm.m_record_motion_time_min = int.Parse(times[1]);
                    frm.m_record_motion_time_sec = int.Parse(times[2]);
                    break;
                case frmTinyCommand.REQ_MODE_SCE_DATA:
                    WriteFile(strTemp + "\\chottoscenario.plr", reply.body);
                    ReadActionInfo(reply.headers);
                    break;
                case frmTinyCommand.REQ_MODE_MOTION_EDIT:
                    WriteFile(strTemp + "\\editmotion.act", reply.body);
                    break;
                case frmTinyCommand.REQ_MODE_LED_EDIT:
                    WriteFile(strTemp + "\\tmp.led", reply.body);
                    break;
                case frmTinyCommand.REQ_MODE_MOTION_EDIT_LEARN_POSE:
                    frm.m_servo_info_list.Clear();
                    foreach (string[] fields in Rows(reply))
                    {
                        frmTinyCommand.stServoInfo servo = new frmTinyCommand.stServoInfo();
                        servo.nServoId = int.Parse(fields[0]);
                        servo.strAngle = fields[1];
                        frm.m_servo_info_list.Add(servo);
                    }
                    break;
                case frmTinyCommand.REQ_MODE_PREVIEW:
                    // The run has ended: the form shows no more photos, and the last photo and
                    // the recording stay in their files to be saved.
                    frm.m_bPreviewFlg = false;
                    CheckForPreviewStatus("ReqMode_Image");
                    if (0 < reply.body.Length)
                    {
                        WriteFile(frm.m_strSndFile, reply.body);
                        frm.EnableWavPlayBtn();
                    }
                    break;
                case frmTinyCommand.REQ_MODE_DOWNLOAD_TODO_LIST:
                    ReadDownloadTodoList(reply);
                    break;
                case frmTinyCommand.REQ_MODE_UPLOAD_TODO_EDIT:
                case frmTinyCommand.REQ_MODE_UPLOAD_TODO:
                case frmTinyCommand.REQ_MODE_RELEASE_TODO:
                    foreach (string[] fields in Rows(reply))
                    {
                        frmTinyCommand.stTodoReleaseInfo hist = frm.m_todo_update_hist;
                        hist.todoInfo = ReadRelease(fields);
                        frm.m_todo_update_hist = hist;
                    }
                    break;
            }
        }

        private static List<string[]> Rows(CReply reply)
        {
            List<string[]> rows = new List<string[]>();
            foreach (string strLine in Encoding.UTF8.GetString(reply.body).Split('\n'))
            {
                if (0 < strLine.TrimEnd('\r').Length)
                {
                    rows.Add(strLine.TrimEnd('\r').Split('\t'));
                }
            }
            return rows;
        }

        private static void ReadDataList(IDictionary<int, frmTinyCommand.stDataInfo> list, CReply reply)
        {
            list.Clear();
            foreach (string[] fields in Rows(reply))
            {
                frmTinyCommand.stDataInfo info = new frmTinyCommand.stDataInfo();
                info.nDataType = int.Parse(fields[1]);
                info.strTitle = fields[2];
                info.strFile = fields[3];
                info.strUpdate = fields[4];
                info.strDescription = fields[5];
                list[int.Parse(fields[0])] = info;
            }
        }

        // The rows of YesNo01.csv / YesNo02.csv read at start stay; the robot's rows are added to them.
        private static void ReadRows(ArrayList rows, CReply reply)
        {
            foreach (string[] row in Rows(reply))
            {
                bool bFound = false;
                foreach (string[] old in rows)
                {
                    bFound |= (0 < old.Length) && (old[0] == row[0]);
                }
                if (!bFound)
                {
                    rows.Add(row);
                }
            }
        }

        // The trigger data as the save sent them: PROMISE_COND "cond[|cond2]", PROMISE_PARAM
        // "param[|param2]" with the values of each condition separated by spaces.
        private void ReadActionInfo(WebHeaderCollection headers)
        {
            frmTinyCommand.stActionInfo info = new frmTinyCommand.stActionInfo();
            string[] conds = (headers["X-Promise-Cond"] ?? string.Empty).Split('|');
            string[] prms = (headers["X-Promise-Param"] ?? string.Empty).Split('|');
            info.nId = int.Parse(headers["X-Promise-Id"] ?? "0");
            info.strCondition = (0 < conds[0].Length) ? conds[0] : "NONE";
            info.strCondition2 = (1 < conds.Length) ? conds[1] : "NONE";
            info.strHour = string.Empty;
            info.strMinute = string.Empty;
            info.strEndHour = string.Empty;
            info.strEndMinute = string.Empty;
            info.strUserName = string.Empty;
            info.nDOW = 127;
            ReadActionParam(ref info, info.strCondition, prms[0], true);
            if (1 < prms.Length)
            {
                ReadActionParam(ref info, info.strCondition2, prms[1], false);
            }
            m_frmMain.m_action_info = info;
        }

        private static void ReadActionParam(ref frmTinyCommand.stActionInfo info, string strCondition, string strParam, bool bFirst)
        {
            string[] values = strParam.Split(' ');
            if ("HUMAN" == strCondition)
            {
                info.nUserId = int.Parse(values[0]);
                info.nToDoInterval = int.Parse(values[1]);
            }
            else if ("TIME" == strCondition)
            {
                info.strHour = values[0];
                info.strMinute = values[1];
                info.strEndHour = values[2];
                info.strEndMinute = values[3];
                // The first condition sends the repeat interval here, the second the ToDo interval.
                if (bFirst)
                {
                    info.nRepeatInterval = int.Parse(values[4]);
                }
                else
                {
                    info.nToDoInterval = int.Parse(values[4]);
                }
                if (5 < values.Length)
                {
                    info.nDOW = int.Parse(values[5]);
                }
            }
            else if (("STANDUP" == strCondition) || ("FALLDOWN" == strCondition) || ("PUSH_TOE" == strCondition))
            {
                info.nToDoInterval = int.Parse(values[0]);
            }
        }

        private static CTodoRelaseInfo ReadRelease(string[] fields)
        {
            CTodoRelaseInfo info = new CTodoRelaseInfo();
            info.ReleaseId = fields[0];
            info.Title = fields[1];
            info.Description = fields[2];
            info.PublicFlg = int.Parse(fields[3]);
            return info;
        }

        // Each shared ToDo becomes a folder of its .xml record and its .plr, read by SetDownloadTodoList.
        private void ReadDownloadTodoList(CReply reply)
        {
            string strDir = Path.Combine(Path.GetTempPath(), "download_todo");
            if (Directory.Exists(strDir))
            {
                Directory.Delete(strDir, true);
            }
            foreach (string[] fields in Rows(reply))
            {
                string strTodoDir = Path.Combine(strDir, m_strHost, fields[0]);
                Directory.CreateDirectory(strTodoDir);
                using (FileStream fs = new FileStream(Path.Combine(strTodoDir, fields[0] + ".xml"), FileMode.Create))
                {
                    new XmlSerializer(typeof(CTodoRelaseInfo)).Serialize(fs, ReadRelease(fields));
                }
                File.WriteAllBytes(Path.Combine(strTodoDir, fields[0] + ".plr"), Convert.FromBase64String(fields[4]));
            }
        }

        private static void WriteFile(string strPath, byte[] data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            File.WriteAllBytes(strPath, data);
        }
    }
}
