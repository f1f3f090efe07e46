using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;

namespace Selsato.Analise.Views.Dashboard
{
    partial class DetalheMatrizView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdMatrizes = new DevExpress.XtraGrid.GridControl();
            this.bdsMatrizes = new System.Windows.Forms.BindingSource(this.components);
            this.grvMatrizes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNumeroAnimal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNomeAnimal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNomeSetor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTipoAnimal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCategoria = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSituacaoProducao = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubSituacaoReproducao = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSituacaoReproducao = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGrauSangue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiasPosParto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProducao = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            ((System.ComponentModel.ISupportInitialize)(this.grdMatrizes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMatrizes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMatrizes)).BeginInit();
            this.SuspendLayout();
            // 
            // grdMatrizes
            // 
            this.grdMatrizes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.grdMatrizes.DataSource = this.bdsMatrizes;
            this.grdMatrizes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMatrizes.Location = new System.Drawing.Point(0, 0);
            this.grdMatrizes.MainView = this.grvMatrizes;
            this.grdMatrizes.Name = "grdMatrizes";
            this.grdMatrizes.Size = new System.Drawing.Size(1126, 574);
            this.grdMatrizes.TabIndex = 0;
            this.grdMatrizes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvMatrizes});
            // 
            // bdsMatrizes
            // 
            this.bdsMatrizes.DataSource = typeof(Selsato.Analise.Matriz);
            // 
            // grvMatrizes
            // 
            this.grvMatrizes.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNumeroAnimal,
            this.colNomeAnimal,
            this.colNomeSetor,
            this.colTipoAnimal,
            this.colCategoria,
            this.colSituacaoProducao,
            this.colSubSituacaoReproducao,
            this.colSituacaoReproducao,
            this.colGrauSangue,
            this.colDiasPosParto,
            this.colDel,
            this.colProducao});
            this.grvMatrizes.GridControl = this.grdMatrizes;
            this.grvMatrizes.Name = "grvMatrizes";
            this.grvMatrizes.OptionsBehavior.Editable = false;
            this.grvMatrizes.OptionsBehavior.ReadOnly = true;
            this.grvMatrizes.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            // 
            // colNumeroAnimal
            // 
            this.colNumeroAnimal.Caption = "Número";
            this.colNumeroAnimal.FieldName = "NumeroAnimal";
            this.colNumeroAnimal.Name = "colNumeroAnimal";
            this.colNumeroAnimal.Visible = true;
            this.colNumeroAnimal.VisibleIndex = 0;
            // 
            // colNomeAnimal
            // 
            this.colNomeAnimal.Caption = "Nome";
            this.colNomeAnimal.FieldName = "NomeAnimal";
            this.colNomeAnimal.Name = "colNomeAnimal";
            this.colNomeAnimal.Visible = true;
            this.colNomeAnimal.VisibleIndex = 1;
            // 
            // colNomeSetor
            // 
            this.colNomeSetor.Caption = "Setor";
            this.colNomeSetor.FieldName = "NomeSetor";
            this.colNomeSetor.Name = "colNomeSetor";
            this.colNomeSetor.Visible = true;
            this.colNomeSetor.VisibleIndex = 2;
            // 
            // colTipoAnimal
            // 
            this.colTipoAnimal.Caption = "Tipo";
            this.colTipoAnimal.FieldName = "TipoAnimal";
            this.colTipoAnimal.Name = "colTipoAnimal";
            this.colTipoAnimal.Visible = true;
            this.colTipoAnimal.VisibleIndex = 3;
            // 
            // colCategoria
            // 
            this.colCategoria.Caption = "Categoria";
            this.colCategoria.FieldName = "Categoria";
            this.colCategoria.Name = "colCategoria";
            this.colCategoria.Visible = true;
            this.colCategoria.VisibleIndex = 4;
            // 
            // colSituacaoProducao
            // 
            this.colSituacaoProducao.Caption = "Situação produção";
            this.colSituacaoProducao.FieldName = "SituacaoProducao.Nome";
            this.colSituacaoProducao.Name = "colSituacaoProducao";
            this.colSituacaoProducao.Visible = true;
            this.colSituacaoProducao.VisibleIndex = 5;
            // 
            // colSubSituacaoReproducao
            // 
            this.colSubSituacaoReproducao.Caption = "Situação detalhada";
            this.colSubSituacaoReproducao.FieldName = "SubSituacaoReproducao.Nome";
            this.colSubSituacaoReproducao.Name = "colSubSituacaoReproducao";
            this.colSubSituacaoReproducao.Visible = true;
            this.colSubSituacaoReproducao.VisibleIndex = 7;
            // 
            // colSituacaoReproducao
            // 
            this.colSituacaoReproducao.Caption = "Situação reprodução";
            this.colSituacaoReproducao.FieldName = "SituacaoReproducao.Nome";
            this.colSituacaoReproducao.Name = "colSituacaoReproducao";
            this.colSituacaoReproducao.Visible = true;
            this.colSituacaoReproducao.VisibleIndex = 6;
            // 
            // colGrauSangue
            // 
            this.colGrauSangue.Caption = "Grau de sangue";
            this.colGrauSangue.FieldName = "GrauSangue";
            this.colGrauSangue.Name = "colGrauSangue";
            this.colGrauSangue.Visible = true;
            this.colGrauSangue.VisibleIndex = 8;
            // 
            // colDiasPosParto
            // 
            this.colDiasPosParto.Caption = "Dias pós parto";
            this.colDiasPosParto.FieldName = "DiasPosParto";
            this.colDiasPosParto.Name = "colDiasPosParto";
            this.colDiasPosParto.Visible = true;
            this.colDiasPosParto.VisibleIndex = 9;
            // 
            // colDel
            // 
            this.colDel.Caption = "Del";
            this.colDel.FieldName = "Del";
            this.colDel.Name = "colDel";
            this.colDel.Visible = true;
            this.colDel.VisibleIndex = 10;
            // 
            // colProducao
            // 
            this.colProducao.Caption = "Produção";
            this.colProducao.FieldName = "Producao";
            this.colProducao.Name = "colProducao";
            this.colProducao.Visible = true;
            this.colProducao.VisibleIndex = 11;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.Text = "Custom 2";
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 1;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.Text = "Custom 3";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "barSubItem1";
            this.barSubItem1.Id = 2;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // DetalheMatrizView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdMatrizes);
            this.Name = "DetalheMatrizView";
            this.Size = new System.Drawing.Size(1126, 574);
            this.Title = "Detalhes Matriz";
            ((System.ComponentModel.ISupportInitialize)(this.grdMatrizes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMatrizes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMatrizes)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl grdMatrizes;
        private DevExpress.XtraGrid.Views.Grid.GridView grvMatrizes;
        private System.Windows.Forms.BindingSource bdsMatrizes;
        private GridColumn colNumeroAnimal;
        private GridColumn colNomeAnimal;
        private GridColumn colNomeSetor;
        private GridColumn colTipoAnimal;
        private GridColumn colCategoria;
        private GridColumn colSituacaoProducao;
        private GridColumn colSubSituacaoReproducao;
        private GridColumn colSituacaoReproducao;
        private GridColumn colGrauSangue;
        private GridColumn colDiasPosParto;
        private GridColumn colDel;
        private GridColumn colProducao;
        private Bar bar1;
        private Bar bar2;
        private BarSubItem barSubItem1;
    }
}
