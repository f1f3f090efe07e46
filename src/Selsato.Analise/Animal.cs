/*
 * Data holder for an animal and its breeding record; TipoReproducao starts as a new instance, so
 * it is not null unless null is assigned.
 */
using System;

namespace Selsato.Analise
{
    public class Animal
    {
        public int UID { get; set; }

        public string Numero { get; set; }

        public string Nome { get; set; }
                
        public DateTime DataCobertura { get; set; }

        public string GrauSangue { get; set; }

        public string NomeReprodutor { get; set; }

        public TipoReproducao TipoReproducao { get; set; } = new TipoReproducao();
    }
}
