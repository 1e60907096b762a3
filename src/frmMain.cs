/*
 * Runs the main window. On load it takes the source branch, repository and file from SSCM_*
 * environment variables, loads the configuration, checks through Engine that the file is mergeable
 * text, and fills the combo box with the file's defect-attach events. The merge button parses the
 * version from the chosen entry and hands it, with the destination branch, to Engine.Merge. The
 * browse button opens a branch browser that is given this form. Most failures show a message box
 * and call Application.Exit.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace MergeByDefect
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Created only in frmMain_Load once the configuration file exists; PopulateControls and
        /// btnMerge_Click use it.
        /// </summary>
        Engine scmEngine;

        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Returns Environment variables
            GlobalVars.scmMainline = Environment.GetEnvironmentVariable("SSCM_MAINLINE");
            GlobalVars.scmSrcBranch = Environment.GetEnvironmentVariable("SSCM_BRANCH");
            GlobalVars.scmRepository = Environment.GetEnvironmentVariable("SSCM_REPOSITORY");
            // Unset variables come back null, and the concatenation below treats null as empty, so
            // the file box then shows only "/".
            GlobalVars.scmFile = Environment.GetEnvironmentVariable("SSCM_FILE");

            // Sets the source branch
            txtSrcBranch.Text = GlobalVars.scmSrcBranch;
            // Sets the source file
            txtSrcFile.Text = GlobalVars.scmRepository + "/" + GlobalVars.scmFile;

            // Set before CMConfig is built so that any configuration error is logged in the
            // application folder rather than the default path.
            Logger.SetPath(Application.StartupPath);
            CMConfig scmConfig = new CMConfig(Application.StartupPath);
            // returns any errors or the Text if the file can be merged
            string fileType;
            if (scmConfig.Exists())
            {
                scmEngine = new Engine();
                // Setting the environment variables
                fileType = scmEngine.CheckFileType();
                // CheckFileType returns the FileType name. AutoDetect is its starting value and
                // stays when the connection or the property lookup fails, which the branch below
                // reports as a file outside the repository.
                if (fileType.Equals("Text"))
                {
                    PopulateControls();
                }
                else if (fileType.Contains("UTF"))
                {
                    // File has a unicode Encoding, patch might not be able to Merge
                    if (MessageBox.Show("The selected file has unicode encoding.\nPatch might not be able to properly merge this file.\nContinue?", 
                        "MergeByDefect", 
                        MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        PopulateControls();
                    } 
                    else
                    {
                        Application.Exit();
                    }
                }
                else if (fileType.Equals("AutoDetect"))
                {
                    MessageBox.Show("The file you have selected does not reside in the selected repository.\nYou probably are listing your files recursively");
                    Application.Exit();
                }
                else
                {
                    // File can not be merged
                    MessageBox.Show("This file type can not be merged.");
                    Application.Exit();
                }
            } // if scmConfig.Exists()
            else
            {
                MessageBox.Show("Configuration file not found!");
                Application.Exit();
            }
            
        } // End of Form Load

        private void PopulateControls()
        {
            // Retrieving ArrayList with History information
            ArrayList defectHistory = scmEngine.GetDefectHistory();
            // Application.Exit does not leave this method early; with no items the loop below
            // simply adds nothing.
            if (defectHistory.Count == 0)
            {
                MessageBox.Show("The selected file does not have any Attach to Defect events!", "MergeByDefect");
                Application.Exit();
            }
            for (int i = 0; i < defectHistory.Count; i++)
            {
                cmbDefectNums.Items.Add(defectHistory[i].ToString());
            }
        } // End of PopulateControls()

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Application.Exit();
        } // End of Cancel

        private void btnMerge_Click(object sender, EventArgs e)
        {
            String outString;
            if (txtDstBranch.Text.Equals("") || cmbDefectNums.Text.Equals(""))
            {
                MessageBox.Show("Make sure a version and branch are selected!", "MergeByDefect");
                return;
            }
            // Plain string comparison, so branches differing only in case count as different.
            if (txtDstBranch.Text.Equals(txtSrcBranch.Text))
            {
                MessageBox.Show("The source and destination branches can not be the same!", "MergeByDefect");
                return;
            }
            outString = cmbDefectNums.Text;

            // Storing the destination branch
            GlobalVars.scmDstBranch = txtDstBranch.Text;

            int versionNumber = 0;
            try
            {
                // Searching for the "version n" pattern
                int startIndex = outString.IndexOf('n');
                // Entries look like "123 (version 5)", as built by Engine.GetDefectHistory. The
                // first 'n' is at index 11, ending "version", so 11 + 2 = 13 is the digit; ')' is
                // at 14, and a length of 1 gives "5". This relies on the defect part holding no
                // 'n'.
                int endIndex = outString.IndexOf(')');
                if (startIndex > -1 && endIndex > -1)
                {
                    if (endIndex > startIndex)
                    {
                        startIndex = startIndex + 2;
                        int length = endIndex - startIndex;
                        outString = outString.Substring(startIndex, length);
                        // Throws for non-digits or values above 32767; the catch below then
                        // reports that the version could not be found.
                        versionNumber = Convert.ToInt16(outString);
                        outString = scmEngine.Merge(versionNumber);
                    }
                    else
                    {
                        MessageBox.Show("Unable to determine the version number.", "MergeByDefect");
                    }
                }
                else
                {
                    MessageBox.Show("Unable to determine the version number.", "MergeByDefect");
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Unable to determine the version number.\n" + exc.Message, "MergeByDefect");
            }
        }
        private void btnBrowseBranch_Click(object sender, EventArgs e)
        {
            frmBranchBrowser fbb = new frmBranchBrowser(this);
            // Show is modeless, so this returns at once; btnMerge_Click reads txtDstBranch
            // whenever Merge is clicked later.
            fbb.Show();
        } // End of Btn Browse for Branch
    }
}
