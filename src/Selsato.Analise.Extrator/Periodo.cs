/*
 * Lookback periods and execution status values. Periodo turns a reference date into a start date;
 * TipoPeriodo's values are the characters the job factories read from a template.
 */
using System;
using System.ComponentModel;

namespace Selsato.Analise.Extrator
{
    public class Periodo
    {
        public TipoPeriodo Tipo { get; set; }
        public int Intervalo { get; set; }

        /// <summary>
        /// Subtracts Intervalo units: Meses with 3 gives three months before, Anos with 2 two years
        /// before. AddMonths clamps the day, so the 31st minus one month into a 30-day month gives
        /// the 30th. Any other Tipo throws.
        /// </summary>
        public DateTime GetDataInicio(DateTime dataReferencia)
        {
            switch (Tipo)
            {
                case TipoPeriodo.Anos:
                    return dataReferencia.AddYears(Intervalo * -1);
                case TipoPeriodo.Meses:
                    return dataReferencia.AddMonths(Intervalo * -1);
            }
            throw new Exception("Tipo de periodo desconhecido.");
        }
    }

    public enum TipoPeriodo
    {
        Meses = 'M',
        Anos = 'A'
    }

    /// <summary>
    /// The aliases share the four values 0 to 3.
    /// </summary>
    public enum StatusExecucao
    {
        [Description("Pendente")]
        Pendende = 0,
        [Description("Em andamento")]
        Processando = 1,
        [Description("Concluído")]
        FinalizadaSucesso = 2,
        [Description("Erro")]
        FinalizadaErro = 3,
        [Description("Pendente")]
        Pendente = Pendende,
        [Description("Pendente")]
        NaoExecutado = Pendende,
        [Description("Em andamento")]
        Executando = Processando,
        [Description("Concluído")]
        Sucesso = FinalizadaSucesso,
        [Description("Concluído")]
        ExecutadoComSucesso = FinalizadaSucesso,
        [Description("Erro")]
        Erro = FinalizadaErro,
        [Description("Erro")]
        ErroExecucao = FinalizadaErro
    }

}
