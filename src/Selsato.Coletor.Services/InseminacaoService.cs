/*
 * Queries and validates insemination records for a farm. It only looks at records still pending
 * upload (EnviadoWEB == 0) and matches dates by calendar day. validaDadosInseminacao checks its
 * inputs in a fixed order, shows a warning for the first one that fails and returns false. It
 * saves nothing itself; callers decide what to do with the result.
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
    public class InseminacaoService : DataService<int, Inseminacao>, IInseminacaoService
    {
        private IParametroService parametroService => ApplicationBroker.Current.CreateParametroService();

        /// <summary>
        /// No order is set here, so the rows come back in whatever order Find returns them.
        /// </summary>
        public IList<Inseminacao> FindAllByFazenda(int idFaz)
        {
            var filter = new Filter<Inseminacao>(p => p.UIDFazenda == idFaz && p.EnviadoWEB == 0);
            return Find(filter).ToList();
        }

        public IList<Inseminacao> FindAllByFazendaAndData(int idFaz, DateTime dataInseminacao)
        {
            var filter = new Filter<Inseminacao>(p => p.UIDFazenda == idFaz && p.Data.Day == dataInseminacao.Day && p.Data.Month == dataInseminacao.Month && p.Data.Year == dataInseminacao.Year && p.EnviadoWEB == 0);
            return Find(filter).ToList();
        }

        /// <summary>
        /// Matches the animal number on the given calendar day. When more than one record matches,
        /// the first one Find returns is used.
        /// </summary>
        public Inseminacao GetByFazendaAndBrincoAndData(int idfaz, string numero, DateTime dataPesaLeite)
        {
            var filter = new Filter<Inseminacao>(l => l.UIDFazenda == idfaz && l.Numero == numero && l.Data.Day == dataPesaLeite.Day && l.Data.Month == dataPesaLeite.Month && l.Data.Year == dataPesaLeite.Year && l.EnviadoWEB == 0);
            return Find(filter).ToList().FirstOrDefault();
        }

        /// <summary>
        /// idInseminacao excludes the record being edited, so that record is not reported as its
        /// own duplicate.
        /// </summary>
        public Inseminacao GetByFazendaAndBrincoAndDataComIDDiferente(int idFaz, string numero, DateTime dataInseminacao, int idInseminacao)
        {
            var filter = new Filter<Inseminacao>(a => a.UIDFazenda == idFaz && a.Numero == numero && a.Data.Day == dataInseminacao.Day && a.Data.Month == dataInseminacao.Month && a.Data.Year == dataInseminacao.Year && a.UID != idInseminacao && a.EnviadoWEB == 0);
            return Find(filter).ToList().FirstOrDefault();
        }

        public bool validaDadosInseminacao(int idFaz, string numero, string reprodutor, DateTime dataInseminacao, int idInseminacao, decimal? ecc)
        {
            if (string.IsNullOrWhiteSpace(numero))
            {
                MessageBox.Show(Mensagens.MSG0011, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (string.IsNullOrWhiteSpace(reprodutor))
            {
                MessageBox.Show(Mensagens.MSG0044, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // A null score skips this check. A given score must lie between 1 and 10 inclusive;
            // for example 1 and 10 pass, while 0.5 and 10.5 fail with MSG0073.
            if (ecc != null && (ecc < 1 || ecc > 10))
            {
                MessageBox.Show(Mensagens.MSG0073, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (reprodutor == "" || reprodutor == null)
            {
                MessageBox.Show(Mensagens.MSG0043, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Allows one pending record per farm, animal number and day, so a second insemination
            // of the same animal on the same day fails here.
            if (GetByFazendaAndBrincoAndDataComIDDiferente(idFaz, numero, dataInseminacao, idInseminacao) != null)
            {
                MessageBox.Show(Mensagens.MSG0041, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // DateTime.Today carries no time part, so the date alone is compared: a time later
            // today passes and any later day fails this check.
            if (dataInseminacao.Date > DateTime.Today)
            {
                MessageBox.Show(Mensagens.MSG0051, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
    }
}
