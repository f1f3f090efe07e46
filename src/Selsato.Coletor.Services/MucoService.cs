using System.Collections.Generic;
using Galrovik.Data;
using Galrovik.Service;
using System.Linq;

namespace Selsato.Coletor
{

    /// <summary>
    /// Serviço interativo com muco no banco de dados local
    /// </summary>
    public class MucoService : DataService<int, Muco>, IMucoService
    {
        //Cria a lista de muco
        public IList<Muco> FindAll()
        {
            var filtro = new Filter<Muco>();
            filtro.AddOrderBy("descricao");
            return Find(filtro).ToList();
        }
    }
}
