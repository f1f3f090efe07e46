/*
 * Declares two CRUD contracts: an untyped one that works on object models, and a typed one that
 * adds the service and view names plus strongly typed Edit and Delete.
 */
using Galrovik.Data;
using Galrovik.Feedback;
using System.Collections.Generic;

namespace Galrovik.UI.MVC
{
    public interface ICRUDControllerBase : IController
    {
        UserMessage Delete(params object[] models);
        object Edit(object model, ViewStyle viewStyle);
        object Add(ViewStyle viewStyle);
        void Refresh();
        void List(ViewStyle viewStyle);
        UserMessage Save(params object[] model);
        object GetUIDValue(object model);
        void CloseDataList();
        void CloseDataEditor();
    }

    /// <summary>
    /// CRUDController meets this contract by combining the inherited untyped members with typed
    /// overloads.
    /// </summary>
    public interface ICRUDController<TModel> : ICRUDControllerBase, IController where TModel : class
    {
        string DataServiceName { get; set; }
        string EditViewName { get; set; }
        string ListViewName { get; set; }

        TModel Edit(TModel model, ViewStyle viewStyle);

        UserMessage Delete(IEnumerable<TModel> models);
    }
}
