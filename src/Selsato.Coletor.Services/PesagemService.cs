/*
 * Queries and validates weighing records, always restricted to rows whose EnviadoWEB is 0. Date
 * lookups compare day, month and year separately, so the time of day is ignored.
 * validaDadosPesagem runs its checks in a fixed order, shows a warning box for the first one that
 * fails and returns false, returning true only when all pass. Its duplicate check reuses
 * GetByFazendaAndBrincoAndDataComIDDiferente, and its weight ceiling comes from the parameter
 * service for each farm.
 */
using Galrovik;
using Galrovik.Data;
using Galrovik.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace Selsato.Coletor
{
    public class PesagemService : DataService<int, Pesagem>, IPesagemService
    {
        /// <summary>
        /// Builds a new parameter service from the application broker on every read; nothing is
        /// cached.
        /// </summary>
        private IParametroService parametroService
        {
            get
            {
                return ApplicationBroker.Current.CreateParametroService();
            }
        }

        public IList<Pesagem> FindAllByFazenda(int idFaz)
        {
            Filter<Pesagem> Filter = new Filter<Pesagem>(p => p.UIDFazenda == idFaz && p.EnviadoWEB == 0);
            // Oldest weighings come first.
            Filter.AddOrderBy("Data", Galrovik.Data.OrderByDirection.Asc);
            return this.Find(Filter).ToList();
        }

        public IList<Pesagem> FindAllByFazendaAndData(int idFaz, DateTime dataPeso)
        {
            Filter<Pesagem> Filter = new Filter<Pesagem>(p => p.UIDFazenda == idFaz && p.Data.Day ==  dataPeso.Day && p.Data.Month == dataPeso.Month && p.Data.Year == dataPeso.Year && p.EnviadoWEB == 0);
            Filter.AddOrderBy("Data", Galrovik.Data.OrderByDirection.Asc);
            return this.Find(Filter).ToList();
        }

        public Pesagem FindByBrincoAndData(string numero, DateTime dataPeso)
        {
            // Not scoped to a farm, so a record with the same Numero from another farm on that day
            // can be returned.
            Filter<Pesagem> Filter = new Filter<Pesagem>(p => p.Numero == numero && p.Data.Day == dataPeso.Day && p.Data.Month == dataPeso.Month && p.Data.Year == dataPeso.Year && p.EnviadoWEB == 0);
            return this.Find(Filter).FirstOrDefault();
        }
        public Pesagem GetByFazendaAndBrincoAndData(int idFaz, string numero, DateTime dataPesagem)
        {
            Filter<Pesagem> Filter = new Filter<Pesagem>(d => d.UIDFazenda == idFaz && d.Numero == numero && d.Data.Day == dataPesagem.Day && d.Data.Month == dataPesagem.Month && d.Data.Year == dataPesagem.Year && d.EnviadoWEB == 0);
            return this.Find(Filter).ToList().FirstOrDefault();
        }

        public bool validaDadosPesagem(int idFaz, string numero, DateTime dataPesagem, Decimal? peso, int idPesagem, Decimal? ecc)
        {
            // ECC bounds are inclusive: 1 and 10 pass, while 0.5 or 10.5 fail. A null ecc skips
            // the range check entirely.
            int eccMin = 1;//Minimo do ecc
            int eccMax = 10;//Máximo do ecc

            if (String.IsNullOrWhiteSpace(numero))
            {
                MessageBox.Show("Número é um campo obrigatório!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Null and non-positive weights both fail, so 0 and -3 are rejected alike.
            if (peso == null || peso <= 0)
            {
                MessageBox.Show("peso é um campo obrigatório!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (ecc != null && (ecc < eccMin || ecc > eccMax))
            {
                MessageBox.Show($"O valor do ECC não pode ser menor do que { eccMin } e maior que { eccMax }", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Passing the record's own UID as idPesagem keeps an edited weighing from matching
            // itself as a duplicate.
            Pesagem pesagem = this.GetByFazendaAndBrincoAndDataComIDDiferente(idFaz, numero, dataPesagem, idPesagem);
            if (pesagem != null)
            {
                MessageBox.Show("Já existe uma pesagem para esse animal, na data informada!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The maxPeso parameter is read for this farm and converted to decimal; with a ceiling
            // of 500, a weight of 500 passes and 500.1 fails.
            if(peso > Convert.ToDecimal(this.parametroService.getParametroValueByChaveAndFazendaID("maxPeso", idFaz)))
            {
                MessageBox.Show("O peso informado é superior ao limite máximo cadastrado nos parâmetros da pesagem!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Compares the date alone with today, so a time later today still counts as today and
            // only a later day is future.
            if(dataPesagem.Date > DateTime.Today)
            {
                MessageBox.Show("Data futura não permitida!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            
            return true;
        }

        public Pesagem GetByFazendaAndBrincoAndDataComIDDiferente(int idFaz, string numero, DateTime dataPesagem, int idPesagem)
        {
            // Same-day match that ignores the time of day and excludes the UID being validated.
            Filter<Pesagem> Filter = new Filter<Pesagem>(a => a.UIDFazenda == idFaz && a.Numero == numero && a.Data.Day == dataPesagem.Day && a.Data.Month == dataPesagem.Month && a.Data.Year == dataPesagem.Year && a.UID != idPesagem && a.EnviadoWEB == 0);
            return this.Find(Filter).ToList().FirstOrDefault();
        }
    }
}
