/*
 * A CRUD controller for Indicador, keyed by its int UID. Indicators are loaded with their Grupo
 * when found and with their Metas when edited. The explicit ICRUDControllerBase.Edit refuses a
 * null model with a warning, so only existing indicators reach the goal editor. SalvarMetas hands
 * an edited indicator to the indicator service.
 */
using Galrovik.UI.MVC;
using System.Linq.Expressions;

namespace Selsato.Analise.Controller
{
    public class IndicadorController : CRUDController<int, Indicador>, ICRUDControllerBase
    {
        /// <summary>
        /// The editor (MetasEdit) edits the goals of an existing indicator: a new one (Novo, a
        /// null model) is refused.
        /// </summary>
        object ICRUDControllerBase.Edit(object model, ViewStyle viewStyle)
        {
            if (model is null)
            {
                Warning("Não é possível incluir um novo indicador. Selecione um indicador e clique em Editar para definir as suas metas.");
                // Returning null opens no editor, so the caller gets nothing to save.
                return null;
            }
            return Edit(model, viewStyle);
        }

        protected override int DoGetUIDValue(Indicador model)
        {
            return model.UID;
        }
        
        protected override Expression<System.Func<Indicador, object>>[] DoGetFindIncludes()
        {
            return new Expression<System.Func<Indicador, object>>[] { p => p.Grupo};
        }

        protected override Expression<System.Func<Indicador, object>>[] DoGetEditIncludes()
        {
            // Edit loads only Metas, the part the goal editor changes; Grupo is not loaded on this
            // path.
            return new Expression<System.Func<Indicador, object>>[] { p => p.Metas };
        }

        #region Metas
        private string MetasEditViewName { get; set; }

        public void SalvarMetas(Indicador indicador)
        {
            // Saving goes to a new service obtained from the current broker, not through the CRUD
            // save path.
            Galrovik.ApplicationBroker.Current.CreateIndicadorService().SalvarMetas(indicador);
        }




        #endregion
    }
}
