using System;
using System.Diagnostics;

namespace MergeByDefect
{
    class Patch
    {
         String patchLocation;
        String workDir;

        public Patch()
        {
            patchLocation = GlobalVars.patchLocation;
            workDir = GlobalVars.workDir;
        }
        // This method will call the Patch.exe respecting the parameters received
        public string CallPatch(string patchCommand)
        {
            string outString = "";

            Process proc = new Process();
            //Setting the Patch process
            proc.EnableRaisingEvents = false;           // this prevents an event to be generated when the process is exited
            proc.StartInfo.UseShellExecute = false;     // sets whether the process created is different than the the current application's process
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.FileName = patchLocation;
            proc.StartInfo.Arguments = patchCommand;
            proc.StartInfo.RedirectStandardOutput = true;   // used to read the process output
            proc.StartInfo.RedirectStandardInput = false;
            //finally starting the process
            bool started = proc.Start();
            // The whole output is read before WaitForExit. Waiting first could block once patch
            // fills the redirected output pipe.
            string result = proc.StandardOutput.ReadToEnd();

            if (result.Contains("patch detected"))
            {
                outString += "\nPreviously applied patch detected! Skipping merge.";
                Logger.WriteLine("\nPreviously applied patch detected! Skipping merge.");
            }
            if (result.Equals(""))
            {
                outString += "\nNo Merge Detected.\nThe selected version might not be\ndifferent than the previous version";
                Logger.WriteLine("\nNo Merge Detected.\nThe selected version might not be\ndifferent than the previous version");
            }
            if (!started)
            {
                outString += "\r\nError: " + result;
                Logger.WriteLine("\r\nError: " + result);
            }
            if (result.Contains("FAILED"))
            {
                outString += "\r\nMerge Failed: " + result;
                Logger.WriteLine("\r\nMerge Failed: " + result);
            }
            // Waits until the patch.exe gets through all the process
            proc.WaitForExit();
            return outString;
        }
        // Function used after the file is already downloaded
        public string sscmApplyPatch(string fileToPatch)
        {
            string outString = "";
            // Building the PATCH command
            string patchCmd = "-u";
            patchCmd += " -t -N";  // the options for patch
            patchCmd += " \"" + SSCM.EscapeQuotes(fileToPatch) + "\"";     // the local filename
            patchCmd += " \"" + SSCM.EscapeQuotes(workDir) + "patch.txt\"";       // the diff file path
            // Calls the Patch program to start the merge
            outString = CallPatch(patchCmd);
            Logger.WriteLine("\r\nApplying patch to file...");
            return outString;
        }
    }
}
