/*
 * Looks up and deletes a farm's products through DataService's Find and Delete, keyed by farm or
 * by the long UID.
 */
using Galrovik.Data;
using Galrovik.Service;
using System.Collections.Generic;
using System.Linq;

namespace Selsato.Coletor
{
    public class ProdutoService : DataService<int, Produto>, IProdutoService
    {
        public IList<Produto> FindAllByFazenda(int idFaz)
        {
            var filter = new Filter<Produto>(p => p.UIDFazenda == idFaz);
            return Find(filter).ToList();
        }

        public Produto GetById(long UId)
        {
            var filter = new Filter<Produto>(p => p.UID == UId);
            // ToList materialises every match before FirstOrDefault takes the first, or null when
            // there is none.
            return Find(filter).ToList().FirstOrDefault();
        }

        public void DeletaProdutosByFazenda(int idFazenda)
        {
            var filter = new Filter<Produto>(a => a.UIDFazenda == idFazenda);
            // Removes every product row of the farm with a single filtered Delete.
            Delete(filter);
        }

        public Produto FindByUId(long Uid)
        {
            var filter = new Filter<Produto>(a => a.UID == Uid);
            Produto objeto = null;
            // When the filter reports itself empty, the query is skipped and null is returned.
            if (!filter.IsEmpty)
            {
                objeto = Find(filter).FirstOrDefault();
            }
            return objeto;
        }

    }
}
