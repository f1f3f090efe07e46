using Galrovik.UI.MVC;
using System.Linq.Expressions;

namespace Selsato.Analise.Controller
{
    /// <summary>
    /// CRUD for indicators keyed by their integer UID.
    /// </summary>
    public class IndicadorController : CRUDController<int, Indicador>
    {
        protected override int DoGetUIDValue(Indicador model)
        {
            return model.UID;
        }
        
        /// <summary>
        /// Find loads each indicator's group; edit loads its targets instead, so the group is not
        /// included while editing.
        /// </summary>
        protected override Expression<System.Func<Indicador, object>>[] DoGetFindIncludes()
        {
            return new Expression<System.Func<Indicador, object>>[] { p => p.Grupo};
        }

        protected override Expression<System.Func<Indicador, object>>[] DoGetEditIncludes()
        {
            return new Expression<System.Func<Indicador, object>>[] { p => p.Metas };
        }

        #region Metas
        private string MetasEditViewName { get; set; }

        public void SalvarMetas(Indicador indicador)
        {
            Galrovik.ApplicationBroker.Current.CreateIndicadorService().SalvarMetas(indicador);
        }




        #endregion
    }
}
