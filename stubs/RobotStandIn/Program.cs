// Stand-in for the robot (PALRO) on this machine: plays one robot on 127.0.0.1 for the client.
// Its finder side (Finder.cs) answers PalroSelector; its HTTP side (HttpSide.cs) answers CHttpClient.
// Usage: RobotStandIn.exe [host name] [robot name] [serial] [version] [data file] [--purpose=<answer>]
//   the data file defaults to robot-data.txt beside the program.
//   --purpose=<answer> makes the purpose-of-use check answer something other than OK (the robot is then not listed).
using System;
using System.Collections.Generic;
using System.Threading;

namespace RobotStandIn
{
    public sealed class Robot
    {
        private Finder m_finder;
        private HttpSide m_http;

        public static Robot Start(string[] args)
        {
            List<string> pos = new List<string>();
            string purpose = "OK";
            foreach (string arg in args)
            {
                if (arg.StartsWith("--purpose="))
                {
                    purpose = arg.Substring("--purpose=".Length);
                }
                else
                {
                    pos.Add(arg);
                }
            }
            string[] defaults = { "palro-standin", "PALRO", "0000000001", "5.2.0", System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "robot-data.txt") };
            for (int i = pos.Count; i < defaults.Length; i++)
            {
                pos.Add(defaults[i]);
            }

            Robot robot = new Robot();
            robot.m_finder = new Finder(pos[0], pos[1], pos[2], pos[3], purpose);
            robot.m_finder.Start();
            robot.m_http = new HttpSide(pos[3], pos[4]);
            robot.m_http.Start();
            Console.WriteLine("robot stand-in: host " + pos[0] + ", name " + pos[1] + ", serial " + pos[2] + ", version " + pos[3] + " on 127.0.0.1");
            return robot;
        }

        public void Stop()
        {
            m_http.Stop();
            m_finder.Stop();
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            Robot robot = Robot.Start(args);
            ManualResetEvent quit = new ManualResetEvent(false);
            Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e)
            {
                e.Cancel = true;
                quit.Set();
            };
            // Enter ends it; without input (null) it runs until Ctrl+C or kill.
            Thread th = new Thread(delegate()
            {
                if (Console.ReadLine() != null)
                {
                    quit.Set();
                }
            });
            th.IsBackground = true;
            th.Start();
            quit.WaitOne();
            robot.Stop();
        }
    }
}
