using System.Collections.Generic;
using Galrovik.Data;
using Galrovik.Service;
using System.Linq.Expressions;
using System.Linq;

namespace Selsato.Coletor
{
    /// <summary>
    /// Serviço interativo com raças no banco de dados local
    /// </summary>
    public class RacaService : DataService<int, Raca>, IRacaService
    {
        //Cria a lista de raças
        public IList<Raca> FindAll()
        {
            var filtro = new Filter<Raca>();
            filtro.AddOrderBy("descricao");
            return Find(filtro).ToList();
        }

        //Pesquisa a raça da fazenda
        public Raca GetById(int? UId)
        {
            var filtro = new Filter<Raca>(p => p.UID == UId);
            return Find(filtro).ToList().FirstOrDefault();
        }
    }
}
