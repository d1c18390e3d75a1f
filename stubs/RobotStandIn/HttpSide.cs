// Stand-in for the robot's HTTP side: answers every request of the client's CHttpClient
// (TinyCommandClient/src/TinyCommandClient/CHttpClient.cs, whose header comment is the transport).
// Transport: HttpListener on http://127.0.0.1:50080/ (the client asks /tinycommand?cmd=ReqMode_X&value=Y,
// unescaped); post data "KEY=value&KEY=value" as a UTF-8 body, split on '&' and at the first '=', values
// decoded ('+' stays '+'); the HTTP status is the result code, the header X-Warning the warning code ("1001" too many ToDos);
// text replies are UTF-8 lines of '\t'-separated fields, file replies the file itself.
// It keeps what the client uploads in memory (ToDos, motions, LED patterns, sounds, shared ToDos) and
// answers lists from that plus the built-in system entries (type 0) of its data file (robot-data.txt):
//   MOTION|LED|SOUND|APP|CATALOGUE <tab> title <tab> file [<tab> description]   (CATALOGUE: downloadable motions)
//   USER <tab> name;  YESNO|YESNO_OTHER <tab> ending shown <tab> text sent;  SERVO <tab> id <tab> angle
//   TODO_LIMIT|SOUND_LIMIT|RECORD_TIME <tab> number;  RECORD_NG <tab> 1 (recording answers 415)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace RobotStandIn
{
    public sealed class HttpSide
    {
        private const int HTTP_PORT = 50080;
        private const int STEP_MS = 1000;

        private sealed class Entry
        {
            public int Id;
            public int Type;
            public string Title = "";
            public string File = "";
            public string Update = "";
            public string Description = "";
            public byte[] Data;
            // ToDos: trigger data as the client sent them
            public string PromiseId = "0";
            public string PromiseCond = "";
            public string PromiseParam = "";
            // shared ToDos
            public int SceId;
            public int PublicFlg;
        }

        private sealed class Answer
        {
            public int Code = 200;
            public byte[] Body = new byte[0];
            public Dictionary<string, string> Headers = new Dictionary<string, string>();
        }

        private readonly object m_lock = new object();
        private readonly HttpListener m_listener = new HttpListener();
        private readonly string m_strVersion;
        private readonly Dictionary<string, List<Entry>> m_lists = new Dictionary<string, List<Entry>>();
        private readonly Dictionary<string, List<string[]>> m_rows = new Dictionary<string, List<string[]>>();
        private readonly SortedDictionary<int, string> m_pose = new SortedDictionary<int, string>();
        private readonly List<string> m_keywords = new List<string>();
        private int m_nNextId = 1;
        private int m_nTodoLimit = 5;
        private int m_nSoundLimit = 5;
        private int m_nRecordTime = 5;
        private bool m_bRecordNg;

        // preview
        private readonly ManualResetEvent m_evStop = new ManualResetEvent(false);
        private int m_nLine;
        private byte[] m_photo;
        private int m_nPhotoLine;
        private byte[] m_wav;
        // recording
        private bool m_bActing;
        private DateTime m_dtSync = DateTime.MinValue;
        private DateTime m_dtFin = DateTime.MinValue;
        private byte[] m_recorded;

        public HttpSide(string robotVersion, string dataFile)
        {
            m_strVersion = robotVersion;
            foreach (string kind in new string[] { "SCE", "MOTION", "LED", "SOUND", "USER", "APP", "CATALOGUE", "SHARED" })
            {
                m_lists[kind] = new List<Entry>();
            }
            m_rows["YESNO"] = new List<string[]>();
            m_rows["YESNO_OTHER"] = new List<string[]>();
            if (dataFile == null)
            {
                dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "robot-data.txt");
            }
            if (File.Exists(dataFile))
            {
                foreach (string line in File.ReadAllLines(dataFile, Encoding.UTF8))
                {
                    string[] f = line.Split('\t');
                    if (line.StartsWith("#") || f.Length < 2)
                    {
                        continue;
                    }
                    if (m_rows.ContainsKey(f[0]))
                    {
                        m_rows[f[0]].Add(new string[] { f[1], f[2] });
                    }
                    else if (m_lists.ContainsKey(f[0]))
                    {
                        Entry e = NewEntry(f[0], 0, f[1]);
                        e.File = (2 < f.Length) ? f[2] : "";
                        e.Description = (3 < f.Length) ? f[3] : "";
                    }
                    else if (f[0] == "SERVO")
                    {
                        m_pose[int.Parse(f[1])] = f[2];
                    }
                    else if (f[0] == "TODO_LIMIT")
                    {
                        m_nTodoLimit = int.Parse(f[1]);
                    }
                    else if (f[0] == "SOUND_LIMIT")
                    {
                        m_nSoundLimit = int.Parse(f[1]);
                    }
                    else if (f[0] == "RECORD_TIME")
                    {
                        m_nRecordTime = int.Parse(f[1]);
                    }
                    else if (f[0] == "RECORD_NG")
                    {
                        m_bRecordNg = (f[1] == "1");
                    }
                }
            }
        }

        public void Start()
        {
            m_listener.Prefixes.Add("http://127.0.0.1:" + HTTP_PORT + "/");
            m_listener.Start();
            Thread th = new Thread(delegate()
            {
                while (true)
                {
                    HttpListenerContext ctx;
                    try
                    {
                        ctx = m_listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    // Previews and recordings hold their request until they end: one thread each.
                    Thread t = new Thread(delegate() { Serve(ctx); });
                    t.IsBackground = true;
                    t.Start();
                }
            });
            th.IsBackground = true;
            th.Start();
            Console.WriteLine("http: listening on http://127.0.0.1:" + HTTP_PORT + "/");
        }

        public void Stop()
        {
            m_evStop.Set();
            m_listener.Close();
        }

        private void Serve(HttpListenerContext ctx)
        {
            Answer a = new Answer();
            string cmd = "";
            string value = "";
            try
            {
                // "?cmd=ReqMode_X&value=Y": the value is everything after "&value=".
                string query = ctx.Request.RawUrl.Substring(ctx.Request.RawUrl.IndexOf('?') + 1);
                int nValue = query.IndexOf("&value=");
                cmd = Uri.UnescapeDataString(query.Substring(4, nValue - 4)).Replace("ReqMode_", "");
                value = Uri.UnescapeDataString(query.Substring(nValue + 7));
                Dictionary<string, string> post = new Dictionary<string, string>();
                using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                {
                    foreach (string pair in sr.ReadToEnd().Split('&'))
                    {
                        int eq = pair.IndexOf('=');
                        if (0 < eq)
                        {
                            post[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1));
                        }
                    }
                }
                Handle(cmd, value, post, a);
            }
            catch (Exception ex)
            {
                a = new Answer();
                a.Code = 400;
                Console.WriteLine("http: " + ex.Message);
            }
            Console.WriteLine("http: " + cmd + ((value == "") ? "" : " " + value) + " -> " + a.Code
                + (a.Headers.ContainsKey("X-Warning") ? " warning " + a.Headers["X-Warning"] : ""));
            try
            {
                ctx.Response.StatusCode = a.Code;
                foreach (KeyValuePair<string, string> h in a.Headers)
                {
                    ctx.Response.AddHeader(h.Key, h.Value);
                }
                ctx.Response.ContentLength64 = a.Body.Length;
                ctx.Response.OutputStream.Write(a.Body, 0, a.Body.Length);
                ctx.Response.Close();
            }
            catch (Exception)
            {
                // the client went away
            }
        }

        private void Handle(string cmd, string value, Dictionary<string, string> post, Answer a)
        {
            switch (cmd)
            {
                case "CliStart":
                case "HealthCheck":
                case "Disconn":
                    break;

                // lists
                case "SceList": a.Body = ListBody("SCE"); break;
                case "MotList": a.Body = ListBody("MOTION"); break;
                case "LedList": a.Body = ListBody("LED"); break;
                case "SndList": a.Body = ListBody("SOUND"); break;
                case "UserList": a.Body = ListBody("USER"); break;
                case "ExecAppList": a.Body = ListBody("APP"); break;
                case "DownloadMotList": a.Body = ListBody("CATALOGUE"); break;
                case "YesNoList": a.Body = RowsBody(m_rows["YESNO"]); break;
                case "YesNoOtherList": a.Body = RowsBody(m_rows["YESNO_OTHER"]); break;
                case "GetToeSensor": a.Body = Text("1"); break;
                // days of the week in trigger conditions came with robot software 5
                case "GetSupportDow": a.Body = Text((5 <= int.Parse(m_strVersion.Split('.')[0])) ? "1" : "0"); break;
                case "RecMotTime": a.Body = Text(m_nRecordTime + "\t" + (m_nRecordTime / 60) + "\t" + (m_nRecordTime % 60)); break;

                // ToDos
                case "SceSave":
                    lock (m_lock)
                    {
                        Entry sce = Find("SCE", post["ID"]);
                        if (sce == null && m_nTodoLimit <= m_lists["SCE"].Count)
                        {
                            a.Headers["X-Warning"] = "1001";
                            break;
                        }
                        sce = Save("SCE", post, 2, ".plr");
                        sce.PromiseCond = post["PROMISE_COND"];
                        sce.PromiseParam = post["PROMISE_PARAM"];
                        sce.PromiseId = (sce.PromiseCond == "") ? "0" : (post["PROMISE_ID"] == "0") ? (m_nNextId++).ToString() : post["PROMISE_ID"];
                    }
                    break;
                case "SceData":
                    lock (m_lock)
                    {
                        Entry sce = Find("SCE", post["ID"]);
                        if (sce == null)
                        {
                            a.Code = 404;
                            break;
                        }
                        a.Body = sce.Data;
                        a.Headers["X-Promise-Id"] = sce.PromiseId;
                        a.Headers["X-Promise-Cond"] = sce.PromiseCond;
                        a.Headers["X-Promise-Param"] = sce.PromiseParam;
                    }
                    break;
                case "SceDelete": a.Code = Delete("SCE", post["ID"]); break;

                // preview of a program: answered when it ends
                case "Preview": RunPreview(Encoding.UTF8.GetString(Convert.FromBase64String(post["FILE"])), a); break;
                case "SceLine": a.Body = Text(m_nLine.ToString()); break;
                case "Image":
                    lock (m_lock)
                    {
                        if (m_photo == null)
                        {
                            a.Code = 404;
                            break;
                        }
                        a.Body = m_photo;
                        a.Headers["X-Line"] = m_nPhotoLine.ToString();
                    }
                    break;
                case "Adequate_Stop": m_evStop.Set(); break;
                case "addukb":
                    lock (m_lock)
                    {
                        m_keywords.Add(value);
                    }
                    break;
                case "applyukb": Console.WriteLine("http: listen keywords now: " + string.Join(", ", m_keywords)); break;

                // motions
                case "MotSave":
                    lock (m_lock)
                    {
                        Save("MOTION", post, 2, ".act");
                    }
                    break;
                case "MotDelete": a.Code = Delete("MOTION", post["ID"]); break;
                case "DownloadMotSave":
                    lock (m_lock)
                    {
                        if (FindTitle("CATALOGUE", post["TITLE"]) == null)
                        {
                            a.Code = 404;
                            break;
                        }
                        post["FILE"] = Convert.ToBase64String(Text("// " + post["TITLE"] + " (downloaded)\n"));
                        Save("MOTION", post, 2, ".act");
                    }
                    break;
                case "UpperBodyOn":
                case "UpperBodyOff":
                    Console.WriteLine("http: upper body torque " + ((cmd == "UpperBodyOn") ? "on" : "off"));
                    break;
                case "MotEditLearnPose":
                    lock (m_lock)
                    {
                        a.Body = PoseBody();
                    }
                    break;
                case "MotEditPreview":
                    lock (m_lock)
                    {
                        SetPose(post["SERVO_INFO"]);
                    }
                    break;
                case "MotEditPreviewStop": break;
                case "MotEditSave":
                    lock (m_lock)
                    {
                        SetPose(post["SERVO_INFO"]);
                        post["FILE"] = Convert.ToBase64String(Text(PoseFile(post["TITLE"], post["START"], post["EXEC"], post["INIT"] == "1")));
                        Save("MOTION", post, 3, ".act");
                    }
                    break;
                case "MotEdit":
                    lock (m_lock)
                    {
                        Entry mot = Find("MOTION", post["ID"]);
                        if (mot == null || mot.Data == null)
                        {
                            a.Code = 404;
                            break;
                        }
                        a.Body = mot.Data;
                    }
                    break;

                // recording: sync after 1 s, finished after the recording time
                case "RecMot":
                    Act();
                    lock (m_lock)
                    {
                        a.Code = m_bRecordNg ? 415 : 200;
                        m_recorded = m_bRecordNg ? null : Text(PoseFile("recorded, parts " + post["PARTS"], "0", (m_nRecordTime * 1000).ToString(), false));
                    }
                    break;
                case "RecMotPlay":
                    if (m_recorded == null)
                    {
                        a.Code = 415;
                        break;
                    }
                    Act();
                    break;
                case "RecMotSync":
                case "RecMotFinSync":
                    // They may come a moment before the recording they wait for.
                    DateTime dtLimit = DateTime.Now.AddSeconds(2);
                    while (!m_bActing && DateTime.Now < dtLimit)
                    {
                        Thread.Sleep(50);
                    }
                    WaitUntil((cmd == "RecMotSync") ? m_dtSync : m_dtFin);
                    break;
                case "RecMotSave":
                    lock (m_lock)
                    {
                        if (m_recorded == null)
                        {
                            a.Code = 415;
                            break;
                        }
                        post["FILE"] = Convert.ToBase64String(m_recorded);
                        Save("MOTION", post, 2, ".act");
                    }
                    break;
                case "RecMotClear": m_recorded = null; break;
                case "RecMotExists": a.Code = (m_recorded != null) ? 200 : 404; break;

                // LED patterns
                case "LedSave":
                    lock (m_lock)
                    {
                        Save("LED", post, 2, ".led");
                    }
                    break;
                case "LedDelete": a.Code = Delete("LED", post["ID"]); break;
                case "LedEdit":
                    lock (m_lock)
                    {
                        Entry led = Find("LED", post["ID"]);
                        if (led == null || led.Data == null)
                        {
                            a.Code = 404;
                            break;
                        }
                        a.Body = led.Data;
                    }
                    break;
                case "LedPreview":
                    Console.WriteLine("http: current LEDs: " + post["TITLE"] + Environment.NewLine
                        + Encoding.UTF8.GetString(Convert.FromBase64String(post["FILE"])));
                    break;
                case "LedReset": Console.WriteLine("http: current LEDs: off"); break;

                // sounds
                case "ChkUpload":
                    lock (m_lock)
                    {
                        a.Code = (UserCount("SOUND") < m_nSoundLimit) ? 200 : 507;
                    }
                    break;
                case "SndSave":
                    lock (m_lock)
                    {
                        Save("SOUND", post, 2, ".mp3");
                    }
                    break;
                case "SndDelete": a.Code = Delete("SOUND", post["ID"]); break;

                // shared ToDos
                case "UploadTodoEdit":
                    lock (m_lock)
                    {
                        Entry shared = m_lists["SHARED"].Find(e => e.SceId.ToString() == post["ID"]);
                        a.Body = (shared == null) ? new byte[0] : Text(ReleaseLine(shared));
                    }
                    break;
                case "UploadTodo":
                    lock (m_lock)
                    {
                        Entry sce = Find("SCE", post["ID"]);
                        if (sce == null)
                        {
                            a.Code = 404;
                            break;
                        }
                        Entry shared = m_lists["SHARED"].Find(e => e.SceId == sce.Id) ?? NewEntry("SHARED", 2, "");
                        shared.SceId = sce.Id;
                        shared.Title = post["TITLE"];
                        shared.Description = post["DESCRIPTION"];
                        shared.Data = sce.Data;
                        shared.PromiseCond = sce.PromiseCond;
                        shared.PromiseParam = sce.PromiseParam;
                        a.Body = Text(ReleaseLine(shared));
                    }
                    break;
                case "ReleaseTodo":
                    lock (m_lock)
                    {
                        Entry shared = Find("SHARED", post["RELEASE_ID"]);
                        if (shared == null)
                        {
                            a.Code = 404;
                            break;
                        }
                        shared.PublicFlg = int.Parse(post["PUBLIC_FLG"]);
                        a.Body = Text(ReleaseLine(shared));
                    }
                    break;
                case "DownloadTodoList":
                    lock (m_lock)
                    {
                        StringBuilder sb = new StringBuilder();
                        foreach (Entry shared in m_lists["SHARED"])
                        {
                            if (shared.PublicFlg == 1)
                            {
                                sb.Append(ReleaseLine(shared) + "\t" + Convert.ToBase64String(shared.Data) + "\n");
                            }
                        }
                        a.Body = Text(sb.ToString());
                    }
                    break;
                case "DownloadTodo":
                    lock (m_lock)
                    {
                        Entry shared = Find("SHARED", post["ID"]);
                        if (shared == null)
                        {
                            a.Code = 404;
                            break;
                        }
                        if (m_nTodoLimit <= m_lists["SCE"].Count)
                        {
                            a.Code = 507;
                            a.Headers["X-Warning"] = "1001";
                            break;
                        }
                        Entry sce = NewEntry("SCE", 2, shared.Title);
                        sce.File = shared.Title + ".plr";
                        sce.Data = shared.Data;
                        sce.PromiseCond = shared.PromiseCond;
                        sce.PromiseParam = shared.PromiseParam;
                        sce.PromiseId = (sce.PromiseCond == "") ? "0" : (m_nNextId++).ToString();
                    }
                    break;

                default:
                    a.Code = 404;
                    break;
            }
        }

        private Entry NewEntry(string kind, int type, string title)
        {
            Entry e = new Entry();
            e.Id = m_nNextId++;
            e.Type = type;
            e.Title = title;
            if (type != 0)
            {
                e.Update = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
            }
            m_lists[kind].Add(e);
            return e;
        }

        private Entry Find(string kind, string id)
        {
            return m_lists[kind].Find(e => e.Id.ToString() == id);
        }

        private Entry FindTitle(string kind, string title)
        {
            return m_lists[kind].Find(e => e.Title == title);
        }

        private int UserCount(string kind)
        {
            return m_lists[kind].FindAll(e => e.Type != 0).Count;
        }

        // An upload (ID, TITLE, FILE): ID 0 or unknown makes a new entry, else the user entry is replaced.
        private Entry Save(string kind, Dictionary<string, string> post, int type, string ext)
        {
            Entry e = Find(kind, post["ID"]);
            if (e == null || e.Type == 0)
            {
                e = NewEntry(kind, type, post["TITLE"]);
            }
            e.Type = type;
            e.Title = post["TITLE"];
            e.File = post["TITLE"] + ext;
            e.Update = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
            e.Data = Convert.FromBase64String(post["FILE"]);
            return e;
        }

        private int Delete(string kind, string id)
        {
            lock (m_lock)
            {
                Entry e = Find(kind, id);
                if (e == null || e.Type == 0)
                {
                    return 404;
                }
                m_lists[kind].Remove(e);
                return 200;
            }
        }

        // Newest first (the client takes the first motion after a save as the saved one).
        private byte[] ListBody(string kind)
        {
            lock (m_lock)
            {
                List<Entry> list = new List<Entry>(m_lists[kind]);
                list.Sort((x, y) => y.Id.CompareTo(x.Id));
                StringBuilder sb = new StringBuilder();
                foreach (Entry e in list)
                {
                    sb.Append(e.Id + "\t" + e.Type + "\t" + e.Title + "\t" + e.File + "\t" + e.Update + "\t" + e.Description + "\n");
                }
                return Text(sb.ToString());
            }
        }

        private static byte[] RowsBody(List<string[]> rows)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string[] row in rows)
            {
                sb.Append(string.Join("\t", row) + "\n");
            }
            return Text(sb.ToString());
        }

        private static string ReleaseLine(Entry shared)
        {
            return shared.Id + "\t" + shared.Title + "\t" + shared.Description + "\t" + shared.PublicFlg;
        }

        private static byte[] Text(string text)
        {
            return new UTF8Encoding(false).GetBytes(text);
        }

        // SERVO_INFO "1=a,2=b,..."
        private void SetPose(string servoInfo)
        {
            foreach (string pair in servoInfo.Split(','))
            {
                string[] kv = pair.Split('=');
                if (kv.Length == 2)
                {
                    m_pose[int.Parse(kv[0])] = kv[1];
                }
            }
        }

        private byte[] PoseBody()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<int, string> servo in m_pose)
            {
                sb.Append(servo.Key + "\t" + servo.Value + "\n");
            }
            return Text(sb.ToString());
        }

        // A motion of the current pose: "_DTPOSE:<start>:<exec>" heads each pose, "_DTPOSE_AGL:<servo>:<angle>"
        // follow it; the start pose, the pose itself and, with a motion before it, the pose held at the end.
        private string PoseFile(string title, string start, string exec, bool init)
        {
            StringBuilder sb = new StringBuilder("// " + title + "\n_DTMOT_INF:" + title + "\n");
            string[][] poses = { new string[] { "0", start }, new string[] { start, exec }, new string[] { exec, exec } };
            for (int i = 0; i < (init ? 3 : 2); i++)
            {
                sb.Append("_DTPOSE:" + poses[i][0] + ":" + poses[i][1] + "\n");
                foreach (KeyValuePair<int, string> servo in m_pose)
                {
                    sb.Append("_DTPOSE_AGL:" + servo.Key + ":" + servo.Value + "\n");
                }
            }
            return sb.ToString();
        }

        // Steps through the program's lines, one a second: GOTO jumps to the line of that number, END ends.
        private void RunPreview(string program, Answer a)
        {
            lock (m_lock)
            {
                m_nLine = 0;
                m_photo = null;
                m_wav = null;
                m_evStop.Reset();
            }
            string[] lines = program.Split('\n');
            int i = 0;
            while (i < lines.Length)
            {
                string[] f = lines[i].TrimEnd('\r').Split('\t');
                if (f.Length < 2)
                {
                    i++;
                    continue;
                }
                lock (m_lock)
                {
                    m_nLine = i + 1;
                    if (f[1] == "PHOTO")
                    {
                        m_photo = BlankJpeg();
                        m_nPhotoLine = i + 1;
                    }
                    else if (f[1] == "RECORD")
                    {
                        m_wav = SilentWav();
                    }
                }
                Console.WriteLine("http: preview line " + (i + 1) + ": " + lines[i]);
                if (m_evStop.WaitOne(STEP_MS) || f[1] == "END")
                {
                    break;
                }
                int next = i + 1;
                for (int j = 0; f[1] == "GOTO" && j < lines.Length; j++)
                {
                    if (lines[j].Split('\t')[0] == f[2].Trim())
                    {
                        next = j;
                        break;
                    }
                }
                i = next;
            }
            lock (m_lock)
            {
                m_nLine = 0;
                a.Body = m_wav ?? new byte[0];
            }
        }

        private static byte[] BlankJpeg()
        {
            using (Bitmap bmp = new Bitmap(160, 120))
            using (MemoryStream ms = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.LightSkyBlue);
                }
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        // One second of silence, 8 kHz 8-bit mono PCM.
        private static byte[] SilentWav()
        {
            const int n = 8000;
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(Encoding.ASCII.GetBytes("RIFF"));
            w.Write(36 + n);
            w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            w.Write(16);
            w.Write((short)1);
            w.Write((short)1);
            w.Write(8000);
            w.Write(8000);
            w.Write((short)1);
            w.Write((short)8);
            w.Write(Encoding.ASCII.GetBytes("data"));
            w.Write(n);
            for (int i = 0; i < n; i++)
            {
                w.Write((byte)128);
            }
            return ms.ToArray();
        }

        // A recording or playing of the recorded motion.
        private void Act()
        {
            lock (m_lock)
            {
                m_dtSync = DateTime.Now.AddSeconds(1);
                m_dtFin = m_dtSync.AddSeconds(m_nRecordTime);
                m_bActing = true;
            }
            WaitUntil(m_dtFin);
            m_bActing = false;
        }

        private static void WaitUntil(DateTime dt)
        {
            while (DateTime.Now < dt)
            {
                Thread.Sleep(50);
            }
        }
    }
}
