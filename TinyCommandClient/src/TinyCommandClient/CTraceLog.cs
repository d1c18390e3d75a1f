/*
 * Writes timestamped result lines to a log file in a "log" folder under the user's Personal folder
 * and the product name. The constructor stores that folder path in a static field, creates any
 * missing folders and deletes logs seven or more days old. LogWrite then rotates the file by date
 * and appends one Shift_JIS line. Because the folder is static, LogFileName is only "\result.log"
 * until an instance has been constructed. The constructor and LogWrite both swallow every
 * exception.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace TinyCommandClient
{
    public class CTraceLog
    {
        static string m_strLogFileDir = "";
        const string LOG_FILE_NAME = "\\result.log";

        public static string LogFileName
        {
            get { return m_strLogFileDir + LOG_FILE_NAME; }
        }

        public CTraceLog()
        {
            try
            {
                m_strLogFileDir = GetFileSystemPath(
                            Environment.SpecialFolder.Personal);
                m_strLogFileDir += "\\log";

                if (Directory.Exists(m_strLogFileDir) == false)
                {
                    Directory.CreateDirectory(m_strLogFileDir);
                }

                DeleteLogFile();
            }
            catch
            {
            }
        }

        /// <summary><para>
        /// Get filesystem path by directory
        /// </para></summary>
        /// <param name="folder">
        /// Folder name </param>
        /// <returns>
        /// The path of the product folder below the given folder,
        /// created if it does not exist yet.
        /// </returns>
        /// <remarks></remarks>
        private static string GetFileSystemPath(Environment.SpecialFolder folder)
        {
            string path = string.Format("{0}\\{1}",
                Environment.GetFolderPath(folder),
                Application.ProductName);

            // Serializes the exists-check and create between threads of this process that lock the
            // same type object.
            lock (typeof(Application))
            {
                if (Directory.Exists(path) == false)
                {
                    Directory.CreateDirectory(path);
                }
            }

            return path;
        }

        private void DeleteLogFile()
        {
            DateTime dt_now = DateTime.Now;
            string[] arLogFile = Directory.GetFiles(m_strLogFileDir, "*.log");
            foreach (string strLogFile in arLogFile)
            {
                DateTime dt = Directory.GetCreationTime(strLogFile);
                // Compares calendar dates only. A file created late on day 1 and checked early on
                // day 8 gives 7 days and is deleted.
                DateTime d1 = new DateTime(dt_now.Year, dt_now.Month, dt_now.Day);
                DateTime d2 = new DateTime(dt.Year, dt.Month, dt.Day);
                TimeSpan ts = d1 - d2;
                int nDays = ts.Days;
                // The first test is implied by the second, so this selects files seven or more
                // days old.
                if ((0 <= nDays) && (7 <= nDays))
                {
                    FileAttributes attr = File.GetAttributes(strLogFile);
                    // File.Delete throws on a read-only file, so that attribute is cleared first.
                    File.SetAttributes(strLogFile, attr & ~FileAttributes.ReadOnly);
                    File.Delete(strLogFile);
                }
            }
        }

        public void LogWrite(string result)
        {
            try
            {
                // Rotation runs before writing, so the new line goes into a file started today.
                logrotate();
                // Empty results are skipped. A null result still passes this value comparison and
                // writes a bare timestamp.
                if (string.Empty != result)
                {
                    DateTime tStamp = DateTime.Now;
                    string carStamp = string.Format("{0:yyyy/MM/dd HH:mm:ss.fff} ", tStamp);

                    Encoding encode = Encoding.GetEncoding("shift_jis");
                    // Opened in append mode and closed after each line, so the file is not held
                    // open between calls.
                    StreamWriter file = new StreamWriter(LogFileName, true, encode);
                    file.WriteLine(carStamp + result);
                    file.Close();
                }
            }
            catch
            {
            }
        }

        private static void logrotate()
        {
            string fname = LogFileName;
            if (File.Exists(LogFileName))
            {
                DateTime dtnow = DateTime.Now;
                DateTime dtLastwrite = File.GetLastWriteTime(fname);
                string strnow = dtnow.ToString("yyyyMMdd");
                string strLastwrite = dtLastwrite.ToString("yyyyMMdd");

                // Renames when the file was last written on an earlier calendar day, appending
                // that day as yyyyMMdd. If that name already exists, the move throws and LogWrite
                // drops the line.
                if (strnow != strLastwrite)
                {
                    File.Move(fname, fname + dtLastwrite.ToString("yyyyMMdd"));
                }
            }
        }
    }
}
