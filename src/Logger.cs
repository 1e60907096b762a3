/*
 * Appends log lines to a file and echoes them to the console. Every call opens the file in append
 * mode, writes, flushes and closes it, so nothing stays open between calls.
 */
using System;
using System.IO;

namespace MergeByDefect
{
    public class Logger
    {
        private static StreamWriter m_stream = null;
        private static String appPath = "";
        /// <summary>
        /// Used until SetPath points the log at the application folder.
        /// </summary>
        private static String fileName = "C:\\MergeDefect.log";

        public static void SetPath(String path)
        {
            appPath = path;
            fileName = Path.Combine(path, "MergeDefect.log");
        }

        public static void WriteLine(string logLine)
        {
            try
            {
                Console.WriteLine(logLine);
                m_stream = new StreamWriter(fileName, true);
                m_stream.WriteLine(logLine);
                m_stream.Flush();
                m_stream.Close();
            }
            catch (Exception exc)
            {
                // A failure to write the log is only printed to the console and is never thrown to
                // the caller.
                Console.WriteLine(Convert.ToString(exc));
            }
        }
        public static void Write(string logString)
        {
            try
            {
                Console.Write(logString);
                m_stream = new StreamWriter(fileName, true);
                m_stream.Write(logString);
                m_stream.Flush();
                m_stream.Close();
            }
            catch (Exception exc)
            {
                Console.WriteLine(Convert.ToString(exc));
            }
        }
    }
}
