using System.Linq;
using Galrovik.Data;

namespace Selsato.Analise.Service
{
    public partial class GrupoIndicadorService
    {
        /// <summary>
        /// Null when no group has the given code.
        /// </summary>
        public GrupoIndicador FindByCodigo(string codigo)
        {
            Filter<GrupoIndicador> filtro = new Filter<GrupoIndicador>(g => g.Codigo == codigo);

            return this.Find(filtro).FirstOrDefault();
        }
    }
}
