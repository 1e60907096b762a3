// Stand-in for the Surround SCM server and its .NET API (namespace Seapine.SurroundSCM.API), which can not be had
// here: the members MergeByDefect calls, each doing its work on the plain-folder store that the environment
// variable SSCM_SERVER_DATA names (its layout is in the README).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Seapine.SurroundSCM.API
{
    public enum FileType { AutoDetect, Text, Binary, UTF8 }

    public enum FileAction { CheckIn, FileNoteUpdated }

    public enum SSCMBranchType { Normal, Workspace }

    public class SSCMResult
    {
        internal string message;

        internal SSCMResult(string message)
        {
            this.message = message;
        }

        public bool IsOk()
        {
            return message == null;
        }
    }

    public class SSCMContext
    {
        internal string root;
        internal string user;
        internal string branch;
        internal string mainline;

        public void SetBranch(string branch)
        {
            this.branch = branch;
        }

        public void SetMainline(string mainline)
        {
            this.mainline = mainline;
        }
    }

    public class SSCMFile
    {
        internal FileType type;

        public FileType GetFileType()
        {
            return type;
        }
    }

    public class FileHistoryItem
    {
        internal int version;
        internal string comment;

        public int GetVersion()
        {
            return version;
        }

        public string GetComment()
        {
            return comment;
        }
    }

    public class SSCMBranch
    {
        internal string name;
        internal SSCMBranchType type;

        public string GetName()
        {
            return name;
        }

        public new SSCMBranchType GetType()
        {
            return type;
        }
    }

    public class CheckoutOptions
    {
    }

    public class CheckinOptions
    {
    }

    public static class SSCMAPI
    {
        private static readonly SSCMResult Ok = new SSCMResult(null);

        // Hands out a connected context only when the store holds user:password, else none
        public static SSCMResult Connect(string server, uint port, string user, string password, out SSCMContext context)
        {
            context = null;
            string users = Path.Combine(Environment.GetEnvironmentVariable("SSCM_SERVER_DATA") ?? "", "users");
            if (!File.Exists(users))
            {
                return new SSCMResult("Unable to connect to the server " + server + ":" + port + ".");
            }
            if (!File.ReadAllLines(users).Contains(user + ":" + password))
            {
                return new SSCMResult("Invalid user name or password.");
            }
            context = new SSCMContext { root = Path.GetDirectoryName(users), user = user };
            return Ok;
        }

        public static SSCMResult Disconnect(SSCMContext context)
        {
            context.root = null;
            return Ok;
        }

        public static SSCMResult FileProperties(SSCMContext context, string repository, string filename, out SSCMFile file)
        {
            file = null;
            string folder;
            SSCMResult result = FindFile(context, repository, filename, out folder);
            if (result.IsOk())
            {
                file = new SSCMFile();
                byte[] data = File.ReadAllBytes(Path.Combine(folder, NewestVersion(folder).ToString()));
                if (Array.IndexOf(data, (byte)0) >= 0)
                {
                    file.type = FileType.Binary;
                }
                else if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
                {
                    file.type = FileType.UTF8;
                }
                else
                {
                    file.type = FileType.Text;
                }
            }
            return result;
        }

        // The two switches are accepted as the callers pass them; the store has no use for them
        public static SSCMResult FileHistory(SSCMContext context, string repository, string filename, bool option1, bool option2, FileAction action, out FileHistoryItem[] items)
        {
            List<FileHistoryItem> found = new List<FileHistoryItem>();
            string folder;
            SSCMResult result = FindFile(context, repository, filename, out folder);
            if (result.IsOk() && File.Exists(Path.Combine(folder, "history")))
            {
                foreach (string line in File.ReadAllLines(Path.Combine(folder, "history")))
                {
                    string[] fields = line.Split(new char[] { '\t' }, 3);
                    if (fields.Length == 3 && fields[1] == action.ToString())
                    {
                        found.Add(new FileHistoryItem { version = int.Parse(fields[0]), comment = fields[2] });
                    }
                }
            }
            items = found.ToArray();
            return result;
        }

        // The direct children of the context's branch; the switch is accepted as the callers pass it
        public static SSCMResult GetBranches(SSCMContext context, bool option, out SSCMBranch[] branches)
        {
            List<SSCMBranch> found = new List<SSCMBranch>();
            if (context.root == null)
            {
                branches = found.ToArray();
                return NotConnected;
            }
            foreach (string folder in Directory.GetDirectories(context.root).OrderBy(name => name))
            {
                string info = Path.Combine(folder, "branch");
                string[] lines = File.Exists(info) ? File.ReadAllLines(info) : new string[0];
                if (lines.Length >= 2 && lines[0] == context.branch)
                {
                    found.Add(new SSCMBranch { name = Path.GetFileName(folder), type = (SSCMBranchType)Enum.Parse(typeof(SSCMBranchType), lines[1]) });
                }
            }
            branches = found.ToArray();
            return Ok;
        }

        public static SSCMResult Checkout(SSCMContext context, string repository, string filename, string localFolder, string comment, CheckoutOptions options, uint flags)
        {
            string folder;
            SSCMResult result = FindFile(context, repository, filename, out folder);
            if (!result.IsOk())
            {
                return result;
            }
            string checkedOut = Path.Combine(folder, "checkedout");
            if (File.Exists(checkedOut))
            {
                return new SSCMResult(filename + " is already checked out by " + File.ReadAllText(checkedOut).Trim() + ".");
            }
            File.Copy(Path.Combine(folder, NewestVersion(folder).ToString()), Path.Combine(localFolder, filename), true);
            File.WriteAllText(checkedOut, context.user + "\n");
            return Ok;
        }

        public static SSCMResult Checkin(SSCMContext context, string repository, string localPath, string comment, CheckinOptions options, uint flags)
        {
            string folder;
            SSCMResult result = FindCheckedOut(context, repository, Path.GetFileName(localPath), out folder);
            if (result.IsOk())
            {
                int version = NewestVersion(folder) + 1;
                File.Copy(localPath, Path.Combine(folder, version.ToString()));
                File.AppendAllText(Path.Combine(folder, "history"), version + "\tCheckIn\t" + comment + "\n");
                File.Delete(Path.Combine(folder, "checkedout"));
            }
            return result;
        }

        public static SSCMResult UndoCheckout(SSCMContext context, string repository, string filename)
        {
            string folder;
            SSCMResult result = FindCheckedOut(context, repository, filename, out folder);
            if (result.IsOk())
            {
                File.Delete(Path.Combine(folder, "checkedout"));
            }
            return result;
        }

        public static string GetLastError(SSCMResult result)
        {
            return result.message;
        }

        private static SSCMResult NotConnected
        {
            get { return new SSCMResult("Not connected to the server."); }
        }

        private static SSCMResult FindFile(SSCMContext context, string repository, string filename, out string folder)
        {
            folder = null;
            if (context.root == null)
            {
                return NotConnected;
            }
            folder = Path.Combine(context.root, context.branch, repository, filename);
            if (NewestVersion(folder) == 0)
            {
                return new SSCMResult(filename + " does not exist in " + repository + " in branch " + context.branch + ".");
            }
            return Ok;
        }

        private static SSCMResult FindCheckedOut(SSCMContext context, string repository, string filename, out string folder)
        {
            SSCMResult result = FindFile(context, repository, filename, out folder);
            if (result.IsOk() && !File.Exists(Path.Combine(folder, "checkedout")))
            {
                return new SSCMResult(filename + " is not checked out.");
            }
            return result;
        }

        // The highest N of the version files in the folder, 0 when it holds none
        private static int NewestVersion(string folder)
        {
            int newest = 0;
            if (Directory.Exists(folder))
            {
                foreach (string path in Directory.GetFiles(folder))
                {
                    int version;
                    if (int.TryParse(Path.GetFileName(path), out version) && version > newest)
                    {
                        newest = version;
                    }
                }
            }
            return newest;
        }
    }
}
