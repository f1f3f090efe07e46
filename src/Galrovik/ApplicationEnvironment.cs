/*
 * Reads application settings from the appSettings section on every property access, falling back
 * to defaults through Read, and exposes the application's base and temp directories; callers reach
 * it through the static Current instance, and an extension method reads one more setting the same
 * way.
 */
using System;
using System.IO;
using System.Configuration;

namespace Galrovik
{
    public class ApplicationEnvironment
    {
        static ApplicationEnvironment SApplicationEnvironment = new ApplicationEnvironment();

        public string Title 
        { 
            get 
            {
                // Returns null when the key is missing, since Title and SubTitle bypass Read.
                return ConfigurationManager.AppSettings["Title"];
            } 
        }

        public string SubTitle {
            get
            {
                return ConfigurationManager.AppSettings["Sub-Title"];
            }
        }

        public string Theme
        {
            get { return this.Read("theme", defaultValue: "red"); }
        }
        public string ApplicationVersion
        {
            get { return this.Read("ApplicationVersion", string.Empty); }
        }

        /// <summary>
        /// Falls back to defaultValue only when the key is absent; a key present with an empty
        /// value returns the empty string.
        /// </summary>
        public string Read(string key, string defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];

            if (null == value)
                return defaultValue;
            else
                return value;
        }

        public string BaseDirectory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public string TempDirectory
        {
            get {

                var tempDir = ConfigurationManager.AppSettings["TempDir"];

                // Unlike Read, an empty TempDir also falls back, giving a Temp folder under the
                // base directory.
                if (string.IsNullOrEmpty(tempDir))
                    return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp");
                else
                    return tempDir;
            }
        }
        public static ApplicationEnvironment Current
        {
            get { return ApplicationEnvironment.SApplicationEnvironment; }
        }

        public string SMTPServer
        {
            get { return this.Read("SMTPServer", "");}
        }

        public string SMTPUser
        {
            get { return this.Read("SMTPUser", ""); }
        }

        public string SMTPPassword
        {
            get { return this.Read("SMTPPassword", ""); }
        }

        public string FromMail
        {
            get { return this.Read("FromMail", "");}
        }
    }

    public static class ApplicationEnvironmentExtension {
        public static string GetStandardCryptoKey(this ApplicationEnvironment appEnvironment)
        {
            // Yields an empty string when the setting is missing.
            return Convert.ToString(appEnvironment.Read("StatandardCryptoKey", ""));
        }
    }
}
