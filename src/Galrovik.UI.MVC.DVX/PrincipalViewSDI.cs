/*
 * ShowView stamps the style on the view and hands it to DoShowView. DoShowView either docks the
 * view in navigationFrame or, for a Popup, attaches it to a ContainerView shown modally over this
 * form. CurrentView takes the first IView among the frame's controls, so the z-order set by
 * BringToFront and SendToBack decides which view it returns. Subclasses supply the menu by
 * overriding DoGetMenuView; OnLoad puts it at the back and the Menu button brings it forward.
 */
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using Galrovik.Feedback;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Galrovik.UI.MVC.DVX
{
    /// <summary>
    /// Main window of a single-document application. Normal and FullSize views are shown inside it,
    /// the last one in front, and the menu view when no other is shown; a Popup view is shown
    /// modally in a ContainerView. Messages reach the user through FeedbackMessage.
    /// </summary>
    /// <seealso cref="DevExpress.XtraEditors.XtraForm"/>
    /// <seealso cref="Galrovik.UI.MVC.IPrincipalView"/>
    public class PrincipalViewSDI : XtraForm, IPrincipalView
    {
        #region Ctor
        public PrincipalViewSDI() => InitializeComponent();
        #endregion

        #region Properties
        /// <summary>
        /// The view in front inside the window; the menu view when no other is shown.
        /// </summary>
        public IView CurrentView => navigationFrame.Controls.OfType<IView>().FirstOrDefault();

        /// <summary>
        /// Null unless a subclass overrides DoGetMenuView; each read calls that method again.
        /// </summary>
        public IMenuView MenuView => DoGetMenuView();
        #endregion

        #region Overridable methods
        protected virtual IMenuView DoGetMenuView() => null;

        /// <summary>
        /// Shows the view in the style it was given: a Popup in a modal window, closed with it;
        /// any other in front inside this window.
        /// </summary>
        protected virtual void DoShowView(IView view)
        {
            // The cast requires every shown view to derive from View; any other IView throws
            // InvalidCastException here.
            var control = (View)view;
            if (view.GetViewStyle() == ViewStyle.Popup)
            {
                using (var container = new ContainerView())
                {
                    ((IContainerView)container).AttachView(view);
                    // Blocks until the container window closes, so for a Popup, DoShowView returns
                    // only after the popup is done.
                    container.ShowDialog(this);
                    // Closed by the window's own button.
                    if (control.Parent != null)
                        view.Close();
                }
            }
            else
            {
                control.Dock = DockStyle.Fill;
                navigationFrame.Controls.Add(control);
                // Controls.Add appends the control at the back of the z-order; BringToFront moves
                // it to index 0 of the Controls collection, which is where CurrentView finds it.
                control.BringToFront();
            }
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The menu view stays behind the other views.
            var menuView = MenuView as Control;
            // With no DoGetMenuView override nothing is added, and the frame starts empty.
            if (menuView != null)
            {
                menuView.Dock = DockStyle.Fill;
                navigationFrame.Controls.Add(menuView);
                // SendToBack moves the menu to the last index, so every view later shown with
                // BringToFront comes before it in CurrentView.
                menuView.SendToBack();
            }
        }

        /// <summary>
        /// Moves the menu to index 0, so CurrentView returns it; the other views stay in the frame
        /// behind it.
        /// </summary>
        private void NavBtnMenu_ElementClick(object sender, NavElementEventArgs e)
            => (MenuView as Control)?.BringToFront();

        #region IPrincipalView
        public void ShowView(IView view, ViewStyle viewStyle)
        {
            ((View)view).ViewStyle = viewStyle;
            DoShowView(view);
        }

        public void CloseView(IView view) => view.Close();

        /// <summary>
        /// Blocks on this form's message loop until the form closes.
        /// </summary>
        public void Run() => Application.Run(this);

        public void ShowWarning(string message, params string[] details) => FeedbackMessage.Current.ShowWarning(message, details);

        public void ShowInfo(string message, params string[] details) => FeedbackMessage.Current.ShowInfo(message, details);

        public void ShowError(string message, params string[] details) => FeedbackMessage.Current.ShowError(message, details);

        public void ShowMessage(UserMessage message) => FeedbackMessage.Current.ShowMessage(message);

        public bool ShowConfirmation(string message, params string[] details) => FeedbackMessage.Current.ShowConfirmation(message, details);
        #endregion

        #region Auto generated designer code
        private System.ComponentModel.IContainer components;
        protected DevExpress.XtraBars.Navigation.NavigationFrame navigationFrame;
        protected DevExpress.XtraBars.Navigation.TileNavPane mainNavPanel;
        private DevExpress.XtraBars.Navigation.NavButton navBtnMenu;
        protected DevExpress.XtraBars.BarManager barManager;
        protected DevExpress.XtraBars.Bar statusBar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.navigationFrame = new DevExpress.XtraBars.Navigation.NavigationFrame();
            this.mainNavPanel = new DevExpress.XtraBars.Navigation.TileNavPane();
            this.navBtnMenu = new DevExpress.XtraBars.Navigation.NavButton();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.statusBar = new DevExpress.XtraBars.Bar();
            ((System.ComponentModel.ISupportInitialize)(this.navigationFrame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainNavPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // navigationFrame
            // 
            this.navigationFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigationFrame.Location = new System.Drawing.Point(0, 40);
            this.navigationFrame.Name = "navigationFrame";
            this.navigationFrame.Size = new System.Drawing.Size(800, 385);
            this.navigationFrame.TabIndex = 0;
            // 
            // mainNavPanel
            // 
            this.mainNavPanel.Buttons.Add(this.navBtnMenu);
            this.mainNavPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainNavPanel.Location = new System.Drawing.Point(0, 0);
            this.mainNavPanel.Name = "mainNavPanel";
            this.mainNavPanel.Size = new System.Drawing.Size(800, 40);
            this.mainNavPanel.TabIndex = 1;
            // 
            // navBtnMenu
            // 
            this.navBtnMenu.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.navBtnMenu.Caption = "Menu";
            this.navBtnMenu.Name = "navBtnMenu";
            this.navBtnMenu.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.NavBtnMenu_ElementClick);
            // 
            // statusBar
            // 
            this.statusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBar.Name = "statusBar";
            this.statusBar.Text = "Status bar";
            // 
            // PrincipalViewSDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.navigationFrame);
            this.Controls.Add(this.mainNavPanel);
            this.Controls.Add(this.statusBar);
            this.Name = "PrincipalViewSDI";
            this.Text = "PrincipalViewSDI";
            ((System.ComponentModel.ISupportInitialize)(this.navigationFrame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainNavPanel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
