/*
 * List view contract: fill the view with models, then apply single inserts, updates or deletes to
 * it.
 */
using Galrovik.Data;
using System.Collections.Generic;

namespace Galrovik.UI.MVC
{
    public interface IDataListView : IView
    {
        void List(IEnumerable<object> models);

        void UpdateView(object model, DataOperation operation);
    }
}
