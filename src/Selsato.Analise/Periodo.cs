/*
 * Date range with start and end. The single-date constructor makes a period whose start and end
 * are both that date.
 */
using System;

namespace Selsato.Analise
{
    public class Periodo
    {
        public Periodo(DateTime dataInicio, DateTime dataFim)
        {
            DataInicio = dataInicio;
            DataFim = dataFim;
        }
        public Periodo(DateTime data) : this(data, data) { }
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
    }
}
