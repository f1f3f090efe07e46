/*
 * Shows the controller's Matriz model in a read-only property grid and hides the grid when no
 * model is set.
 */
using Selsato.Analise.Controller;
using System.Windows.Forms;

namespace Selsato.Analise.Views.PainelDinamicoMatrizes {
    public partial class Detalhe : Galrovik.UI.MVC.DVX.View<PainelDinamicoMatrizesController, Matriz>, IDetalheView {

        public Detalhe() {
            InitializeComponent();
        }

        protected override void DoStart() {
            base.DoStart();

            propMatriz.SelectedObject = base.Model;
            propMatriz.Visible = Model != null;
			// The days-in-lactation row shows only when there is no model or the production
			// situation is Lactante.
			rowDel.Visible = Model == null || Model.SituacaoProducao.Codigo == Selsato.Analise.SituacaoMatrizProducao.Codigos.Lactante;
        }
    }
}
