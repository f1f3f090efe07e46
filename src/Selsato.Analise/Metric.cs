/*
 * Base for a data-source metric: MakeCommandFunction returns the SQL select fragment that the
 * subclass builds, using Funcao as the expression and Codigo as the column name.
 */
namespace Selsato.Analise
{
    public abstract class Metric
    {
        public FonteDados Source { get; set; }

        public int UID { get; set; }

        public string Tipo { get; set; }

        public string Nome { get; set; }

        public string Codigo { get; set; }

        public string Funcao { get; set; }

        public string Where { get; set; }

        protected abstract string DoMakeCommandFunction();

        public string MakeCommandFunction()
        {
            return DoMakeCommandFunction();
        }
    }
}
