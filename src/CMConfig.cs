/*
 * Reads the server address, port, credentials, tool paths and work folder from CMConfig.xml in the
 * given folder into GlobalVars as soon as it is constructed, and reports whether that file exists.
 * Any load or lookup error is only logged, so callers check Exists afterward, and settings read
 * before a failure stay set.
 */
using System;
using System.Xml;
using System.IO;


namespace MergeByDefect
{
    public class CMConfig
    {
        public String appPath = "";
        /// <summary>
        /// Full path of CMConfig.xml, set by SetPath before the load and reused by Exists.
        /// </summary>
        public String fileName = "";

        public CMConfig(String path)
        {
            try
            {
                SetPath(path);
                // read the XML document
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(fileName);
                // Each lookup below starts with //, so it searches the whole document whatever
                // node it is called on. A missing element gives null, and the next InnerText
                // throws into the catch.
                XmlNode xmlnode = xmldoc.DocumentElement;

                // Selects the address to connect to the CM Server
                xmlnode = xmlnode.SelectSingleNode("//SCMServerAddress");
                GlobalVars.scmServer = xmlnode.InnerText;
                xmlnode = xmlnode.SelectSingleNode("//SCMServerPort");
                // Throws on a non-numeric value or one outside 0 to 4294967295, which also skips
                // every setting after it.
                GlobalVars.scmPort = Convert.ToUInt32(xmlnode.InnerText);
                // Retrieves the User and Password to connect to the server
                xmlnode = xmlnode.SelectSingleNode("//UserName");
                GlobalVars.scmUser = xmlnode.InnerText;
                xmlnode = xmlnode.SelectSingleNode("//Password");
                GlobalVars.scmPassword = xmlnode.InnerText;
                // Retrieves the SSCM.exe location
                xmlnode = xmlnode.SelectSingleNode("//SSCMLocation");
                GlobalVars.scmLocation = xmlnode.InnerText;
                // Retrieves the Patch.exe location
                xmlnode = xmlnode.SelectSingleNode("//PatchLocation");
                GlobalVars.patchLocation = xmlnode.InnerText;
                xmlnode = xmlnode.SelectSingleNode("//WorkDir");
                GlobalVars.workDir = xmlnode.InnerText;
            }
            catch (Exception e)
            {
                Logger.WriteLine("Error retrieving the Surround SCM server address form the configuration file:\n" + e.Message);
            }
        }
        private void SetPath(String path)
        {
            appPath = path;
            fileName = Path.Combine(appPath, "CMConfig.xml");
        }
        // Checks it the config xml exists
        public bool Exists()
        {
            FileInfo configFile = new FileInfo(fileName);
            if (configFile.Exists)
            {
                return true;
            }
            return false;
        }
    }
}
