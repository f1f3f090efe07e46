/*
 * Resolves the files and settings the panel runs from: the menu JSON and image folder beside the
 * executable, the executable's own icon, and per-user startup through the registry Run key.
 * Product install folders are found by reading the Windows Uninstall registry entries for a
 * product code. Several hive and view combinations are tried in a fixed order until one yields a
 * non-empty value. Startup registration writes the executable path with the m argument, so a
 * launch from the Run key starts minimized.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Selsato.Painel
{
    public static class ApplicationEnvironment
    {
        private const string SImagePath = "Imagens";
        private const string SMenuFile = "menu.json";
        private const string SInstallLocationKey = "InstallLocation";
        private const string SUnInstallLocationKey = "UninstallString";
        private const string SAutoStartKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        private const string SAutoStartAppKey = "Selsato.Painel";

        private static Dictionary<string, string> SProductCodePathMap = new Dictionary<string, string>();

        public static string GetImageDirectory()
        {
            return Path.Combine(AppContext.BaseDirectory, SImagePath);
        }

        private static string GetMenuPath()
        {
            return Path.Combine(AppContext.BaseDirectory, SMenuFile);
        }

        /// <summary>
        /// Reads the whole menu file from the application base directory and deserializes it; a
        /// missing file or malformed JSON throws to the caller.
        /// </summary>
        public static MainMenu ReadMainMenu()
        {
            return JsonConvert.DeserializeObject<MainMenu>(File.ReadAllText(GetMenuPath()));
        }

        public static Icon GetApplicationIcon()
        {
            return Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        public static string GetInstallDirectoryFromProductCode(string productCode)
        {
            string productInstallLocation;

            // Tries InstallLocation before UninstallString, and within each the 64-bit then 32-bit
            // machine view before the current user's views. The || operator stops at the first
            // success, so a later hit overwrites what earlier failed calls left in the out value.
            // Returns null when all eight fail.
            bool resultSearch = 
                    TryReadPath(RegistryHive.LocalMachine, RegistryView.Registry64, SInstallLocationKey, productCode, out productInstallLocation)
                 || TryReadPath(RegistryHive.LocalMachine, RegistryView.Registry32, SInstallLocationKey, productCode, out productInstallLocation)
                 || TryReadPath(RegistryHive.CurrentUser, RegistryView.Registry32, SInstallLocationKey, productCode,  out productInstallLocation)
                 || TryReadPath(RegistryHive.CurrentUser, RegistryView.Registry64, SInstallLocationKey, productCode, out productInstallLocation)
                 || TryReadPath(RegistryHive.LocalMachine, RegistryView.Registry64, SUnInstallLocationKey, productCode, out productInstallLocation)
                 || TryReadPath(RegistryHive.LocalMachine, RegistryView.Registry32, SUnInstallLocationKey, productCode, out productInstallLocation)
                 || TryReadPath(RegistryHive.CurrentUser, RegistryView.Registry32, SUnInstallLocationKey, productCode, out productInstallLocation)
                 || TryReadPath(RegistryHive.CurrentUser, RegistryView.Registry64, SUnInstallLocationKey, productCode, out productInstallLocation);

            return resultSearch ? productInstallLocation : null;
        }

        private static bool TryReadPath(RegistryHive registryHive, RegistryView registryView, string keyValue, string productCode, out string result)
        {
            RegistryKey local = RegistryKey.OpenBaseKey(registryHive, registryView);
            const string rootUninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            using (local)
            using (RegistryKey rk = local.OpenSubKey(rootUninstallKey))
            {
                // A missing Uninstall key or product subkey gives null here, so the read yields an
                // empty string and the lookup fails.
                RegistryKey sk = rk?.OpenSubKey(productCode);
                result = Convert.ToString(sk?.GetValue(keyValue));
                sk?.Close();

                if(!string.IsNullOrEmpty(result) && File.Exists(result))
                {
                    result = Path.GetDirectoryName(result);
                } 

                return !string.IsNullOrEmpty(result);
            }
        }

        /// <summary>
        /// Reports or sets whether the current user's Run key holds a value under the application's
        /// name. Setting false removes the value and does not throw when it is absent.
        /// </summary>
        public static bool ApplicationIsAutoStart
        {
            get
            {
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(SAutoStartKey))
                    return rk.GetValue(SAutoStartAppKey) != null;
            }
            set
            {
                // The trailing m is read by Program as the minimized start option.
                string appPath = $"{Application.ExecutablePath} m";

                RegistryKey rk = Registry.CurrentUser.OpenSubKey(SAutoStartKey, true);

                if (value)
                    rk.SetValue(SAutoStartAppKey, appPath);
                else
                    rk.DeleteValue(SAutoStartAppKey, false);
                rk.Close();
            }
        }
        /// <summary>
        /// Flips the registry state and returns the new value, which the tray menu item uses as its
        /// check mark.
        /// </summary>
        public static bool ToggleApplicationAutoStart()
        {
            bool autoStart = !ApplicationIsAutoStart;
            ApplicationIsAutoStart = autoStart;
            return autoStart;
        }
    }
}
