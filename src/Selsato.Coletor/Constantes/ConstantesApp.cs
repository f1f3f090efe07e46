using System;
using System.IO;

namespace Selsato.Coletor.Constantes
{
    public static class ConstantesApp
    {
        /// <summary>
        /// The collector's SQLite file, beside the program; the "Coletor" connection string names
        /// the same file (|DataDirectory| is the program's folder).
        /// </summary>
        public static readonly string pathDB = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Coletor.db");
    }
}
