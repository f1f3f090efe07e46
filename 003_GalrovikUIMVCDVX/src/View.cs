namespace Galrovik.UI.MVC.DVX
{
    public class View<TController, TModel> : View, IView<TModel>
        where TController : IController
        where TModel : class
    {
        /// <summary>
        /// Typed shadow of the base Model; reads cast, so a mismatched model fails here.
        /// </summary>
        public new TModel Model { get => (TModel)base.Model; set => base.Model = value; }
        /// <summary>
        /// The object cast lets base.Controller convert to the generic TController.
        /// </summary>
        public new TController Controller => (TController)(object)base.Controller;
    }
}
