using System;
using Seapine.SurroundSCM.API;
using System.Collections;
using System.Windows.Forms;

namespace MergeByDefect
{
    /// <summary>
    /// Each public method connects anew and stores the context in the field. SetContext must come
    /// after Connect, which replaces that field.
    /// </summary>
    class Engine
    {
        private SSCMContext context;
        
        private void SetContext(String branch, String mainline)
        {
            context.SetBranch(branch);
            context.SetMainline(mainline);
        }

        /// <summary>
        /// Returns the FileType name. When the connection or the lookup fails it stays AutoDetect,
        /// which frmMain reads as the file not being in the repository.
        /// </summary>
        public String CheckFileType()
        {
            FileType fileType = FileType.AutoDetect;
            // Conencting to the CM Server
            SSCMResult result = SSCMAPI.Connect(GlobalVars.scmServer,
                GlobalVars.scmPort,
                GlobalVars.scmUser,
                GlobalVars.scmPassword,
                out context);

            if (result.IsOk())
            {
                // Setting the context for the query
                SetContext(GlobalVars.scmSrcBranch, GlobalVars.scmMainline);
                // Retrieving the file properties
                SSCMFile file;
                SSCMResult result2 = SSCMAPI.FileProperties(context, GlobalVars.scmRepository, GlobalVars.scmFile, out file);
                if (result2.IsOk())
                {
                    fileType = file.GetFileType();
                }
                // Disconnecting the API
                SSCMAPI.Disconnect(context);
            }

            return fileType.ToString();
        } // End of function CheckFileType

        // Sets up the combobox to hold the values 
        public ArrayList GetDefectHistory()
        {
            ArrayList defectList = new ArrayList();
            try
            {
                SSCMResult result = SSCMAPI.Connect(GlobalVars.scmServer,
                    GlobalVars.scmPort,
                    GlobalVars.scmUser,
                    GlobalVars.scmPassword,
                    out context);
                // Setting the context for the History query
                SetContext(GlobalVars.scmSrcBranch, GlobalVars.scmMainline);
                // Checks if the Connection was successful
                if (result.IsOk())
                {
                    FileHistoryItem[] fileHistoryItems;
                    // Retrieving only Attach to Defects events (FileNoteUpdated)
                    result = SSCMAPI.FileHistory(context, GlobalVars.scmRepository, GlobalVars.scmFile, false, false, FileAction.FileNoteUpdated, out fileHistoryItems);

                    for (int i = 0; i < fileHistoryItems.Length; i++)
                    {
                        // Each entry reads like "123 (version 4)". btnMerge_Click finds the
                        // version by the first 'n' and the closing parenthesis, so keep the two
                        // formats in step.
                        string commentEntry = ParseDefectNumber(fileHistoryItems[i].GetComment()) + " (version " + fileHistoryItems[i].GetVersion().ToString() + ")";
                        defectList.Add(commentEntry);
                    }
                    // Disconnecting the API
                    SSCMAPI.Disconnect(context);
                }
            }
            catch (Exception exc)
            {
                Logger.WriteLine(exc.Message);
            }
            return defectList;
        } // End of GetDefectHistory

        /// <summary>
        /// Returns the text between the first ':' and the first ';', trimmed. Example: "Defect
        /// Number: 123; Title: x" gives charLen 18 - 13 = 5 and Substring(14, 4) = " 123", then
        /// "123". If either mark is missing, or ';' comes first, the length goes negative,
        /// Substring throws and "" is returned.
        /// </summary>
        private string ParseDefectNumber(string comments)
        {
            String parsedString = "";
            try
            {
                // The string should be in the form of:
                // "Defect Number: 123; Title: This is the title of the defect"
                int charLen = comments.IndexOf(';') - comments.IndexOf(':');
                // Parsing the Defect Number
                parsedString = comments.Substring(comments.IndexOf(':') + 1, charLen - 1);
                parsedString = parsedString.Trim();

            }
            catch (Exception exc)
            {
                Logger.WriteLine(exc.Message);
            }
            return parsedString;
        } // End of ParseDefectNumber

        // This function will use the given parameters to merge only versions with defect 
        // attacked and, if merge is succesful and no errors where reported, check in the 
        // desired file
        public String Merge(int version)
        {
            // Setting the Local File Path
            string fileToReceive = GlobalVars.workDir + GlobalVars.scmFile;
            String outString = "";

            // Creating a diff file
            SSCM sscm = new SSCM();
            // The diff is written to workDir + "patch.txt" before the checkout, and Patch reads
            // that same path.
            sscm.getDifferences(version);

            // Opening SSCM API connection
            SSCMResult result = SSCMAPI.Connect(GlobalVars.scmServer,
                GlobalVars.scmPort,
                GlobalVars.scmUser,
                GlobalVars.scmPassword,
                out context);
            if (result.IsOk())
            {
                // Setting the context for the checkout
                SetContext(GlobalVars.scmDstBranch, GlobalVars.scmMainline);
                // Checking out the specific file  (similar to quick checkout in SCM)
                CheckoutOptions co = new CheckoutOptions();
                SSCMResult result2 = SSCMAPI.Checkout(context, GlobalVars.scmRepository, GlobalVars.scmFile, GlobalVars.workDir, "Check out by API", co, 0x00000000);
                if (result2.IsOk())
                {
                    // Applying the file received versus the diff file
                    Patch patch = new Patch();
                    string mergeOut = patch.sscmApplyPatch(fileToReceive);
                    // Any text from Patch means a problem, so only an empty string leads to
                    // check-in. Otherwise the checkout is undone and no new version reaches the
                    // server.
                    if (mergeOut == "")
                    {
                        // Setting the options for the Checkin
                        CheckinOptions ci = new CheckinOptions();
                        SSCMResult result3 = SSCMAPI.Checkin(context, GlobalVars.scmRepository, fileToReceive, "Check in made by MergeByDefect app", ci, 0x00000000);
                        if (result3.IsOk())
                        {
                            MessageBox.Show("Merged File Checked in.\nReview the file to ensure proper merging", "MergeByDefect");
                        }
                        else
                        {
                            String outStr = SSCMAPI.GetLastError(result3);
                            Logger.WriteLine("Error reported when check in file\n" + outStr);
                        }
                    }// End of merge
                    else
                    {
                        // Undo the check out
                        MessageBox.Show("Merge Failed, undoing checkout.\nError Reported:\n" + mergeOut, "MergeByDefect");
                        SSCMAPI.UndoCheckout(context, GlobalVars.scmRepository, GlobalVars.scmFile);
                    } // End of Check in 
                }
                else
                {
                    String outStr = SSCMAPI.GetLastError(result2);
                    MessageBox.Show("Unable to check out the file.\nError returned:\n" + outStr, "MergeByDefect");
                }
                SSCMAPI.Disconnect(context);
            } // End of Open connection
            return outString;
        } // End of Merge
    }
}
