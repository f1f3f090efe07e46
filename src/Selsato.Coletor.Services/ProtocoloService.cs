/*
 * Deletes, lists and adds protocols belonging to a farm in the local database, keyed by CdFazenda.
 */
using System.Collections.Generic;
using Galrovik.Data;
using Galrovik.Service;
using System.Linq.Expressions;
using System.Linq;

namespace Selsato.Coletor
{
    /// <summary>
    /// Serviço interativo com protocolos no banco de dados local
    /// </summary>
    public class ProtocoloService : DataService<int, Protocolo>, IProtocoloService
    {
        public void DeletaProtocolosByFazenda(int idFaz)
        {
            var filtro = new Filter<Protocolo>(
                a => a.CdFazenda == idFaz
                );
            Delete(filtro);
        }

        // Cria a lista de Protocolo
        public IList<Protocolo> FindAllByFazenda(int idFaz)
        {
            var filtro = new Filter<Protocolo>(p => p.CdFazenda == idFaz);
            return Find(filtro).ToList();
        }
        /// <summary>
        /// Creates a protocol from aux.valorRef for the current farm taken from ColetorEnvironment
        /// and saves it. It then adds it to the list held by aux.lista and returns that same list,
        /// so the caller's list object changes too.
        /// </summary>
        public IList<object >InsereProtocoloByCombo(ComboAux aux)
        {
            var fazendaAtual = ColetorEnvironment.Current.FazendaCorrente;
            var protocolo = new Protocolo()
            {
                Descricao = aux.valorRef,
                CdFazenda = fazendaAtual.UID,
            };
            Save(protocolo, DataOperation.Create);

            var protocolos = aux.lista;
            protocolos.Add(protocolo);
            return protocolos;
        }
    }
}
