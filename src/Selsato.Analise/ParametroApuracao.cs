/*
 * Carries the indicator and environment for a computation. Both constructor arguments must be
 * non-null, and the environment-only constructor supplies a blank Indicador so the indicator is
 * set from the start.
 */
using System;

namespace Selsato.Analise
{
    public class ParametroApuracao
    {
        public ParametroApuracao(IndicadorBase indicador, Ambiente ambiente)
        {
            this.Indicador = indicador ?? throw new ArgumentNullException("indicador");
            this.Ambiente = ambiente ?? throw new ArgumentNullException("ambiente");
        }

        public ParametroApuracao(Ambiente ambiente) : this(new Indicador(), ambiente)
        {
        }

        public IndicadorBase Indicador { get; set; }
        public Ambiente Ambiente { get; set; }
    }
}
