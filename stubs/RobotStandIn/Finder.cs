// Stand-in for the finder side of the robot (what PalroSelector talks to), on 127.0.0.1 only:
// UDP 50070 (REQ HOSTNAME, CHECKAUTH, REQUESTAUTH, CANCELAUTH, LAUNCH), TCP 50090 (purpose of use),
// and the wake-up REQ READY CTRP / ACK READY CTRP through UDP 50072.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RobotStandIn
{
    public sealed class Finder
    {
        private const int PALRO_PORT = 50070;       // the robot's finder port
        private const int SELECTOR_PORT = 50071;    // the client's receive port
        private const int APP_PORT = 50072;         // the robot app's port (ACK READY CTRP arrives here)
        private const int PURPOSE_PORT = 50090;     // purpose-of-use check (TCP)

        private readonly string m_strHost;
        private readonly string m_strName;
        private readonly string m_strSerial;
        private readonly string m_strVersion;
        private readonly string m_strPurpose;
        private UdpClient m_udpFinder;
        private UdpClient m_udpApp;
        private TcpListener m_tcpPurpose;

        public Finder(string host, string name, string serial, string version, string purpose)
        {
            m_strHost = host;
            m_strName = name;
            m_strSerial = serial;
            m_strVersion = version;
            m_strPurpose = purpose;
        }

        public void Start()
        {
            m_udpFinder = new UdpClient(new IPEndPoint(IPAddress.Loopback, PALRO_PORT));
            m_udpApp = new UdpClient(new IPEndPoint(IPAddress.Loopback, APP_PORT));
            m_tcpPurpose = new TcpListener(IPAddress.Loopback, PURPOSE_PORT);
            m_tcpPurpose.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            m_tcpPurpose.Start();
            StartThread(FinderLoop);
            StartThread(PurposeLoop);
        }

        public void Stop()
        {
            m_udpFinder.Close();
            m_udpApp.Close();
            m_tcpPurpose.Stop();
        }

        private static void StartThread(ThreadStart start)
        {
            Thread th = new Thread(start);
            th.IsBackground = true;
            th.Start();
        }

        private static void Send(UdpClient udp, string msg, IPEndPoint to)
        {
            byte[] buf = Encoding.UTF8.GetBytes(msg);
            udp.Send(buf, buf.Length, to);
            Console.WriteLine("finder: -> " + to + " [" + msg + "]");
        }

        // Answers the client's UDP requests to the sender's address, port 50071.
        private void FinderLoop()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = null;
                    string msg = Encoding.UTF8.GetString(m_udpFinder.Receive(ref from));
                    Console.WriteLine("finder: <- " + from + " [" + msg + "]");
                    IPEndPoint to = new IPEndPoint(from.Address, SELECTOR_PORT);
                    if (msg == "REQ HOSTNAME")
                    {
                        Send(m_udpFinder, "ACK HOSTNAME " + m_strHost + " " + m_strName + " " + m_strSerial, to);
                    }
                    else if (msg == "REQ CHECKAUTH")
                    {
                        Send(m_udpFinder, "ACK CHECKAUTH AUTHED", to);
                    }
                    else if (msg.StartsWith("REQ REQUESTAUTH "))
                    {
                        Send(m_udpFinder, "ACK REQUESTAUTH AUTHOK", to);
                    }
                    else if (msg == "REQ CANCELAUTH")
                    {
                        Send(m_udpFinder, "ACK CANCELAUTH", to);
                    }
                    else if (msg.StartsWith("REQ LAUNCH "))
                    {
                        Send(m_udpFinder, "ACK LAUNCH CTRP " + m_strVersion, to);
                        StartThread(delegate { WakeUp(to); });
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("finder: stopped (" + ex.Message + ")");
            }
        }

        // The launched app says it is ready until the client acknowledges, for 5 s at most.
        private void WakeUp(IPEndPoint client)
        {
            m_udpApp.Client.ReceiveTimeout = 500;
            DateTime end = DateTime.Now.AddSeconds(5);
            try
            {
                while (DateTime.Now < end)
                {
                    Send(m_udpApp, "REQ READY CTRP", client);
                    try
                    {
                        IPEndPoint from = null;
                        string msg = Encoding.UTF8.GetString(m_udpApp.Receive(ref from));
                        Console.WriteLine("finder: <- " + from + " [" + msg + "]");
                        if (msg == "ACK READY CTRP")
                        {
                            return;
                        }
                    }
                    catch (SocketException)
                    {
                        // no answer yet: say it again
                    }
                }
            }
            catch (ObjectDisposedException)
            {
            }
        }

        // Purpose of use: 4 bytes [length+4,0,0,0], then the request; one answer "PURPOSEOFUSE <purpose>".
        private void PurposeLoop()
        {
            try
            {
                while (true)
                {
                    using (TcpClient cli = m_tcpPurpose.AcceptTcpClient())
                    {
                        NetworkStream stream = cli.GetStream();
                        stream.ReadTimeout = 3000;
                        try
                        {
                            byte[] head = ReadFull(stream, 4);
                            string msg = Encoding.UTF8.GetString(ReadFull(stream, head[0] - 4));
                            Console.WriteLine("finder: <- tcp [" + msg + "]");
                            byte[] ans = Encoding.UTF8.GetBytes("PURPOSEOFUSE " + m_strPurpose);
                            stream.Write(ans, 0, ans.Length);
                            Console.WriteLine("finder: -> tcp [PURPOSEOFUSE " + m_strPurpose + "]");
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("finder: tcp " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("finder: tcp stopped (" + ex.Message + ")");
            }
        }

        private static byte[] ReadFull(NetworkStream stream, int count)
        {
            byte[] buf = new byte[count];
            for (int n = 0; n < count; )
            {
                int r = stream.Read(buf, n, count - n);
                if (r == 0)
                {
                    throw new Exception("connection closed");
                }
                n += r;
            }
            return buf;
        }
    }
}
