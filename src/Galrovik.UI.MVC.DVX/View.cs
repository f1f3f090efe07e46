using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Galrovik.UI.MVC.DVX
{
    /// <summary>
    /// Base of every view: a user control holding its controller and model. The controller starts
    /// it (Start, then DoStart) and the main window shows it inside itself or in a pop-up window,
    /// in the style it keeps for GetViewStyle.
    /// </summary>
    public class View : UserControl, IView
    {
        public string Title { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object Model { get; set; }

        protected Controller Controller { get; private set; }

        internal ViewStyle ViewStyle { get; set; } = ViewStyle.Normal;

        public event EventHandler Closed;
        public event EventHandler<ContinueEventArgs> Closing;

        public void Start(Controller controller, object model)
        {
            Controller = controller;
            Model = model;
            DoStart();
        }

        protected virtual void DoStart()
        {
        }

        public void Activate()
        {
            ParentForm?.Activate();
            BringToFront();
        }

        public ViewStyle GetViewStyle() => ViewStyle;

        /// <summary>
        /// A Closing handler may keep the view open. The view leaves the window that shows it; a
        /// pop-up window closes with it.
        /// </summary>
        public void Close()
        {
            var args = new ContinueEventArgs(true);
            Closing?.Invoke(this, args);
            if (!args.CanContinue)
                return;

            var container = ParentForm as ContainerView;
            Parent = null;
            if (container != null && container.Visible)
                container.Close();

            Closed?.Invoke(this, EventArgs.Empty);
        }

        public virtual DevExpress.XtraBars.Navigation.TileNavPane GetToolbar() => null;

        public virtual DevExpress.XtraBars.Ribbon.RibbonControl GetRibbon() => null;
    }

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
