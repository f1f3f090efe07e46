using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Galrovik.UI.MVC.DVX
{
    /// <summary>
    /// This class is responsible for handling forms that can own views.<para/>
    /// Its intend is to provide a common code acess to mdi and standalone forms.
    /// </summary>
    /// <seealso cref="DevExpress.XtraEditors.XtraForm"/>
    /// <seealso cref="Galrovik.UI.MVC.IContainerView"/>
    public partial class ContainerView : XtraForm, IContainerView
    {
        #region Fields
        private View _currentView = null;
        #endregion

        #region Ctor
        public ContainerView()
        {
            this.InitializeComponent();
            this.AutoSize = false;
            this.ShowIcon = true;
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }
        #endregion

        #region IContainerView
        void IContainerView.AttachView(IView view)
        {
            Text = view.Title;

            // The cast throws if the view is not a View. The form takes the view's design size
            // before the view is docked to fill it.
            _currentView = (View)view;
            Size = _currentView.Size;
            Controls.Add(_currentView);
            _currentView.Dock = DockStyle.Fill;

            var ribbon = (view as View).GetRibbon();
            if (ribbon != null)
            {
                // The ribbon is moved into this form and sent to the back, so it claims its docked
                // edge before the filling view. The form grows by the ribbon height so the view
                // keeps its own size.
                ribbon.Parent = this;
                ribbon.SendToBack();
                Height += ribbon.Height;
            }
        }
        #endregion

        /// <summary>
        /// Null until a view has been attached, or when that view has no ribbon.
        /// </summary>
        public DevExpress.XtraBars.Ribbon.RibbonControl GetRibbon() => _currentView?.GetRibbon();
    }
}    
