/*
 * Hides ChildView's untyped Model and Controller with TModel and TController versions that cast
 * the stored base values, so a mismatched type throws InvalidCastException when read.
 */
namespace Galrovik.UI.MVC.DVX
{
    public class ChildView<TController, TModel> : ChildView, IView<TModel>
        where TController : IController
        where TModel : class
    {
        public new TModel Model { get => (TModel)base.Model; set => base.Model = value; }
        public new TController Controller => (TController)(object)base.Controller;
    }
}
