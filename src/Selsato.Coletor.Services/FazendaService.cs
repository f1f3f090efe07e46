/*
 * Looks up farm records through the inherited Find and Save, filtering by UID, by UID plus
 * AtividadePecuaria, or by nothing and ordering by Nome. The key update reloads the farm by UID,
 * overwrites Chave, saves it as an update and then puts that object into the environment's current
 * farm, so the session sees the new key.
 */
using Galrovik.Data;
using Galrovik.Service;
using System.Collections.Generic;
using System.Linq;

namespace Selsato.Coletor
{
    public class FazendaService : DataService<int, Fazenda>, IFazendaService
    {

        public Fazenda FindByUId(int Uid)
        {
            Filter<Fazenda> Filter = new Filter<Fazenda>(a => a.UID == Uid);
            return this.Find(Filter).FirstOrDefault();
        }

        public Fazenda FindByUIdAndAtividade(int Uid, string atividade)
        {
            Filter<Fazenda> Filter = new Filter<Fazenda>(a => a.UID == Uid && a.AtividadePecuaria == atividade);
            return this.Find(Filter).FirstOrDefault();
        }

        public IList<Fazenda> FindAll()
        {
            Filter<Fazenda> filter = new Filter<Fazenda>();
            filter.AddOrderBy("Nome", Galrovik.Data.OrderByDirection.Asc);
            return this.Find(filter).ToList();
        }

        public int GetTotalFazendas()
        {
            // Counts by loading every farm into a list, so the cost grows with the table size.
            return this.FindAll().Count;
        }

        public void atualizaChaveFazenda(Fazenda fazenda)
        {
            this.atualizaChaveFazenda(fazenda.UID, fazenda.Chave);
        }
        public void atualizaChaveFazenda(int idFaz, string chave)
        {
            // A farm with this UID must exist; if none matches, FindByUId returns null and the
            // next line throws NullReferenceException.
            Fazenda fazenda = this.FindByUId(idFaz);
            fazenda.Chave = chave;

            this.Save(fazenda, DataOperation.Update);
            ColetorEnvironment.Current.FazendaCorrente = fazenda; // Atualiza fazenda corrente na sessão
        }
    }
}
