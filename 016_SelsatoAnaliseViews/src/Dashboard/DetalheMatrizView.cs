using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;

namespace Selsato.Analise.Views.Dashboard
{
    public partial class DetalheMatrizView : Galrovik.UI.MVC.DVX.View
    {
        private string viewName = "Listagem de matrizes";

        public DetalheMatrizView()
        {
            // Must precede the grid calls, which need grvMatrizes created.
            InitializeComponent();
            grvMatrizes.MakeReadOnly();
            grvMatrizes.EnableMultiSelectMode();
            grvMatrizes.EnableGridExport();
        }

        protected override void DoStart()
        {
            // Replaces the design-time Matriz schema; grid field names like SituacaoProducao.Nome
            // must resolve on Model's items.
            bdsMatrizes.DataSource = Model;
            base.DoStart();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
    }
}
