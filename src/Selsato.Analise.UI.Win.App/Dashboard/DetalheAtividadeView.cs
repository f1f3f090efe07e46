/*
 * Shows, read-only, the raw rows behind one indicator's result for the twelve months up to now.
 * The constructor makes the grid read-only and exportable. DoStart casts the Model to
 * AtividadesDTO, finds the indicator by that code, asks its source for the result, and binds a
 * copy of the returned table to the grid.
 */
using Galrovik;
using Galrovik.UI.MVC.DVX;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Selsato.Analise.Indicadores;
using Selsato.Analise.Views.Indicadores;
using System;
using System.Data;
using System.Windows.Forms;


namespace Selsato.Analise.Views.Dashboard
{
    public partial class DetalheAtividadeView : View
    {
        private string viewName = "Listagem de Atividades";
        public DetalheAtividadeView()
        {
            InitializeComponent();

            this.grvAtividades.MakeReadOnly();
            this.grvAtividades.EnableGridExport();

        }
        protected override void DoStart()
        {
            var ambiente = AnaliseEnvironmentManager.Current.AmbienteCorrente;
            var agora = DateTime.Now;
            // The period spans the twelve months ending at the current moment, so each start
            // recomputes it.
            var periodoCorrente = new Periodo(agora.AddMonths(-12), agora);

            var atividades = (AtividadeView.AtividadesDTO)this.Model;

            var services = Galrovik.ApplicationBroker.Current.CreateIndicadorService();

            var indicador = services.FindByCodigo(atividades.CodigoIndicador);

            SourceResult res = indicador.Source.CreateService().ObterResultado(new ParametroApuracao(indicador, ambiente), new Periodo[] { periodoCorrente });

            // Merge copies the source schema and rows into a fresh table whose string comparisons
            // ignore case, and the grid binds to that copy.
            var dataTableClone = new DataTable();
            dataTableClone.CaseSensitive = false;
            dataTableClone.Merge(res.DataSource);

            bdsAtividades.DataSource = dataTableClone;

            base.DoStart();
        }
    }
}
