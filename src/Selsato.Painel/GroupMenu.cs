/*
 * One titled group of tiles within the menu JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Selsato.Painel
{
    public class GroupMenu
    {
        public string Title { get; set; }
        public IEnumerable<MenuItem> Items { get; set; }
    }
}
