/*
 * Binds the untyped CRUD workflow of CRUDControllerBase to one model type and identifier type,
 * using pull and push services that ApplicationBroker creates under DataServiceName. Subclasses
 * must supply DoGetUIDValue, which drives both new-record detection and lookup. They may also add
 * filter conditions and related-data includes. Base-class calls arrive through the Do* overrides,
 * which cast their object arguments to TModel.
 */
using Galrovik.Data;
using Galrovik.Service;
using Galrovik.Feedback;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Galrovik.UI.MVC
{
    public abstract class CRUDController<TUID, TModel> : CRUDControllerBase,
        ICRUDController<TModel>
        where TModel : class
    {
        protected abstract TUID DoGetUIDValue(TModel model);

        #region Overrides
        protected override object DoCreateModel()
        {
            return ReflectionHelper.Create<TModel>(typeof(TModel));
        }

        /// <summary>
        /// Reloads the record by its identifier with the edit includes, so the editor gets related
        /// data that a list entry may lack.
        /// </summary>
        protected override object DoFindByUid(object model)
        {
            var servicePull = CreateServicePull();
            return servicePull.FindByUId(GetUIDValue((TModel)model), DoGetEditIncludes());
        }

        protected override void DoDelete(object model)
        {
            var servicePush = CreateServicePush();
            servicePush.Save((TModel)model, DataOperation.Delete);
        }

        /// <summary>
        /// The as cast yields null for a model of another type. Example: an int id of 0 gives "0"
        /// and counts as new, an id of 15 gives "15" and counts as existing, and a null id also
        /// counts as new.
        /// </summary>
        protected override bool DoIsNew(object model)
        {
            var v = DoGetUIDValue(model as TModel);

            return v is null || Convert.ToString(v) == "0";
        }

        /// <summary>
        /// Insert or Update is chosen for each model by IsNew, and the whole set goes to a single
        /// Save call. Select is lazy, so IsNew runs when the service enumerates dm.
        /// </summary>
        protected override void DoSave(params object[] models)
        {
            IEnumerable<DataModel<TUID, TModel>> dm = models.Cast<TModel>().Select(m => new DataModel<TUID, TModel>()
            {
                CurrentModel = m,
                Operation = IsNew(m) ? DataOperation.Insert : DataOperation.Update
            });

            var servicePush = CreateServicePush();
            servicePush.Save(dm);
        }
        #endregion

        /// <summary>
        /// Each call creates a new service from the broker, and nothing is cached on the
        /// controller.
        /// </summary>
        protected IServicePull<TUID, TModel> CreateServicePull()
        {
            return ApplicationBroker.Current.Create<IServicePull<TUID, TModel>>(DataServiceName);
        }

        protected IServicePush<TUID, TModel> CreateServicePush()
        {
            return ApplicationBroker.Current.Create<IServicePush<TUID, TModel>>(DataServiceName);
        }

        protected TUID GetUIDValue(TModel model)
        {
            return DoGetUIDValue(model);
        }

        public override object GetUIDValue(object model)
        {
            return DoGetUIDValue((TModel)model);
        }

        protected virtual Filter<TModel> CreateFilter()
        {
            var filter = new Filter<TModel>();
            DoConfigureFilter(filter);

            return filter;
        }

        protected virtual void DoConfigureFilter(Filter<TModel> filter)
        {

        }

        /// <summary>
        /// Does nothing until List has opened a list view. After that it reloads every match, with
        /// the find includes, and replaces the view's contents.
        /// </summary>
        protected override void DoRefresh()
        {
            if (CurrentDataListView != null)
            {
                var servicePull = CreateServicePull();

                var filter = CreateFilter();
                filter.AddInclude(DoGetFindIncludes());

                var items = servicePull.Find(filter);

                CurrentDataListView.List(items);
            }
        }

        /// <summary>
        /// By default no related data is loaded when a record is fetched for editing.
        /// </summary>
        protected virtual Expression<Func<TModel, object>>[] DoGetEditIncludes()
        {
            return new Expression<Func<TModel, object>>[0];
        }

        protected virtual Expression<Func<TModel, object>>[] DoGetFindIncludes()
        {
            return new Expression<Func<TModel, object>>[0];
        }

        public TModel Edit(TModel model, ViewStyle viewStyle)
        {
            return (TModel)base.Edit(model, viewStyle);
        }

        /// <summary>
        /// Unlike the base Delete, this goes straight to the push service and leaves the list view
        /// untouched. Each failure is published, tagged with its model and collected while the loop
        /// continues. The summary text is rewritten after each model, so 5 models with 2 failures
        /// end as a warning giving 5 total, 3 deleted and 2 errors. An empty sequence skips
        /// confirmation.
        /// </summary>
        public UserMessage Delete(IEnumerable<TModel> models)
        {
            var message = new UserMessage();

            var totalModelos = models.Count();

            if (totalModelos > 0)
            {
                if (Confirmation(string.Format("Deseja realmente remover este(s) {0} registro(s)?", totalModelos)))
                {
                    var servicePush = CreateServicePush();

                    var erros = 0;

                    foreach (var m in models)
                    {
                        try
                        {
                            servicePush.Save(m, DataOperation.Delete);
                        }
                        catch (Exception ex)
                        {
                            var up = ExceptionManager.Publish(ex);
                            up.Data = m;
                            erros++;
                            message.Add(up);
                        }

                        if (erros == 0)
                        {
                            message.SetText("Registro(s) excluído(s) com sucesso.", Kind.Success);
                        }
                        else
                        {
                            message.SetText(string.Format("Não foi possível excluir alguns registros. Total de registros: {0}, excluídos com sucesso: {1}, erros: {2}.", totalModelos, totalModelos - erros, erros), Kind.Warning);
                        }
                    }                    
                }
            }
            else
            {
                message.SetText("Selecione pelo menos um registro.", Kind.Notification);
            }

            return message;
        }
    }
}
