using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Selsato.Tests
{
    public static class Processos
    {
        /// <summary>
        /// The processes whose command line holds <c>trecho</c> (under Mono every managed program
        /// runs as mono-sgen, so a name lookup finds none).
        /// </summary>
        public static Process[] ComComando(string trecho)
        {
            return Process.GetProcesses().Where(p =>
            {
                try { return File.ReadAllText($"/proc/{p.Id}/cmdline").Contains(trecho); }
                catch (IOException) { return false; }
            }).ToArray();
        }

        /// <summary>Kills the processes whose command line holds <c>trecho</c>, waiting for each to end.</summary>
        public static void Encerrar(string trecho)
        {
            foreach (var processo in ComComando(trecho))
            {
                processo.Kill();
                processo.WaitForExit();
            }
        }
    }
}
