/*
 * Indicator group whose text form is its Nome, e.g. when shown in a list.
 */
namespace Selsato.Analise
{
    public class GrupoIndicador : IndicadorBase
    {
        public override string ToString()
        {
            return this.Nome;
        }
    }
}
