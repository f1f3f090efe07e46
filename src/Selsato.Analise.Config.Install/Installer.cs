/*
 * Custom install actions for a Windows Installer setup. After install, the installer prepares the
 * shared data folder and points two application config files at it. It copies the template
 * databases, registers the event log sources, adds a Run entry and starts the extractor, then
 * records an uninstall entry. Before uninstall, it removes the Run entry and the uninstall keys in
 * both registry hives. Paths come from the context parameters "assemblypath" and "productCode".
 * CopyDataFiles runs before InstallService, so the extractor's config already names the data
 * directory when it is launched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Security.AccessControl;
using System.Security;
using Selsato.Analise.Extrator;
using Galrovik;

namespace Selsato.Analise.Config.Install
{
    /// <summary>
    /// RunInstaller(true) marks the class so the install tooling creates it and calls its
    /// overrides.
    /// </summary>
    [RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        protected override void OnAfterInstall(IDictionary savedState)
        {
            CopyDataFiles();
            InstallService();
            SaveInstallLocation();
        }

        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            base.OnBeforeUninstall(savedState);
            UnInstallService();
            RemoveInstallLocation();
        }

        private string GetInstallPath()
        {
            // Directory of the installed assembly, e.g. "C:\Prog\Selsato\Setup.dll" gives
            // "C:\Prog\Selsato".
            return Path.GetDirectoryName(Context.Parameters["assemblypath"]);
        }

        private string ProductCode
        {
            get { return Context.Parameters["productCode"]; }
        }

        private void SaveInstallLocation()
        {
            string productCode = ProductCode;
            string workPath = GetInstallPath();
            // The same entry goes under both hives, and RemoveInstallLocation deletes it from
            // both.
            UpdateInstallLocation(Registry.CurrentUser, productCode, workPath);
            UpdateInstallLocation(Registry.LocalMachine, productCode, workPath);
        }

        /// <summary>
        /// CreateSubKey opens or creates the Uninstall parent. The product key is opened writable,
        /// and created only when OpenSubKey returns null because it does not exist yet.
        /// </summary>
        private void UpdateInstallLocation(RegistryKey root, string productCode, string installPath)
        {
            string uninstallParent = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            using (RegistryKey key = root.CreateSubKey(uninstallParent))
            {
                RegistryKey productKey = key.OpenSubKey(productCode, true);
                try
                {
                    if (productKey == null)
                        productKey = key.CreateSubKey(productCode);
                }
                catch(Exception ex)
                {
                    // The error is shown to the user, then rethrown so the install action fails.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    throw ex;
                }
                
                if (productKey != null)
                {
                    productKey.SetValue("DisplayName", "Selsato Analises");
                    productKey.SetValue("InstallLocation", installPath);
                    productKey.Close();
                }
            }
        }

        /// <summary>
        /// Deletes the product key and all its subkeys. If the Uninstall key is absent, key is null
        /// and the resulting exception is caught like any other, so removal never fails the
        /// uninstall.
        /// </summary>
        private void RemoveInstallLocation(RegistryKey root, string productCode)
        {
            string uninstallParent = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            using (RegistryKey key = root.OpenSubKey(uninstallParent, true))
            {
                try
                {
                    key.DeleteSubKeyTree(productCode);
                }
                catch { return; }
            }            
        }


        private void RemoveInstallLocation()
        {
            string productCode = ProductCode;
            RemoveInstallLocation(Registry.LocalMachine, productCode);
            RemoveInstallLocation(Registry.CurrentUser, productCode);
        }

        /// <summary>
        /// Builds the path one segment at a time. "C:\Dados\Selsato" gives "C:\", then "C:\Dados",
        /// then "C:\Dados\Selsato". Only folders created here get the extra access rule; existing
        /// ones keep their security.
        /// </summary>
        public static void CreateSubFolders(string path)
        {
            string currentPath = null;
            foreach (string item in path.Split(Path.DirectorySeparatorChar))
            {
                // The drive segment gets a trailing separator because "C:" alone would be
                // drive-relative.
                if (item.EndsWith(":") || currentPath == null)
                    currentPath = item + Path.DirectorySeparatorChar;
                else
                    currentPath = Path.Combine(currentPath, item);

                if (!Directory.Exists(currentPath))
                {
                    Directory.CreateDirectory(currentPath);
                    DirectoryInfo di = new DirectoryInfo(currentPath);
                    DirectorySecurity dirSecurity = di.GetAccessControl();

                    // Set the security on the directory to allow everyone to read and modify the contents of the directory.
                    dirSecurity.AddAccessRule(new FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null),
                                                        FileSystemRights.Modify,
                                                        InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                                                        PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
                    di.SetAccessControl(dirSecurity);

                }
            }
        }

        private void ChangeAppConfig(string appConfigFileName, string dataPath)
        {
            // ".*" does not cross line breaks and is greedy, so it replaces everything up to the
            // last quote on that line. Every matching DataDirectory entry in the file is
            // rewritten.
            const string regSearch = "<add key=\"DataDirectory\" value=\".*\"";

            string appConfigReplace = "<add key=\"DataDirectory\" value=\"" + dataPath + "\"";

            Regex regex = new Regex(regSearch);
            string result = regex.Replace(File.ReadAllText(appConfigFileName), appConfigReplace);
            File.WriteAllText(appConfigFileName, result);
        }

        private void CopyDataFiles()
        {
            string installPath = Path.GetDirectoryName(Context.Parameters["assemblypath"]);
            string templatesPath = Path.Combine(installPath, "Templates");
            string dataPath = ApplicationEnvironment.Current.GetDataDirectory();

            CreateSubFolders(dataPath);

            const string _Folder_Extrator = "extrator";
            string extratorPath = Path.Combine(dataPath, _Folder_Extrator);
            // "extrator" and "corrompidos" are created separately because CreateSubFolders only
            // builds dataPath itself.
            if (!Directory.Exists(extratorPath)) Directory.CreateDirectory(extratorPath);
            string bdErrorPath = Path.Combine(dataPath, "corrompidos");
            if (!Directory.Exists(bdErrorPath)) Directory.CreateDirectory(bdErrorPath);


            ChangeAppConfig(Path.Combine(installPath, "Selsato.Analise.Extrator.WinService.exe.config"), dataPath);
            ChangeAppConfig(Path.Combine(installPath, "Selsato.Analise.UI.Win.App.exe.config"), dataPath);

            // Each .db template is copied only when no file of that name exists, so a reinstall
            // keeps existing databases.
            foreach (string bdFile in Directory.GetFiles(templatesPath, "*.db"))
            {
                string copyBDFilePath = Path.Combine(dataPath, Path.GetFileName(bdFile));
                if (!File.Exists(copyBDFilePath))
                    File.Copy(bdFile, copyBDFilePath, false);
            }
           
        }
       
        String GetExtratorPath()
        {
            return Path.Combine(GetInstallPath(), "Selsato.Analise.Extrator.WinService.exe");
        }

        public void AutoStartExtrator(bool add)
        {
            string extratorPath = GetExtratorPath();

            RegistryKey runKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            // Both names are removed first, with false meaning a missing value is not an error.
            // This clears the older "SelsatoAnalise" entry and avoids duplicates.
            runKey.DeleteValue("SelsatoAnalise", false);
            runKey.DeleteValue("SelsatoAnaliseExtrator", false);

            if (add)
            {
                // The path is quoted so spaces in the install folder survive. The extractor is
                // also started right away with the same "app" argument.
                runKey.SetValue("SelsatoAnaliseExtrator", "\"" + extratorPath + "\" app");

                Process.Start(extratorPath, "app");
            }
        }

        public void InstallService()
        {
            var logName = ApplicationEnvironment.Current.GetEventLogName();
            var serviceSource = ApplicationEnvironment.Current.GetEventSourceNameExtrator();
            var appSource = ApplicationEnvironment.Current.GetEventSourceNameAnalise();
            // Both sources are registered in the same log, and one message is written through each
            // of them.
            EventLogHelper.CreateSource(logName, serviceSource);
            EventLogHelper.CreateSource(logName, appSource);
            
            EventLogHelper.WriteMessage(logName, serviceSource, "Log criado com sucesso.");
            EventLogHelper.WriteMessage(logName, appSource, "Log criado com sucesso.");

            AutoStartExtrator(true);
        }




        private void UnInstallService()
        {
            // Uninstall only reverses the autostart registration.
            AutoStartExtrator(false);
        }


    }
}
