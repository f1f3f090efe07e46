using Galrovik;
using Galrovik.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Linq;
using System.Windows.Forms;

namespace Selsato.Analise.Views.IndiceZootecnico
{
    /// <summary>
    /// One tab of the herd indices: the results of the indicator group CodigoGrupo (set where the
    /// view is registered, under the group's code in lower case) for the current farm and sectors
    /// in the twelve months up to the reference date. Each result shows in a grid with its source's
    /// columns; an indicator's result is headed by the indicator's goal in force.
    /// </summary>
    public class GrupoIndicadorView : AnaliseView
    {
        private Panel pnlResultados;

        public GrupoIndicadorView()
        {
            InitializeComponent();
        }

        public string CodigoGrupo { get; set; }

        protected override void DoStart()
        {
            base.DoStart();
            RefreshData();
        }

        protected override void DoRefreshData()
        {
            var ambiente = AnaliseEnvironmentManager.Current.AmbienteCorrente;
            var grupo = ApplicationBroker.Current.CreateGrupoIndicadorService().FindAll().Single(g => g.Codigo == CodigoGrupo);
            var resultados = ApplicationBroker.Current.CreateGrupoIndicadorService()
                .ApurarResultadosGrupo(ambiente, CodigoGrupo, new Periodo(ambiente.DataReferencia.AddMonths(-12), ambiente.DataReferencia)).ToList();

            // The service computes the group's own source first, then its indicators that have a
            // source, in this order.
            var indicadores = ApplicationBroker.Current.CreateIndicadorService()
                .Find(new Filter<Analise.Indicador>(i => i.Grupo.UID == grupo.UID && i.UIDSource != null).AddInclude(i => i.Metas));
            var titulos = (grupo.UIDSource != null ? new[] { grupo.Nome } : new string[0]).Concat(indicadores.Select(i =>
            {
                var meta = i.FindMetaPeriodo(ambiente.DataReferencia);
                return string.Format("{0} (meta: {1:0.##} a {2:0.##} {3})", i.Nome, meta.LimiteInferior, meta.LimiteSuperior, i.Unidade);
            })).ToList();

            pnlResultados.Controls.Clear();
            for (var r = resultados.Count - 1; r >= 0; r--)
            {
                var tabela = resultados[r].Fact.Columns.Count > 0 ? resultados[r].Fact : resultados[r].DataSource;
                var grid = new GridControl { Dock = DockStyle.Fill };
                var view = new GridView { GridControl = grid };
                view.OptionsBehavior.ReadOnly = true;
                grid.MainView = view;
                view.CreateColumnsFromSourceResult(resultados[r]);
                view.ConfigureColumnsFromSourceResult(resultados[r]);
                grid.DataSource = tabela;

                var grp = new GroupControl { Text = titulos[r], Dock = DockStyle.Top, Height = 50 + 22 * System.Math.Min(tabela.Rows.Count, 8) };
                grp.Controls.Add(grid);
                pnlResultados.Controls.Add(grp);
            }
        }

        private void InitializeComponent()
        {
            this.pnlResultados = new Panel();
            this.SuspendLayout();
            // 
            // pnlResultados
            // 
            this.pnlResultados.AutoScroll = true;
            this.pnlResultados.Dock = DockStyle.Fill;
            this.pnlResultados.Name = "pnlResultados";
            // 
            // GrupoIndicadorView
            // 
            this.Controls.Add(this.pnlResultados);
            this.Name = "GrupoIndicadorView";
            this.ResumeLayout(false);
        }
    }
}
