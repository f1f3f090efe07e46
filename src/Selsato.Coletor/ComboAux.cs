using System.Collections.Generic;

namespace Selsato.Coletor
{
    /// <summary>
    /// What a combo hands to an insertion function: its list, the typed value and the electronic
    /// tag typed beside it.
    /// </summary>
    public class ComboAux
    {
        public IList<object> lista { get; set; }

        public string valorRef { get; set; }

        public string valorBrinco { get; set; }
    }
}
