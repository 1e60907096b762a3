/*
 * Loads the branch hierarchy of the configured mainline from a Surround SCM server and shows it as
 * a tree, so the user can pick a branch and send its name back to the calling form. On load,
 * CheckChildBranches walks the server depth-first and fills the flat alBranches list with parent
 * names. ProcessArray then gives each entry a level and a slash-joined path, and
 * PopulateBranchTree turns those paths into nested TreeNodes. The connection in context is opened
 * before these steps and closed after them. Selecting a node stores its text in selBranch, and OK
 * writes that text into the main form.
 */
using System.Collections;
using System;
using System.Drawing;
using Seapine.SurroundSCM.API;
using System.Windows.Forms;

namespace MergeByDefect
{
    public partial class frmBranchBrowser : Form
    {
        public ImageList newImageList;
        public TreeNode master;
        /// <summary>
        /// Flat list of CBranch entries in depth-first order, parent before children, which
        /// PopulateBranchTree relies on.
        /// </summary>
        public ArrayList alBranches = new ArrayList();
        public String mainline;
        /// <summary>
        /// Only the node text, meaning the bare branch name and not its path; it stays null until a
        /// node is selected.
        /// </summary>
        public String selBranch;
        SSCMContext context;
        /// <summary>
        /// The caller's form, whose nested controls btnOK_Click looks up by name.
        /// </summary>
        Form main;

        /// <summary>
        /// One entry of alBranches. Level is kept as text: "0" marks the mainline root and "" means
        /// ProcessArray has not yet placed the entry.
        /// </summary>
        public class CBranch
        {
            private String Name;
            private String Path;
            private String Parent;
            private String Level;
            private String Mainline;

            public String GetName()
            {
                return Name;
            }
            public void SetName(String name)
            {
                this.Name = name;
            }
            public String GetPath()
            {
                return Path;
            }
            public void SetPath(String path)
            {
                this.Path = path;
            }
            public String GetParent()
            {
                return Parent;
            }
            public void SetParent(String parent)
            {
                this.Parent = parent;
            }
            public String GetLevel()
            {
                return Level;
            }
            public void SetLevel(String level)
            {
                this.Level = level;
            }
            public String GetMainline()
            {
                return Mainline;
            }
            public void SetMainline(String mainline)
            {
                this.Mainline = mainline;
            }
        }

        public frmBranchBrowser(Form mainForm)
        {
            InitializeComponent();
            main = mainForm;
        }

        /// <summary>
        /// Builds a one-image list; every node then uses index 0, the branch bitmap.
        /// </summary>
        private void SetImageList()
        {
            try
            {
                Bitmap branch = MergeByDefect.Properties.Resources.branch;

                newImageList = new ImageList();
                newImageList.Images.Add(branch);
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
            }
        }

        /// <summary>
        /// Runs the load steps in a fixed order: collecting branches must come before ProcessArray,
        /// which must come before building the tree. If the connection result is not OK, the tree
        /// stays empty. Any exception disconnects without showing a message.
        /// </summary>
        private void frmBranchBrowser_Load(object sender, EventArgs e)
        {
            context = new SSCMContext();
            try
            {
                SSCMResult result = SSCMAPI.Connect(GlobalVars.scmServer, GlobalVars.scmPort,
                    GlobalVars.scmUser, GlobalVars.scmPassword, out context);

                if (result.IsOk())
                {
                    mainline = GlobalVars.scmMainline;
                    context.SetMainline(mainline);
                    context.SetBranch(mainline);
                    TreeNode branch = null;


                    CheckChildBranches(mainline);

                    ProcessArray();

                    branch = PopulateBranchTree();

                    tvBranches.Nodes.Add(branch);

                    //Disconnect
                    SSCMAPI.Disconnect(context);

                    SetImageList();
                    this.tvBranches.ImageList = newImageList;
                    this.tvBranches.ImageIndex = 0;
                }
            }
            catch (Exception)
            {
                //Disconnect
                SSCMAPI.Disconnect(context);
            }
        }

