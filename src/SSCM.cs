using System;
using System.Diagnostics;

namespace MergeByDefect
{
    class SSCM
    {
        /// <summary>
        /// Errors go only to the log; nothing is returned to the caller.
        /// </summary>
        public void callSSCM(string p_scmCmd)
        {
            Process proc = new Process();
            //Setting the SSCM process
            proc.StartInfo.UseShellExecute = false;     // sets whether the process created is different than the the current application's process
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.FileName = GlobalVars.scmLocation;
            // Startup Information for the SSCM command line
            proc.StartInfo.Arguments = p_scmCmd;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.StartInfo.CreateNoWindow = true; // YES - Run unobtrusively

            //finally starting the process
            bool started=proc.Start();
            // Output is read to the end before waiting, so a full redirected pipe cannot stall the
            // process.
            string result = proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
            if (result.Contains("error: ") || !started)
            {
                Logger.WriteLine("\r\nError: " + result);
            }
        }

        // Escapes embedded double quotes so a value stays one quoted argument
        internal static string EscapeQuotes(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("\"", "\\\"");
        }

        public void getDifferences(int fileVersion)
        {
            // Gives e.g. dr "f.c" -b"src" -p"repo" -o"<workDir>patch.txt" -v"4" -y"user:pw"
            // -z"host:port". The -o path must match the one Patch reads.
            string sscmCommand = "dr";
            sscmCommand += " \"" + EscapeQuotes(GlobalVars.scmFile) + "\"";                    // File Name
            sscmCommand += " -b\"" + EscapeQuotes(GlobalVars.scmSrcBranch) + "\"";             // Src Branch
            sscmCommand += " -p\"" + EscapeQuotes(GlobalVars.scmRepository) + "\"";            // Repository
            sscmCommand += " -o\"" + EscapeQuotes(GlobalVars.workDir) + "patch.txt\"";        // results
            sscmCommand += " -v\"" + fileVersion.ToString() + "\"";
            sscmCommand += " -y\"" + EscapeQuotes(GlobalVars.scmUser) + ":" + EscapeQuotes(GlobalVars.scmPassword) + "\"";
            sscmCommand += " -z\"" + EscapeQuotes(GlobalVars.scmServer) + ":" + GlobalVars.scmPort + "\"";

            callSSCM(sscmCommand);
        } // End of differences

    } // End of class SSCM
}
