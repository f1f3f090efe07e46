/*
 * Describes one tile read from the menu JSON and resolves what it should launch. A plain target or
 * a URL is returned as is. With a product code, the target is taken as relative to the product's
 * install folder found in the registry.
 */
using Newtonsoft.Json;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Selsato.Painel
{
    public class MenuItem 
    {
        public string Title { get; set; }
        public string DownloadUrl { get; set; }
        public string Tooltip { get; set; }
        public string ImagePath { get; set; }
        public string BackgroundColor { get; set; }
        public MenuItemSize Size { get; set; }
        public string ProductCode { get; set; }
        public string Target { get; set; }

        static string[] SUrlStart = new string[]
        {
            "http://",
            "https://"
        };

        private bool TargetIsUrl
        {
            get
            {
                string target = Target?.ToLower()?.Trim();
                return target != null ? SUrlStart.Any((us) => target.StartsWith(us)) : false;
            }
        }

        /// <summary>
        /// Example: Target bin\app.exe with an install folder of C:\Prog gives C:\Prog\bin\app.exe.
        /// Null comes back when the product is not found or that file does not exist.
        /// </summary>
        public string GetTargetPath()
        {
            if (string.IsNullOrEmpty(Target) || TargetIsUrl || string.IsNullOrEmpty(ProductCode))
                return Target;


            string installDirectory = ApplicationEnvironment.GetInstallDirectoryFromProductCode(ProductCode);

            string localTargetExe = installDirectory != null ? Path.Combine(installDirectory, Target) : null;

            if(localTargetExe == null || !File.Exists(localTargetExe))
            {
                return null;
            }

            return localTargetExe;
        }
    }
}