        /// <summary>
        /// Recursive depth-first walk. Each child of Normal type is appended and then descended
        /// into before its next sibling, which keeps every parent ahead of its children in
        /// alBranches.
        /// </summary>
        private void CheckChildBranches(String curBranch)
        {
            // Only the top call adds the root entry, with level "0", path equal to its name and an
            // empty parent.
            if (curBranch == mainline)
            {
                CBranch mBranch = new CBranch();
                mBranch.SetMainline(mainline);
                mBranch.SetName(mainline);
                mBranch.SetLevel("0");
                mBranch.SetPath(mainline);
                mBranch.SetParent("");
                alBranches.Add(mBranch);
            }

            SSCMBranch[] branches;
            context.SetBranch(curBranch);

            SSCMResult result = SSCMAPI.GetBranches(context, false, out branches);

            int tBranches = 0;
            int i = 0;
            int j = 0;

            // First pass counts the Normal branches so the second pass can fill an exact-size
            // array.
            for (i = 0; i < branches.Length; i++)
            {
                if (branches[i].GetType() == SSCMBranchType.Normal)
                {
                    tBranches += 1;
                }
            }

            SSCMBranch[] childBranches = new SSCMBranch[tBranches];

            for (i = 0; i < branches.Length; i++)
            {
                if (branches[i].GetType() == SSCMBranchType.Normal)
                {
                    childBranches[j] = branches[i];
                    j++;
                }
            }

            if (result.IsOk())
            {
                for (i = 0; i < childBranches.Length; i++)
                {
                    CBranch newBranch = new CBranch();
                    newBranch.SetMainline(mainline);
                    newBranch.SetParent(curBranch);
                    newBranch.SetName(childBranches[i].GetName());
                    // Level and path are left unset here; ProcessArray fills both in by matching
                    // parent names.
                    newBranch.SetLevel("");
                    alBranches.Add(newBranch);
                    CheckChildBranches(childBranches[i].GetName());
                }
            }
        }

        /// <summary>
        /// Works level by level. Pass r gives level r+1 and path parentPath/name to each entry
        /// whose parent, matched by name, has level r. Example: root "M" at level 0, "A" under M,
        /// "B" under A. Pass 0 sets A to level 1 with path "M/A". B is left alone in that pass
        /// because A's level is "1", not "0". Pass 1 sets B to level 2 with path "M/A/B".
        /// </summary>
        private void ProcessArray()
        {
            bool run = true;

            int r = 0;

            while (run)
            {
                String s = mainline;

                for (int k = 0; k < alBranches.Count; k++)
                {
                    CBranch curBranch = (CBranch)alBranches[k];

                    for (int l = 0; l < alBranches.Count; l++)
                    {
                        CBranch parent = (CBranch)alBranches[l];

                        if (curBranch.GetParent().Equals(parent.GetName()))
                        {
                            if (parent.GetLevel().Equals(r.ToString()))
                            {
                                int lvl = r + 1;

                                curBranch.SetLevel(lvl.ToString());
                                s = parent.GetPath() + "/" + curBranch.GetName();
                                curBranch.SetPath(s);
                            }
                        }
                    }
                }

                // The loop ends only after a pass leaves no entry with an empty level.
                Boolean isNull = false;

                for (int k = 0; k < alBranches.Count; k++)
                {
                    CBranch tstBranch = (CBranch)alBranches[k];
                    if (tstBranch.GetLevel().Equals(""))
                    {
                        isNull = true;
                    }
                }

                if (!isNull)
                {
                    run = false;
                }

                r++;
            }
        }

        /// <summary>
        /// Builds the tree from the paths, not from parent links. The first segment (the mainline)
        /// is dropped, each middle segment moves down to the child node with that text, and the
        /// last segment becomes a new node there. Example: "M/A/B" becomes "A/B", the walk finds A
        /// under the root, and B is added beneath A.
        /// </summary>
        public TreeNode PopulateBranchTree()
        {
            TreeNode master = new TreeNode(mainline);
            TreeNode newNode = null;
            TreeNode newBranch = null;
            TreeNode node = null;

            String path = "";
            String branchName = "";
            int l = 0;
            int cCount = 0;

            for (int i = 0; i < alBranches.Count; i++)
            {
                CBranch curBranch = (CBranch)alBranches[i];

                if (!curBranch.GetLevel().Equals("0"))
                {
                    newBranch = master;
                    path = curBranch.GetPath();
                    l = path.IndexOf("/");
                    path = path.Substring(l + 1);

                    while (path.Contains("/"))
                    {
                        l = path.IndexOf("/");
                        branchName = path.Substring(0, l);
                        path = path.Substring(l + 1);
                        cCount = newBranch.Nodes.Count;

                        for (int j = 0; j < cCount; j++)
                        {
                            node = newBranch.Nodes[j];

                            // If no child matches, the walk stays at the current node, so the new
                            // node is attached higher up.
                            if (node.Text.Equals(branchName))
                            {
                                newBranch = node;
                                break;
                            }
                        }
                    }

                    newNode = new TreeNode(path);
                    newBranch.Nodes.Add(newNode);
                }
            }

            return master;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Looks up txtDstBranch inside the grpMergeInto group on the main form by control
            // name, so both names must exist there.
            main.Controls["grpMergeInto"].Controls["txtDstBranch"].Text = selBranch;
            this.Close();
        }

        private void tvBranches_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {

        }

        private void tvBranches_AfterSelect(object sender, TreeViewEventArgs e)
        {
            selBranch = tvBranches.SelectedNode.Text;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
