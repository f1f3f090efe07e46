/*
 * Calculated metric written as "Funcao Codigo", the expression followed by its alias, used by
 * MakeFatoCommandText.
 */
namespace Selsato.Analise
{
    public class MetricaCalculada : Metric
    {
        protected override string DoMakeCommandFunction()
        {           
            return this.Funcao + " " + this.Codigo;
        }
    }
}
