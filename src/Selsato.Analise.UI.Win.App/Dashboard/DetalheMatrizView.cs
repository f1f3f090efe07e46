using System.Collections.Generic;
using System.Linq;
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
            // Mono's BindingSource resets the enumerator it is given, which a query refuses: a
            // list of the cows is bound.
            bdsMatrizes.DataSource = ((IEnumerable<Matriz>)Model).ToList();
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
