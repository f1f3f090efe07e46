/*
 * Builds a read-only grid that shows, for each Extrator job of the current farm, the log of its
 * last run. DoStart reads the run list from the model, keeps the runs whose requested farm matches
 * the farm of their environment, and binds one flat row per run to bdsExecucoes. The grid reads
 * those rows through the column FieldNames, so every FieldName must match a property name of that
 * row.
 */
using Galrovik.DataAnnotations;
using Galrovik.UI.MVC.DVX;
using DevExpress.XtraBars.Navigation;
using Selsato.Analise.Extrator.Controller;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Selsato.Analise.Extrator.Views {
    /// <summary>
    /// Popup with the Extrator's runs for the current farm (ExecucaoInfoDetalhada): each job with
    /// its status, start, end and message. Atualizar reloads them through the controller.
    /// </summary>
    public class ShowInfoDetalhada : PopupView {
        private BindingSource bdsExecucoes;
        private DevExpress.XtraGrid.GridControl grcExecucoes;
        private DevExpress.XtraGrid.Views.Grid.GridView grvExecucoes;
        private DevExpress.XtraGrid.Columns.GridColumn colJob;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colInicio;
        private DevExpress.XtraGrid.Columns.GridColumn colFim;
        private DevExpress.XtraGrid.Columns.GridColumn colMensagem;
        private NavButton btnAtualizar;
        private NavButton btnFechar;

        public ShowInfoDetalhada() {
            InitializeComponent();
            // This call has to follow InitializeComponent, because grvExecucoes only exists once
            // that method has run.
            grvExecucoes.MakeReadOnly();
        }

        protected override void DoStart() {
            base.DoStart();
            // The as-cast and ?? turn a model of another type, or one with no list, into an empty
            // array, so the grid then binds zero rows.
            var execucoes = (Model as ExecucaoInfoDetalhada)?.Execucoes ?? new JobExecucao[0];
            // The service lists every farm's runs, each with the farm it was asked for.
            bdsExecucoes.DataSource = execucoes.Where(e => e.UidFazenda == e.Ambiente.Fazenda.UID).Select(e => new {
                Job = e.Job?.Nome,
                Status = e.LogUltimaExecucao.Status.GetEnumDescription(),
                Inicio = e.LogUltimaExecucao.DataInicioExecucao,
                Fim = e.LogUltimaExecucao.DataExecucao,
                e.LogUltimaExecucao.Mensagem
            }).ToList();
        }

        /// <summary>
        /// The cast throws InvalidCastException if the popup was started by a controller of another
        /// type.
        /// </summary>
        private void btnAtualizar_ElementClick(object sender, NavElementEventArgs e) {
            ((ExecucaoInfoController)Controller).RefreshModel(this);
        }

        private void btnFechar_ElementClick(object sender, NavElementEventArgs e) {
            Close();
        }

        private void InitializeComponent() {
            this.bdsExecucoes = new BindingSource();
            this.grcExecucoes = new DevExpress.XtraGrid.GridControl();
            this.grvExecucoes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colJob = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInicio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFim = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMensagem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnAtualizar = new NavButton();
            this.btnFechar = new NavButton();
            ((ISupportInitialize)(this.buttonsPanel)).BeginInit();
            ((ISupportInitialize)(this.grcExecucoes)).BeginInit();
            ((ISupportInitialize)(this.grvExecucoes)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Buttons.Add(this.btnAtualizar);
            this.buttonsPanel.Buttons.Add(this.btnFechar);
            // 
            // btnAtualizar
            // 
            this.btnAtualizar.Alignment = NavButtonAlignment.Right;
            this.btnAtualizar.Caption = "Atualizar";
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.ElementClick += new NavElementClickEventHandler(this.btnAtualizar_ElementClick);
            // 
            // btnFechar
            // 
            this.btnFechar.Alignment = NavButtonAlignment.Right;
            this.btnFechar.Caption = "Fechar";
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.ElementClick += new NavElementClickEventHandler(this.btnFechar_ElementClick);
            // 
            // grcExecucoes
            // 
            this.grcExecucoes.DataSource = this.bdsExecucoes;
            this.grcExecucoes.Dock = DockStyle.Fill;
            this.grcExecucoes.MainView = this.grvExecucoes;
            this.grcExecucoes.Name = "grcExecucoes";
            this.grcExecucoes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvExecucoes});
            // 
            // grvExecucoes
            // 
            this.grvExecucoes.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colJob,
            this.colStatus,
            this.colInicio,
            this.colFim,
            this.colMensagem});
            this.grvExecucoes.GridControl = this.grcExecucoes;
            this.grvExecucoes.Name = "grvExecucoes";
            // 
            // colJob
            // 
            this.colJob.Caption = "Job";
            this.colJob.FieldName = "Job";
            this.colJob.Visible = true;
            this.colJob.Width = 200;
            // 
            // colStatus
            // 
            this.colStatus.Caption = "Situação";
            this.colStatus.FieldName = "Status";
            this.colStatus.Visible = true;
            this.colStatus.Width = 110;
            // 
            // colInicio
            // 
            this.colInicio.Caption = "Início";
            this.colInicio.FieldName = "Inicio";
            this.colInicio.Visible = true;
            this.colInicio.Width = 130;
            // 
            // colFim
            // 
            this.colFim.Caption = "Término";
            this.colFim.FieldName = "Fim";
            this.colFim.Visible = true;
            this.colFim.Width = 130;
            // 
            // colMensagem
            // 
            this.colMensagem.Caption = "Mensagem";
            this.colMensagem.FieldName = "Mensagem";
            this.colMensagem.Visible = true;
            this.colMensagem.Width = 300;
            // 
            // ShowInfoDetalhada
            // 
            this.Controls.Add(this.grcExecucoes);
            this.Name = "ShowInfoDetalhada";
            this.Size = new System.Drawing.Size(900, 400);
            this.Title = "Processamento do Extrator";
            this.Controls.SetChildIndex(this.grcExecucoes, 0);
            ((ISupportInitialize)(this.buttonsPanel)).EndInit();
            ((ISupportInitialize)(this.grcExecucoes)).EndInit();
            ((ISupportInitialize)(this.grvExecucoes)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
