/*
 * Static settings shared across the app: frmMain and CMConfig fill them, and Engine, SSCM and
 * Patch read them. workDir is joined to names with no separator added, so it must end with one.
 */
namespace MergeByDefect
{
    public class GlobalVars
    {
        public static string scmMainline;
        public static string scmSrcBranch;
        public static string scmDstBranch;
        public static string scmRepository;
        public static string scmFile;
        public static string scmUser;
        public static string scmPassword;
        public static string scmServer;
        public static uint scmPort;
        public static string scmLocation;
        public static string patchLocation;
        public static string workDir;
    }
}
