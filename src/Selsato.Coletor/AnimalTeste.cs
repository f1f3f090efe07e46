/*
 * Plain data holder pairing an integer id with a settable DateTime value.
 */
using System;

namespace Selsato.Coletor
{
    public class AnimalTeste
    {
        public int id { get; set; }
        public DateTime ultimaPesagem { get; set; }
    }
}
