using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace PalroSelector.Processes
{
	/// <summary>
	/// A process that holds a port.
	/// </summary>
	public class ProcessPort
	{
		public int Id;

		public ProcessPort(int id)
		{
			Id = id;
		}
	}

	public static class ProcessPortHelper
	{
		[DllImport("libc")]
		private static extern int readlink(string path, byte[] buf, int bufsiz);

		/// <summary>
		/// Returns the processes that hold the given UDP or TCP port: the port's socket inodes are read from
		/// /proc/net, then looked up among the /proc/&lt;pid&gt;/fd links "socket:[inode]".
		/// </summary>
		public static List<ProcessPort> GetCurrentProcessPort(int port)
		{
			List<ProcessPort> ppList = new List<ProcessPort>();
			HashSet<string> inodes = new HashSet<string>();
			string strPort = ":" + port.ToString("X4");

			foreach (string table in new string[] { "udp", "udp6", "tcp", "tcp6" })
			{
				string path = "/proc/net/" + table;
				if (!File.Exists(path))
				{
					continue;
				}
				foreach (string line in File.ReadAllLines(path))
				{
					// sl local_address rem_address st tx_queue:rx_queue tr:tm->when retrnsmt uid timeout inode
					string[] cols = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					if (cols.Length > 9 && cols[1].EndsWith(strPort))
					{
						inodes.Add("socket:[" + cols[9] + "]");
					}
				}
			}
			if (inodes.Count == 0)
			{
				return ppList;
			}

			byte[] buf = new byte[256];
			foreach (string dir in Directory.GetDirectories("/proc"))
			{
				int pid;
				if (!int.TryParse(Path.GetFileName(dir), out pid))
				{
					continue;
				}
				try
				{
					foreach (string fd in Directory.GetFiles(dir + "/fd"))
					{
						int len = readlink(fd, buf, buf.Length);
						if (len > 0 && inodes.Contains(Encoding.ASCII.GetString(buf, 0, len)))
						{
							ppList.Add(new ProcessPort(pid));
							break;
						}
					}
				}
				catch (Exception)
				{
					// the process has ended or its fds cannot be read
				}
			}
			return ppList;
		}
	}
}
