/*
 * Hosts the menu control in a maximized window and keeps the application alive in the tray.
 * Closing the window only hides it; the tray menu's Sair item is the path that really exits. The
 * constructor must run InitializeComponent before Feedback.InitSingleton, because the notify icon
 * it wraps is created there. It builds the tray menu from the menu control's strip plus show,
 * startup and exit items. _lastWindowState, kept current by SizeChanged, is the state restored
 * when the window comes back from minimized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selsato.Painel
{
    public partial class MainForm : Form
	{
        /// <summary>
        /// Makes the hide-to-tray balloon appear only once per run.
        /// </summary>
        bool _closeTipTextDisplayed;
        /// <summary>
        /// Set by the Sair item so OnFormClosing lets the close through.
        /// </summary>
        bool _forceClose;
        readonly bool _iniciarMinimizado;
        /// <summary>
        /// Last non-minimized window state, restored by Exibir.
        /// </summary>
        FormWindowState _lastWindowState;

        static readonly string SClosedTipText = $"O {Application.ProductName} foi minimizado aqui. Para visualiza-lo dê dois cliques no ícone. Clique também com o botão direito para mais opções";
        static readonly string SAvisoInicioMinimizado = $"O {Application.ProductName} foi iniciado minimizado. Para visusza-lo dê dois cliques no ícone. Clique também com o botão direito para mais opções";

        public MainForm(bool iniciarMinimizado)
        {
            _iniciarMinimizado = iniciarMinimizado;

            InitializeComponent();

            Feedback.InitSingleton(notifyIcon);

            MainMenu mainMenu = ApplicationEnvironment.ReadMainMenu();

            // One product name feeds the window title, the tray tooltip and the menu's title,
            // overwriting any title from the JSON.
            Text = notifyIcon.Text = mainMenu.Title = Application.ProductName;

            uscMenu.LoadMenu(mainMenu);

            notifyIcon.Icon = Icon = ApplicationEnvironment.GetApplicationIcon();

            // The tray reuses the menu control's strip, so the items added next sit alongside the
            // control's own entries.
            notifyIcon.ContextMenuStrip = uscMenu.GetContextMenuStrip();

            CreateContextMenuItems();

            ShowIcon = true;
            ShowInTaskbar = true;

            _lastWindowState = WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Brings the window back from hidden or minimized. When it was minimized, setting the
        /// saved state restores it; otherwise Activate only brings it to the front.
        /// </summary>
        private void Exibir()
        {
            Visible = true;

            Show();

            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = _lastWindowState;
            }
            else
                Activate();
        }

        private void CreateContextMenuItems()
        {
            CreateShowMenuItemStrip(notifyIcon.ContextMenuStrip);

            CreateAutoStartMenuItemStrip(notifyIcon.ContextMenuStrip);

            CreateCloseMenuItemStrip(notifyIcon.ContextMenuStrip);
        }


        private void CreateShowMenuItemStrip(ContextMenuStrip contextMenu)
        {
            var showItem = new ToolStripMenuItem("Exibir");

            showItem.Click += (s, e) => {
                Exibir();
            };

            // Inserted at index 0 and 1, so Exibir and a separator head the menu above any entries
            // already there, while the startup and exit items are appended at the end.
            contextMenu.Items.Insert(0, showItem);

            contextMenu.Items.Insert(1, new ToolStripSeparator());
        }

        private void CreateCloseMenuItemStrip(ContextMenuStrip contextMenu)
        {
            contextMenu.Items.Add("Sair").Click += (s, e) =>
            {
                if(Feedback.Current.Confirm("Deseja realmente sair?"))
                {
                    _forceClose = true;
                    Application.Exit();
                }
            };
        }

        private void CreateAutoStartMenuItemStrip(ContextMenuStrip contextMenu)
        {
            var mniAutoStart = new ToolStripMenuItem("Iniciar automaticamente");

            mniAutoStart.Checked = ApplicationEnvironment.ApplicationIsAutoStart;

            mniAutoStart.Click += (s, e) =>
            {
                // The check mark takes the value returned by the toggle, so it follows the
                // registry state after the write.
                mniAutoStart.Checked = ApplicationEnvironment.ToggleApplicationAutoStart();
            };

            contextMenu.Items.Add(mniAutoStart);
        }

        /// <summary>
        /// For a minimized start, the window is shown first and hidden here, leaving only the tray
        /// icon; it later restores to maximized.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (_iniciarMinimizado)
            {
                Feedback.Current.Info(SAvisoInicioMinimizado);
                Visible = false;
                _lastWindowState = FormWindowState.Maximized;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!_forceClose && e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling keeps the process and tray icon alive; the form is only hidden. Any
                // other reason (session end, Application.Exit) lets it close.
                e.Cancel = true;
                Visible = false;

                ShowClosedTipText();

                base.OnFormClosing(e);
            }
        }

        /// <summary>
        /// Ignores the minimized state, so Exibir never restores to minimized.
        /// </summary>
        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
                _lastWindowState = WindowState;
        }

        private void NotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            Exibir();
        }

        private void ShowClosedTipText()
        {
            if (!_closeTipTextDisplayed)
            {
                Feedback.Current.Info(SClosedTipText);
                _closeTipTextDisplayed = true;
            }
        }
    }
}
