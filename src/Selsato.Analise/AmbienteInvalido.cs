/*
 * Environment marked not valid, whose name is the database file name (e.g. C:\data\x.db gives
 * x.db), with Error holding the related exception.
 */
using System;
using System.IO;

namespace Selsato.Analise
{
    public class AmbienteInvalido : Ambiente
    {
        public override bool IsValid
        {
            get
            {
                return false;
            }
        }

        public override string Nome
        {
            get
            {
                return Path.GetFileName(DataBasePath);
            }
        }

        public Exception Error { get; set; }
    }
}
