/*
 * Singleton with a fixed expiry date; Expirou returns true only once today is later than that
 * date, so it still returns false on the day itself.
 */
using System;

namespace Selsato.Analise
{
    public sealed class ControleValidade
    {
        static readonly ControleValidade SCurrent = new ControleValidade();

        public static ControleValidade Current { get { return SCurrent; } }

        public DateTime DataValidade { get; } = new DateTime(2023, 1, 31);

        ControleValidade()
        {
        }

        public bool Expirou()
        {
            return DataValidade < DateTime.Today;
        }
    }
}
