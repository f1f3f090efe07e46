/*
 * Root of the menu JSON: title, background and groups of tiles. RowCount stays 3 when the file
 * omits it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Selsato.Painel
{
    public class MainMenu
    {
        public string Title { get; set; }
        public string BackgroundColor { get; set; }
        public string BackgroundImage { get; set; }
        public string DownloadUrl { get; set; }
        public IEnumerable<GroupMenu> Groups { get; set; }
        public int RowCount { get; set; } = 3;
    }
}
