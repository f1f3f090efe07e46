using Galrovik.Data;
using Galrovik.Service;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Linq.Expressions;

namespace Selsato.Coletor
{
    /// <summary>
    /// Serviço interativo com loteprodutos no banco de dados local
    /// </summary>
    public class LoteProdutoService : DataService<int, LoteProduto>, ILoteProdutoService
    {
        /// <summary>
        /// Returns all product batches for the farm, with no sent-status filter and no ordering.
        /// </summary>
        public IList<LoteProduto> FindAllByFazenda(int idFaz)
        {
            var filtro = new Filter<LoteProduto>(p => p.UIDFazenda == idFaz);
            return Find(filtro).ToList();
        }
    }
}
