/*
 * A view has a title and a model, is started by a controller, can be activated and closed, and
 * raises Closing and Closed. The generic form narrows Model to a typed read-only getter.
 */
namespace Galrovik.UI.MVC
{
    public interface IView
    {
        string Title { get; set; }
        object Model { get; set; }
        void Start(Controller controller, object model);
        void Activate();
        ViewStyle GetViewStyle();
        void Close();

        event System.EventHandler Closed;
        event System.EventHandler<ContinueEventArgs> Closing;
    }

    public interface IView<TModel> : IView
    {
        new TModel Model { get; }
    }
}
