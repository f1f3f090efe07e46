/*
 * Builds one tab per indicator group whose code starts with "Indicezootecnico.". Each tab holds a
 * child view that the controller creates from the lowercased group code and starts with this
 * view's controller and model, and every data refresh is passed on to these children.
 */
using Galrovik;
using Galrovik.UI.MVC;
using Galrovik.UI.MVC.DVX;
using DevExpress.XtraBars.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Selsato.Analise.Views.IndiceZootecnico {
    public partial class Show : AnaliseView {
        private const string SCodigoGrupoIndicadorPai = "Indicezootecnico";

        public Show() {
            InitializeComponent();

            Title = "Índices zootécnicos por período";
        }

        public override TileNavPane GetToolbar() {
            return toolBar;
        }

        private List<AnaliseView> _views = new List<AnaliseView>();

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            var gruposIndicadores = ApplicationBroker.Current.CreateGrupoIndicadorService()
                .FindAll()
                .Where(g => g.Codigo.StartsWith("Indicezootecnico."));

            // Groups are added in reverse order to a right-to-left pane, and each page is reset to
            // left-to-right for its own content.
            tabPanel.RightToLeft = RightToLeft.Yes;

            foreach (var gi in gruposIndicadores.Reverse()) {
                var page = new TabNavigationPage();
                page.PageText = gi.Nome;
                page.Tag = gi;
                page.RightToLeft = RightToLeft.No;

                var w = (AnaliseView)Controller.CreateView(gi.Codigo.ToLower(), Model);
                page.Controls.Add(w);
                w.Dock = DockStyle.Fill;

                _views.Add(w);

                w.Start(Controller, Model);

                tabPanel.Pages.Add(page);
            }

            // The last page added holds the first group returned, so that page starts selected;
            // with no groups the index is -1.
            tabPanel.SelectedPageIndex = tabPanel.Pages.Count - 1;
        }

        protected override void DoRefreshData() {
            base.DoRefreshData();

            // A failing child ends the loop and the children after it are skipped; the error is
            // published and shown through the controller.
            try {
                foreach (var w in _views) {
                    w.RefreshData();
                    w.Refresh();
                }
            } catch (Exception e) {
                Controller.Message(ExceptionManager.Publish(e));
            }
        }

        private void btnImprimir_ElementClick(object sender, NavElementEventArgs e) {
          
        }
    }
}
