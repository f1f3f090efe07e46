/*
 * Runs the view-facing CRUD workflow without knowing the model type. It keeps at most one list
 * view and one editor view, routes edits, saves and deletes to abstract Do* hooks, and pushes each
 * change into the open list. Closed handlers clear the view references, so a later List or Edit
 * opens a fresh view. Save and delete errors come back as UserMessage results from
 * ExceptionManager.
 */
using Galrovik.Data;
using Galrovik.Feedback;
using System.Collections.Generic;
using System.Linq;

namespace Galrovik.UI.MVC
{
    public abstract class CRUDControllerBase : Controller,
        ICRUDControllerBase
    {
        protected abstract void DoRefresh();
        protected abstract object DoFindByUid(object model);
        protected abstract object DoCreateModel();
        protected abstract void DoDelete(object model);
        protected abstract void DoSave(params object[] models);
        public abstract object GetUIDValue(object model);
        protected abstract bool DoIsNew(object model);

        protected IDataEditorView CurrentDataEditorView { get; private set; }
        protected IDataListView CurrentDataListView { get; private set; }
        /// <summary>
        /// Holds the instance given to the last Edit call, or the new one when Edit got null. The
        /// editor may hold a reloaded copy instead.
        /// </summary>
        public object OriginalModel { get; private set; }

        #region Properties
        public string DataServiceName { get; set; }

        public string EditViewName { get; set; }

        public string ListViewName { get; set; }
        #endregion

        /// <summary>
        /// Refresh runs before Show because DoRefresh reads CurrentDataListView. A second call only
        /// activates the view that is already open.
        /// </summary>
        public void List(ViewStyle viewStyle)
        {
            if (CurrentDataListView is null)
            {
                CurrentDataListView = (IDataListView)CreateView(ListViewName, null);
                Refresh();
                Show(CurrentDataListView, null, viewStyle);
                CurrentDataListView.Closed += CurrentDataListView_Closed;
            }
            else
            {
                CurrentDataListView.Activate();
                return;
            }
        }

        private void CurrentDataListView_Closed(object sender, System.EventArgs e)
        {
            CurrentDataListView = null;
        }

        /// <summary>
        /// A given model is reloaded by DoFindByUid, so the caller and the editor hold different
        /// objects, while null creates a new model. If an editor is already open, its model is
        /// swapped instead of opening a second editor.
        /// </summary>
        public object Edit(object model, ViewStyle viewStyle)
        {
            object currentModel;

            if (!(model is null))
            {
                OriginalModel = model;
                currentModel = DoFindByUid(model);
            }
            else
            {
                OriginalModel = currentModel = DoCreateModel();
            }

            if (CurrentDataEditorView is null)
            {
                CurrentDataEditorView = (IDataEditorView)Show(EditViewName, currentModel, viewStyle);
                CurrentDataEditorView.Closed += CurrentDataEditorView_Closed;
            }
            else
            {
                CurrentDataEditorView.Model = currentModel;
                CurrentDataEditorView.Activate();
            }

            return currentModel;
        }

        private void CurrentDataEditorView_Closed(object sender, System.EventArgs e)
        {
            CurrentDataEditorView = null;
        }

        public object Add(ViewStyle viewStyle)
        {
            return Edit(null, viewStyle);
        }

        /// <summary>
        /// New models are captured before DoSave because saving may assign identifiers. Afterwards,
        /// each model that is no longer new goes to the list view as Insert if it was new before,
        /// and as Update otherwise: a model with id 0 that is saved to id 7 becomes an Insert. Any
        /// exception stops the save and returns the published message.
        /// </summary>
        public UserMessage Save(params object[] models)
        {
            try
            {
                var novos = models.Where(IsNew).ToArray();
                DoSave(models);

                foreach (object m in models)
                {
                    if (!IsNew(m))
                    {
                        CurrentDataListView?.UpdateView(m, novos.Contains(m) ? DataOperation.Insert : DataOperation.Update);
                    }
                }
            }
            catch (System.Exception ex)
            {
                return ExceptionManager.Publish(ex);
            }

            // Uses singular text for one model and plural text otherwise.
            return new UserMessage(models.Length == 1 ? "Registro salvo com sucesso." : "Registros salvos com sucesso", Kind.Success);
        }

        /// <summary>
        /// Each model is deleted and removed from the list one at a time. A failure is published,
        /// tagged with its model and added to the result, and the loop continues. The final text
        /// reports either success or a warning with counts.
        /// </summary>
        public UserMessage Delete(params object[] models)
        {
            var message = new UserMessage();

            var totalModelos = models.Count();

            if (totalModelos > 0)
            {
                if (Confirmation(string.Format("Deseja realmente remover este(s) {0} registro(s)?", totalModelos)))
                {
                    var erros = 0;

                    foreach (var m in models)
                    {
                        try
                        {
                            DoDelete(m);
                            CurrentDataListView?.UpdateView(m, DataOperation.Delete);
                        }
                        catch (System.Exception ex)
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

        public void Refresh()
        {
            DoRefresh();
        }

        public bool IsNew(object model)
        {
            return DoIsNew(model);
        }

        public void CloseDataList()
        {
            CurrentDataListView?.Close();
        }

        public void CloseDataEditor()
        {
            CurrentDataEditorView?.Close();
        }        
    }
}
