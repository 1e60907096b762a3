/*
 * Drives the MergeByDefect program end to end under xUnit. The constructor copies the sample store
 * from stubs/store into a temp folder and points SSCM_SERVER_DATA at it. Start sets the SSCM_*
 * variables the program reads and runs its entry point on a separate thread. Two WinForms timers
 * on that thread record message box texts into messages and hand the given steps one at a time to
 * the main form, finishing with btnCancel. Each test then checks the form's contents, the recorded
 * messages or a snapshot of the store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MergeByDefect;
using Xunit;

// Each test starts the program as the Surround SCM client does, on a fresh copy of the sample store,
// and plays its steps on the windows; a message box is read and closed as soon as it shows.
public class MergeByDefectTests
{
    /// <summary>
    /// Four folders up from the test output folder; Root/stubs must hold the sample store and the
    /// folder that goes on PATH.
    /// </summary>
    static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
    /// <summary>
    /// The path is fixed, so every test reuses this one folder and the constructor resets it.
    /// </summary>
    readonly string store = Path.Combine(Path.GetTempPath(), "MergeByDefectTests");
    /// <summary>
    /// Texts in the order the box timer caught them; xUnit makes a new instance for each test, so
    /// the list starts empty every time.
    /// </summary>
    readonly List<string> messages = new List<string>();

    static MergeByDefectTests()
    {
        // Puts stubs ahead of the rest of PATH, joined with the Unix ':' separator, so programs
        // started by name are found there first.
        Environment.SetEnvironmentVariable("PATH", Path.Combine(Root, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
        // The instance is dropped: the constructor is called only for its effects, before
        // GlobalVars.workDir is read on the next line.
        new CMConfig(AppDomain.CurrentDomain.BaseDirectory);
        Directory.CreateDirectory(GlobalVars.workDir);
    }

    public MergeByDefectTests()
    {
        // Removes the last test's copy, so new versions or checkedout markers left by a merge
        // cannot leak into this test.
        if (Directory.Exists(store))
        {
            Directory.Delete(store, true);
        }
        string sample = Path.Combine(Root, "stubs/store");
        foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
        {
            // Keeps the path relative to the sample, e.g. stubs/store/Release/Main/src/hello.c/1
            // becomes <temp>/MergeByDefectTests/Release/Main/src/hello.c/1; only files are copied,
            // so empty folders in the sample are not recreated.
            string copy = store + file.Substring(sample.Length);
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        // The stub's Connect reads this variable to find the users file.
        Environment.SetEnvironmentVariable("SSCM_SERVER_DATA", store);
    }

    [Fact]
    public void Start_ListsTheFilesDefectVersions()
    {
        string[] shown = null;
        Start("Main", "hello.c", main => shown = new[] { Find<TextBox>(main, "txtSrcBranch").Text, Find<TextBox>(main, "txtSrcFile").Text }
            .Concat(Find<ComboBox>(main, "cmbDefectNums").Items.Cast<string>()).ToArray());

        Assert.Equal(new[] { "Main", "Main/src/hello.c", "101 (version 2)", "102 (version 3)" }, shown);
        Assert.Empty(messages);
    }

    [Theory]
    [InlineData("Main", "hello.c", "CMConfig.xml", "Configuration file not found!")]
    [InlineData("Main", "hello.c", "users", "The file you have selected does not reside in the selected repository.")]
    [InlineData("Sandbox", "hello.c", null, "The file you have selected does not reside in the selected repository.")]
    [InlineData("Main", "logo.bmp", null, "This file type can not be merged.")]
    [InlineData("Release", "hello.c", null, "The selected file does not have any Attach to Defect events!")]
    public void Start_OnAFileItCanNotMerge_SaysWhyAndEnds(string branch, string file, string away, string expected)
    {
        // the settings beside the program, or the store's users that a connection needs, are moved away for the run
        string moved = away == null ? null : Path.Combine(away == "users" ? store : AppDomain.CurrentDomain.BaseDirectory, away);
        // A store file moved away only affects this test's copy, but CMConfig.xml sits in the
        // shared output folder, so the finally below must put it back for later tests.
        if (moved != null)
        {
            File.Move(moved, moved + ".away");
        }
        try
        {
            Start(branch, file);
        }
        finally
        {
            if (moved != null)
            {
                File.Move(moved + ".away", moved);
            }
        }
        // Assert.Single also fails if no box showed or if more than one did.
        Assert.StartsWith(expected, Assert.Single(messages));
    }

    [Fact]
    public void Browse_ListsTheNormalBranchTreeAndFillsTheDestination()
    {
        string tree = null;
        int images = 0;
        string destination = null;
        Start("Main", "hello.c",
            main => Find<Button>(main, "btnBrowseBranch").PerformClick(),
            main =>
            {
                // The browser is its own open form; Single fails unless exactly one is open.
                Form browser = Application.OpenForms.OfType<frmBranchBrowser>().Single();
                TreeView branches = Find<TreeView>(browser, "tvBranches");
                // Expects one root holding Release, which holds Hotfix; the Sandbox branch used by
                // other tests must not appear.
                tree = Describe(branches.Nodes.Cast<TreeNode>().Single());
                images = branches.ImageList.Images.Count;
                // Picks Release, the first child of Main.
                branches.SelectedNode = branches.Nodes[0].Nodes[0];
                Find<Button>(browser, "btnOK").PerformClick();
                destination = main.txtDstBranch.Text;
            });

        Assert.Equal("Main(Release(Hotfix))", tree);
        Assert.Equal(1, images);
        Assert.Equal("Release", destination);
    }

    [Fact]
    public void Merge_ChecksInTheOldContentWithJustThatVersionsChange()
    {
        string release = Path.Combine(store, "Release/Main/src/hello.c");
        // Version 1 of Release with only the return-value change from version 3 applied, so the
        // test expects the merge to carry just that one change.
        string expected = File.ReadAllText(Path.Combine(release, "1")).Replace("< 2)\n        return 0;", "< 2)\n        return 1;");

        Start("Main", "hello.c", main => Merge(main, "102 (version 3)", "Release"));

        Assert.StartsWith("Merged File Checked in.", Assert.Single(messages));
        // Release held only version 1, so the stub's Checkin stores the merged file as version 2.
        Assert.Equal(expected, File.ReadAllText(Path.Combine(release, "2")));
        // The stub appends lines as version, tab, CheckIn, tab, comment, so this checks the
        // comment the program passed.
        Assert.Equal("2\tCheckIn\tCheck in made by MergeByDefect app", File.ReadAllLines(Path.Combine(release, "history")).Last());
        // The stub's Checkin deletes the marker, so a leftover marker means the checkin did not
        // happen.
        Assert.False(File.Exists(Path.Combine(release, "checkedout")));
    }

    [Theory]
    [InlineData("102 (version 3)", "Hotfix", "Merge Failed, undoing checkout.")]
    [InlineData("101 (version 2)", "Hotfix", "Merge Failed, undoing checkout.")]
    [InlineData("101 (version 2)", "Sandbox", "Unable to check out the file.")]
    [InlineData("", "Release", "Make sure a version and branch are selected!")]
    [InlineData("101 (version 2)", "", "Make sure a version and branch are selected!")]
    [InlineData("101 (version 2)", "Main", "The source and destination branches can not be the same!")]
    [InlineData("101", "Release", "Unable to determine the version number.")]
    public void Merge_ThatCanNotGoThrough_SaysWhyAndChangesNothing(string defect, string destination, string expected)
    {
        // Comparing whole snapshots shows that no file changed, including a checkedout marker that
        // an undone checkout has to remove.
        string before = Snapshot();

        Start("Main", "hello.c", main => Merge(main, defect, destination));

        Assert.StartsWith(expected, Assert.Single(messages));
        Assert.Equal(before, Snapshot());
    }

    void Merge(frmMain main, string defect, string destination)
    {
        // Sets Text directly, so values missing from the list, such as "101" or "", can be tried.
        Find<ComboBox>(main, "cmbDefectNums").Text = defect;
        main.txtDstBranch.Text = destination;
        Find<Button>(main, "btnMerge").PerformClick();
    }

    // Runs the program on the file; once its steps are taken the Close button ends it
    void Start(string branch, string file, params Action<frmMain>[] steps)
    {
        // The program takes its branch, repository and file from these variables.
        Environment.SetEnvironmentVariable("SSCM_MAINLINE", "Main");
        Environment.SetEnvironmentVariable("SSCM_BRANCH", branch);
        Environment.SetEnvironmentVariable("SSCM_REPOSITORY", "Main/src");
        Environment.SetEnvironmentVariable("SSCM_FILE", file);
        Exception failure = null;
        Thread program = new Thread(() =>
        {
            // a step's own message box shows in a loop of its own, where only the other timer ticks
            System.Windows.Forms.Timer boxes = new System.Windows.Forms.Timer { Interval = 100 };
            System.Windows.Forms.Timer stepper = new System.Windows.Forms.Timer { Interval = 100 };
            int next = 0;
            bool boxClosed = false;
            // The text comes from a private field named msgbox_text; if the form class lacks it,
            // GetField returns null and the GetValue call throws.
            boxes.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(IsMessageBox).ToList())
                {
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    box.Close();
                    boxClosed = true;
                }
            };
            stepper.Tick += (sender, e) =>
            {
                // A frmMain that has been disposed is passed over, so steps only go to a live
                // form.
                frmMain main = Application.OpenForms.OfType<frmMain>().FirstOrDefault(form => !form.IsDisposed);
                // a message box that the start shows may close in this very pass, before frmMain_Load goes on
                if (boxClosed || main == null || Application.OpenForms.Cast<Form>().Any(IsMessageBox))
                {
                    boxClosed = false;
                    return;
                }
                try
                {
                    (next < steps.Length ? steps[next++] : m => Find<Button>(m, "btnCancel").PerformClick())(main);
                }
                catch (Exception exc)
                {
                    // An exception on this thread would never reach the test, so it is kept and
                    // Application.Exit ends the loop; Join then returns and Assert.Null reports
                    // it.
                    failure = exc;
                    Application.Exit();
                }
            };
            boxes.Start();
            stepper.Start();
            // Runs the program's parameterless Main on this thread; the call returns only when its
            // message loop ends.
            typeof(frmMain).Assembly.EntryPoint.Invoke(null, null);
            boxes.Dispose();
            stepper.Dispose();
        });
        program.Start();
        // The 30-second limit makes a hung window fail the test instead of blocking the run.
        Assert.True(program.Join(TimeSpan.FromSeconds(30)), "the program did not end");
        Assert.Null(failure);
    }

    /// <summary>
    /// Matched by type name because the message box form class cannot be referred to from here.
    /// </summary>
    static bool IsMessageBox(Form form)
    {
        return form.GetType().Name == "MessageBoxForm";
    }

    static T Find<T>(Form form, string name) where T : Control
    {
        // Searches nested controls as well; Single throws unless exactly one control has that
        // name.
        return (T)form.Controls.Find(name, true).Single();
    }

    static string Describe(TreeNode node)
    {
        string children = string.Join(",", node.Nodes.Cast<TreeNode>().Select(Describe));
        // A leaf gives just its text, e.g. "Hotfix", and a parent adds its children in
        // parentheses, e.g. "Release(Hotfix)".
        return node.Text + (children == "" ? "" : "(" + children + ")");
    }

    string Snapshot()
    {
        // Lines of path=content in sorted path order, so two snapshots are equal only when the
        // same files hold the same text.
        return string.Join("\n", Directory.GetFiles(store, "*", SearchOption.AllDirectories).OrderBy(path => path)
            .Select(path => path + "=" + File.ReadAllText(path)));
    }
}
