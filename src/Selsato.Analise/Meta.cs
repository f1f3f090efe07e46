/*
 * Target for an indicator: lower and upper limits valid from a start date, tied to a farm through
 * UIDFazenda so that Indicador can pick targets per farm.
 */
namespace Selsato.Analise
{
    public class Meta
    {
        public int UID { get; set; }
        public System.DateTime InicioVigencia { get; set; }
        public decimal LimiteInferior { get; set; }
        public decimal LimiteSuperior { get; set; }
        public virtual Indicador Indicador { get; set; }
        public int UIDFazenda { get; set; }
    }
}
