/*
 * Looks up diagnosis records for a farm that are still unsent (EnviadoWEB == 0), always ordered by
 * Data, and validates a diagnosis before it is stored. Dates are matched by day, month and year,
 * so the time of day never affects a match. validaDadosDiagnostico runs its checks in a fixed
 * order, shows a warning box for the first failure and stops there. Its duplicate check relies on
 * GetByFazendaAndBrincoAndDataComIDDiferente.
 */
using Galrovik.Data;
using Galrovik.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Selsato.Coletor
{
    public class DiagnosticoService : DataService<int, Diagnostico>, IDiagnosticoService
    {
        #region IDiagnosticoService Members

        public IList<Diagnostico> FindAllByFazenda(int idFaz)
        {
            var filter = new Filter<Diagnostico>(p => p.UIDFazenda == idFaz && p.EnviadoWEB == 0);
            filter.AddOrderBy("Data");
            return Find(filter).ToList();
        }

        public IList<Diagnostico> FindAllByFazendaAndData(int idFaz, DateTime dataDiag)
        {
            // Comparing Day, Month and Year separately matches any time on that date. For example,
            // records at 08:00 and 17:30 on the same day both match a dataDiag of that day.
            var filter = new Filter<Diagnostico>(p => p.UIDFazenda == idFaz && p.Data.Day == dataDiag.Day && p.Data.Month == dataDiag.Month && p.Data.Year == dataDiag.Year && p.EnviadoWEB == 0);
            filter.AddOrderBy("Data");
            return Find(filter).ToList();
        }

        public Diagnostico GetByFazendaAndBrincoAndData(int idFaz, string numero, DateTime dataDiag)
        {
            var filter = new Filter<Diagnostico>(d => d.UIDFazenda == idFaz && d.Numero == numero && d.Data.Day == dataDiag.Day && d.Data.Month == dataDiag.Month && d.Data.Year == dataDiag.Year && d.EnviadoWEB == 0);
            filter.AddOrderBy("Data");
            // When several records match, the one with the earliest Data is returned. When none
            // match, the result is null.
            return Find(filter).ToList().FirstOrDefault();
        }

        /// <summary>
        /// Returns true only if every check passes. A null ecc skips the range check, and both
        /// bounds are inclusive: 1 and 10 pass, while 0.5 and 10.5 fail.
        /// </summary>
        public bool validaDadosDiagnostico(int idFaz, string numero, DateTime dataDiagnostico, string resultado, int idDiagnostico, decimal? ecc)
        {
            int minecc = 1;
            int maxecc = 10;
           

            if (String.IsNullOrWhiteSpace(numero))
            {
                MessageBox.Show("Número é um campo obrigatório!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else if (resultado == null)
            {
                MessageBox.Show("Escolha um resultado para o diagnóstico", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else if (ecc != null && (ecc < minecc || ecc > maxecc))
            {
                MessageBox.Show("O valor do ECC não pode ser menor do que "+ minecc + " e maior que "+ maxecc + "", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else if (GetByFazendaAndBrincoAndDataComIDDiferente(idFaz, numero, dataDiagnostico, resultado, idDiagnostico) != null)
            {
                // A diagnosis counts as a duplicate only if it has the same animal number, date
                // and resultado on a different UID.
                MessageBox.Show("Já existe um diagnóstico para esse animal, na data informada!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else if (dataDiagnostico.Date > DateTime.Today)
            {
                // Only the date parts are compared, so any time today passes and any time tomorrow
                // fails.
                MessageBox.Show("Data futura não permitida!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Filtering on UID != idDiagnostico keeps the record being edited from being reported as
        /// its own duplicate.
        /// </summary>
        public Diagnostico GetByFazendaAndBrincoAndDataComIDDiferente(int idFaz, string numero, DateTime dataDiagnostico, string resultado, int idDiagnostico)
        {
            var filter = new Filter<Diagnostico>(a => a.UIDFazenda == idFaz
                && a.Numero == numero
                && a.Data.Day == dataDiagnostico.Day
                && a.Data.Month == dataDiagnostico.Month
                && a.Data.Year == dataDiagnostico.Year
                && a.Resultado == resultado
                && a.UID != idDiagnostico
                && a.EnviadoWEB == 0
                );

            filter.AddOrderBy("Data");
            return Find(filter).ToList().FirstOrDefault();
        }

        #endregion
    }
}
