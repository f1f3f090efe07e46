/*
 * Queries and validates a farm's milk-control records through DataService's inherited Find. Each
 * query filters on the farm and on EnviadoWEB == 0. Dates are compared by day, month and year, so
 * the time of day is ignored. validaDadosControle runs its checks in a fixed order, calling the
 * three per-milking lookups in turn, and shows a warning box for the first check that fails.
 */
using Galrovik.Data;
using Galrovik.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Selsato.Coletor
{
    /// <summary>
    /// Milk control records per farm; like the weighings, only records not yet sent to the web
    /// (EnviadoWEB == 0) are listed or counted as duplicates.
    /// </summary>
    public class PesaLeiteService : DataService<int, PesaLeite>, IPesaLeiteService
    {
        public IList<PesaLeite> FindAllByFazenda(int idFaz)
        {
            var filter = new Filter<PesaLeite>(p => p.UIDFazenda == idFaz && p.EnviadoWEB == 0);
            // Sorts by the property named "Data" in ascending order, so records come out in date
            // order; this string must match the property name.
            filter.AddOrderBy("Data", OrderByDirection.Asc);
            return Find(filter).ToList();
        }

        public IList<PesaLeite> FindAllByFazendaAndData(int idFaz, DateTime dataPeso)
        {
            // Comparing day, month and year separately means that records at 08:00 and at 17:30 on
            // the same date both match dataPeso.
            var filter = new Filter<PesaLeite>(p => p.UIDFazenda == idFaz && p.Data.Day == dataPeso.Day && p.Data.Month == dataPeso.Month && p.Data.Year == dataPeso.Year && p.EnviadoWEB == 0);
            filter.AddOrderBy("Data", OrderByDirection.Asc);
            return Find(filter).ToList();
        }

        public PesaLeite GetByFazendaAndBrincoAndData(int idfaz, string numero, DateTime dataPesaLeite)
        {
            // Returns the first unsent record for this animal number on that date, or null.
            var filter = new Filter<PesaLeite>(l => l.UIDFazenda == idfaz && l.Numero == numero && l.Data.Day == dataPesaLeite.Day && l.Data.Month == dataPesaLeite.Month && l.Data.Year == dataPesaLeite.Year && l.EnviadoWEB == 0);
            return Find(filter).FirstOrDefault();
        }

        /// <summary>
        /// Stops at the first failed check with one warning: number, at least one milking, ECC
        /// within 1 to 10, each milking given not already recorded for the animal that day, no
        /// future date.
        /// </summary>
        public bool validaDadosControle(int idFaz, string numero, DateTime dataControle, decimal? ord1, decimal? ord2, decimal? ord3, decimal? total, int idControle, decimal? ecc)
        {
            // Rejects whitespace-only numbers as well as null or empty ones.
            if (string.IsNullOrWhiteSpace(numero))
            {
                MessageBox.Show(Mensagens.MSG0011, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // One milking is enough to pass: ord1 null, ord2 8.5 and ord3 null gets through this
            // check.
            if (ord1 == null && ord2 == null && ord3 == null)
            {
                MessageBox.Show(Mensagens.MSG0010, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // ECC is optional, and when given the range is inclusive: 1 and 10 pass, while 0.5 or
            // 10.5 are rejected.
            if (ecc != null && (ecc < 1 || ecc > 10))
            {
                MessageBox.Show(Mensagens.MSG0073, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Passing idControle keeps the record being edited from matching itself. For example,
            // if unsent record UID 7 already has Peso1 12 on the same date, a new entry with ord1
            // 10 and a different UID finds record 7 and fails with MSG0033.
            if (GetByFazendaAndBrincoAndDataAndOrd1ComIDDiferente(idFaz, numero, dataControle, ord1, idControle) != null)
            {
                MessageBox.Show(Mensagens.MSG0033, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (GetByFazendaAndBrincoAndDataAndOrd2ComIDDiferente(idFaz, numero, dataControle, ord2, idControle) != null)
            {
                MessageBox.Show(Mensagens.MSG0035, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (GetByFazendaAndBrincoAndDataAndOrd3ComIDDiferente(idFaz, numero, dataControle, ord3, idControle) != null)
            {
                MessageBox.Show(Mensagens.MSG0036, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Comparing .Date with DateTime.Today ignores the time. Because this runs after the
            // duplicate checks, a future date that is also a duplicate shows the duplicate
            // warning.
            if (dataControle.Date > DateTime.Today)
            {
                MessageBox.Show(Mensagens.MSG0051, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The Ord lookups return null when that milking is not given; otherwise another unsent
        /// record of the animal that day that already holds it.
        /// </summary>
        public PesaLeite GetByFazendaAndBrincoAndDataAndOrd1ComIDDiferente(int idFaz, string numero, DateTime dataControle, decimal? ord1, int idControle)
        {
            // A record counts as already holding milking 1 when its Peso1 is not null, whatever
            // its value.
            if (ord1 == null)
                return null;
            var filter = new Filter<PesaLeite>(a => a.UIDFazenda == idFaz && a.Numero == numero && a.Data.Day == dataControle.Day && a.Data.Month == dataControle.Month && a.Data.Year == dataControle.Year && a.Peso1 != null && a.UID != idControle && a.EnviadoWEB == 0);
            return Find(filter).FirstOrDefault();
        }

        public PesaLeite GetByFazendaAndBrincoAndDataAndOrd2ComIDDiferente(int idFaz, string numero, DateTime dataControle, decimal? ord1, int idControle)
        {
            // Here the parameter ord1 carries the second milking passed by validaDadosControle,
            // and the filter tests Peso2.
            if (ord1 == null)
                return null;
            var filter = new Filter<PesaLeite>(a => a.UIDFazenda == idFaz && a.Numero == numero && a.Data.Day == dataControle.Day && a.Data.Month == dataControle.Month && a.Data.Year == dataControle.Year && a.Peso2 != null && a.UID != idControle && a.EnviadoWEB == 0);
            return Find(filter).FirstOrDefault();
        }

        public PesaLeite GetByFazendaAndBrincoAndDataAndOrd3ComIDDiferente(int idFaz, string numero, DateTime dataControle, decimal? ord1, int idControle)
        {
            // Here ord1 carries the third milking, and the filter tests Peso3.
            if (ord1 == null)
                return null;
            var filter = new Filter<PesaLeite>(a => a.UIDFazenda == idFaz && a.Numero == numero && a.Data.Day == dataControle.Day && a.Data.Month == dataControle.Month && a.Data.Year == dataControle.Year && a.Peso3 != null && a.UID != idControle && a.EnviadoWEB == 0);
            return Find(filter).FirstOrDefault();
        }
    }
}
