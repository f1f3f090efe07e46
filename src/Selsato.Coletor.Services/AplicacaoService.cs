/*
 * Reads and writes application records, each holding a farm, product, dose, animal number,
 * electronic tag and date. It only looks at records with EnviadoWEB == 0. Both insert and edit
 * call validaDadosAplicacao first. That method shows a warning box for the first rule that fails
 * and returns false, in which case nothing is saved. Dates are matched by day, month and year, so
 * the time of day is ignored.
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
    public class AplicacaoService : DataService<int, Aplicacao>, IAplicacaoService
    {
        public IList<Aplicacao> FindAllByFazenda(int idFaz)
        {
            // Returns only the farm's pending records, oldest first by Data.
            Filter<Aplicacao> filter = new Filter<Aplicacao>(p => p.UIDFazenda == idFaz && p.EnviadoWEB == 0);
            filter.AddOrderBy("Data", OrderByDirection.Ascending);
            return Find(filter).ToList();
        }

        public IList<Aplicacao> FindAllByFazendaAndData(int idFaz, DateTime dataAplic)
        {
            // Day, month and year are compared separately, so a record at any time on that
            // calendar day matches.
            var filter = new Filter<Aplicacao>(p => p.UIDFazenda == idFaz && p.Data.Day == dataAplic.Day && p.Data.Month == dataAplic.Month && p.Data.Year == dataAplic.Year && p.EnviadoWEB == 0);
            filter.AddOrderBy("Data", OrderByDirection.Ascending);
            return Find(filter).ToList();
        }

        public bool insereAplicacao(int idFaz, Produto produto, decimal? doseAplicacao, string numero, string brincoEletr, DateTime dataAplicacao)
        {
            // Passing -1 as idAplicacao means the duplicate check excludes no record, unless some
            // record has UID -1.
            if (!validaDadosAplicacao(idFaz, produto, doseAplicacao, numero, dataAplicacao, -1))
            {
                return false;
            }

            // At this point validation has already rejected a null or zero dose, so
            // Convert.ToDecimal gets a real value.
            var aplicacao = new Aplicacao
            {
                UIDFazenda = idFaz,
                UIDProduto = produto.UID,
                Dose = Convert.ToDecimal(doseAplicacao),
                Numero = numero,
                BrincoEletronico = brincoEletr,
                Data = dataAplicacao
            };
            Save(aplicacao, DataOperation.Insert);

            return true;
        }

        public bool editaAplicacao(Aplicacao aplicacao)
        {
            // The product is loaded again by its UID for validation, and the record's own UID is
            // passed so the record is not counted as a duplicate of itself.
            if (!validaDadosAplicacao(aplicacao.UIDFazenda, ApplicationBroker.Current.CreateProdutoService().FindByUId(aplicacao.UIDProduto), aplicacao.Dose, aplicacao.Numero, aplicacao.Data, aplicacao.UID))
            {
                return false;
            }
            Save(aplicacao, DataOperation.Update);

            return true;
        }

        /// <summary>
        /// The rules run in order: number, product, dose, duplicate, future date. Only the first
        /// failure is reported; for example, a blank number with no product shows only MSG0011.
        /// </summary>
        public bool validaDadosAplicacao(int idFaz, Produto produto, decimal? doseAplicacao, string numero, DateTime dataAplicacao, int idAplicacao)
        {
            if (string.IsNullOrWhiteSpace(numero))
            {
                MessageBox.Show(Mensagens.MSG0011, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (produto == null)
            {
                MessageBox.Show(Mensagens.MSG0022, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // An edited record holds no null dose, so 0 also counts as missing.
            if (doseAplicacao == null || doseAplicacao == 0)
            {
                MessageBox.Show(Mensagens.MSG0023, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // A duplicate is another pending record with the same farm, animal number, product and
            // calendar day.
            if (GetByFazendaAndBrincoAndDataAndProdutoComIDDiferente(idFaz, numero, dataAplicacao, produto.UID, idAplicacao) != null)
            {
                MessageBox.Show(Mensagens.MSG0032, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Only the date is compared with today, so a time later today passes and any later day
            // fails.
            if (dataAplicacao.Date > DateTime.Today)
            {
                MessageBox.Show(Mensagens.MSG0051, Mensagens.MSG0006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        public Aplicacao GetByFazendaAndBrincoAndDataAndProdutoComIDDiferente(int idFaz, string numero, DateTime dataAplicacao, long idProduto, int idAplicacao)
        {
            var filter = new Filter<Aplicacao>(a => a.UIDFazenda == idFaz && a.Numero == numero && a.Data.Day == dataAplicacao.Day && a.Data.Month == dataAplicacao.Month && a.Data.Year == dataAplicacao.Year && a.UIDProduto == idProduto && a.UID != idAplicacao && a.EnviadoWEB == 0);
            // ToList loads every match before the first one is taken.
            return Find(filter).ToList().FirstOrDefault();
        }

        public Aplicacao GetAplicaByBrincoAndFazenda(int idFaz, string numero, DateTime dataAplicacao)
        {
            var filter = new Filter<Aplicacao>(a => a.UIDFazenda == idFaz && a.Numero == numero && a.Data.Day == dataAplicacao.Day && a.Data.Month == dataAplicacao.Month && a.Data.Year == dataAplicacao.Year && a.EnviadoWEB == 0);
            return Find(filter).FirstOrDefault();
        }
    }
}
