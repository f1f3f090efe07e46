/*
 * Records and validates weaning entries for a farm's animals. validaDadosDesmama first rejects a
 * date already used by another unsent entry for the same farm and animal number, found through
 * GetByFazendaAndBrincoAndDataComIDDiferente. It then rejects future dates, showing a warning box
 * and returning false at the first failure. insereDesmama does not call the validation itself.
 */
using Galrovik.Data;
using Galrovik.Service;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace Selsato.Coletor
{
    public class DesmamaService : DataService<int, Desmama>, IDesmamaService
    {
        // Insere uma Desmama na tabela
        public void insereDesmama(int idFaz, string numero, DateTime dataDesmama, string observacao)
        {
            var DesmamaNovo = new Desmama
            {
                UIDFazenda = idFaz,
                Numero = numero,
                Data = dataDesmama,
                Observacao = observacao,
            };
            Save(DesmamaNovo, DataOperation.Create);
        }

        // Faz a validação dos Dados da desmama
        public bool validaDadosDesmama(int idFaz, string numero, DateTime dataDesmama, int idDesmama)
        {
            // The entry's own UID is passed so that editing an entry does not collide with itself.
            if (GetByFazendaAndBrincoAndDataComIDDiferente(idFaz, numero, dataDesmama, idDesmama) != null)
            {
                MessageBox.Show("Já existe um lançamento de desmama para esse animal, na data informada!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Compares the date alone with DateTime.Today, so a time later today still counts as
            // today; any later day is rejected.
            if(dataDesmama.Date > DateTime.Today)
            {
                MessageBox.Show("Data futura não permitida!", "Coletor SELSATO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        public Desmama GetByFazendaAndBrincoAndDataComIDDiferente(int idFaz, string numero, DateTime dataDesmama, int idDesmama)
        {
            // Day, month and year are compared separately, so entries at 08:00 and 17:00 on the
            // same day match, and only entries with EnviadoWEB 0 count.
            var filtro = new Filter<Desmama>(a => a.UIDFazenda == idFaz && a.Numero == numero && a.Data.Day == dataDesmama.Day && a.Data.Month == dataDesmama.Month && a.Data.Year == dataDesmama.Year && a.UID != idDesmama && a.EnviadoWEB == 0);

            return Find(filtro).ToList().FirstOrDefault();
        }
    }
}
