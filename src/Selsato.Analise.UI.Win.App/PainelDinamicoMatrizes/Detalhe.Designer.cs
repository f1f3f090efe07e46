using Selsato.Analise.Controller;
using DevExpress.XtraVerticalGrid.Rows;

namespace Selsato.Analise.Views.PainelDinamicoMatrizes {
    partial class Detalhe {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			Selsato.Analise.Matriz matriz1 = new Selsato.Analise.Matriz();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.propMatriz = new DevExpress.XtraVerticalGrid.PropertyGridControl();
			this.categoryMisc = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowCategoria = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowTipoAnimal = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowNumeroAnimal = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowNomeAnimal = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowNomeSetor = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowSituacaoProducao = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowSituacaoReproducao = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowSubSituacaoReproducao = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowGrauSangue = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowDiasPosParto = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowDel = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowProducao = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.propMatriz)).BeginInit();
			this.SuspendLayout();
			// 
			// bindingSource1
			// 
			this.bindingSource1.DataSource = typeof(Selsato.Analise.Meta);
			// 
			// propMatriz
			// 
			this.propMatriz.Cursor = System.Windows.Forms.Cursors.Default;
			this.propMatriz.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propMatriz.Location = new System.Drawing.Point(0, 0);
			this.propMatriz.Name = "propMatriz";
			this.propMatriz.OptionsBehavior.Editable = false;
			this.propMatriz.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
			this.propMatriz.OptionsView.ShowRootCategories = false;
			this.propMatriz.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryMisc});
			this.propMatriz.SelectedObject = matriz1;
			this.propMatriz.Size = new System.Drawing.Size(317, 249);
			this.propMatriz.TabIndex = 0;
			// 
			// categoryMisc
			// 
			this.categoryMisc.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowCategoria,
            this.rowTipoAnimal,
            this.rowNumeroAnimal,
            this.rowNomeAnimal,
            this.rowNomeSetor,
            this.rowSituacaoProducao,
            this.rowSituacaoReproducao,
            this.rowSubSituacaoReproducao,
            this.rowGrauSangue,
            this.rowDiasPosParto,
            this.rowDel,
            this.rowProducao});
			this.categoryMisc.Name = "categoryMisc";
			this.categoryMisc.Properties.Caption = "Animal";
			matriz1.Categoria = null;
			matriz1.CodigoSetor = null;
			matriz1.Del = null;
			matriz1.DiasPosParto = null;
			matriz1.GrauSangue = null;
			matriz1.NomeAnimal = null;
			matriz1.NomeSetor = null;
			matriz1.NumeroAnimal = null;
			matriz1.Producao = null;
			matriz1.SituacaoProducao = null;
			matriz1.SituacaoReproducao = null;
			matriz1.SubSituacaoReproducao = null;
			matriz1.TipoAnimal = null;
			this.categoryMisc.Properties.Value = matriz1;
			// 
			// rowCategoria
			// 
			this.rowCategoria.IsChildRowsLoaded = true;
			this.rowCategoria.Name = "rowCategoria";
			this.rowCategoria.Properties.Caption = "Categoria";
			this.rowCategoria.Properties.FieldName = "Categoria";
			// 
			// rowTipoAnimal
			// 
			this.rowTipoAnimal.IsChildRowsLoaded = true;
			this.rowTipoAnimal.Name = "rowTipoAnimal";
			this.rowTipoAnimal.Properties.Caption = "Tipo";
			this.rowTipoAnimal.Properties.FieldName = "TipoAnimal";
			// 
			// rowNumeroAnimal
			// 
			this.rowNumeroAnimal.IsChildRowsLoaded = true;
			this.rowNumeroAnimal.Name = "rowNumeroAnimal";
			this.rowNumeroAnimal.Properties.Caption = "Número";
			this.rowNumeroAnimal.Properties.FieldName = "NumeroAnimal";
			// 
			// rowNomeAnimal
			// 
			this.rowNomeAnimal.IsChildRowsLoaded = true;
			this.rowNomeAnimal.Name = "rowNomeAnimal";
			this.rowNomeAnimal.Properties.Caption = "Nome";
			this.rowNomeAnimal.Properties.FieldName = "NomeAnimal";
			// 
			// rowNomeSetor
			// 
			this.rowNomeSetor.IsChildRowsLoaded = true;
			this.rowNomeSetor.Name = "rowNomeSetor";
			this.rowNomeSetor.Properties.Caption = "Setor";
			this.rowNomeSetor.Properties.FieldName = "NomeSetor";
			// 
			// rowSituacaoProducao
			// 
			this.rowSituacaoProducao.IsChildRowsLoaded = true;
			this.rowSituacaoProducao.Name = "rowSituacaoProducao";
			this.rowSituacaoProducao.Properties.Caption = "Situação produção";
			this.rowSituacaoProducao.Properties.FieldName = "SituacaoProducao.Nome";
			// 
			// rowSituacaoReproducao
			// 
			this.rowSituacaoReproducao.IsChildRowsLoaded = true;
			this.rowSituacaoReproducao.Name = "rowSituacaoReproducao";
			this.rowSituacaoReproducao.Properties.Caption = "Situação reprodução";
			this.rowSituacaoReproducao.Properties.FieldName = "SituacaoReproducao.Nome";
			// 
			// rowSubSituacaoReproducao
			// 
			this.rowSubSituacaoReproducao.IsChildRowsLoaded = true;
			this.rowSubSituacaoReproducao.Name = "rowSubSituacaoReproducao";
			this.rowSubSituacaoReproducao.Properties.Caption = "Subsituação reprodução";
			this.rowSubSituacaoReproducao.Properties.FieldName = "SubSituacaoReproducao.Nome";
			// 
			// rowGrauSangue
			// 
			this.rowGrauSangue.IsChildRowsLoaded = true;
			this.rowGrauSangue.Name = "rowGrauSangue";
			this.rowGrauSangue.Properties.Caption = "Grau de sange";
			this.rowGrauSangue.Properties.FieldName = "GrauSangue";
			// 
			// rowDiasPosParto
			// 
			this.rowDiasPosParto.IsChildRowsLoaded = true;
			this.rowDiasPosParto.Name = "rowDiasPosParto";
			this.rowDiasPosParto.Properties.Caption = "Dias pós parto";
			this.rowDiasPosParto.Properties.FieldName = "DiasPosParto";
			// 
			// rowDel
			// 
			this.rowDel.IsChildRowsLoaded = true;
			this.rowDel.Name = "rowDel";
			this.rowDel.Properties.Caption = "Dias em lactação";
			this.rowDel.Properties.FieldName = "Del";
			// 
			// rowProducao
			// 
			this.rowProducao.IsChildRowsLoaded = true;
			this.rowProducao.Name = "rowProducao";
			this.rowProducao.Properties.Caption = "Produção (Litros)";
			this.rowProducao.Properties.FieldName = "Producao";
            this.rowProducao.Properties.Format.FormatString = "#,##0.00";
			// 
			// Detalhe
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.propMatriz);
			this.Name = "Detalhe";
			this.Size = new System.Drawing.Size(317, 249);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.propMatriz)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraVerticalGrid.PropertyGridControl propMatriz;
		private CategoryRow categoryMisc;
		private PGridEditorRow rowTipoAnimal;
		private PGridEditorRow rowNumeroAnimal;
		private PGridEditorRow rowNomeAnimal;
		private PGridEditorRow rowNomeSetor;
		private PGridEditorRow rowCategoria;
		private PGridEditorRow rowSituacaoProducao;
		private PGridEditorRow rowSituacaoReproducao;
		private PGridEditorRow rowSubSituacaoReproducao;
		private PGridEditorRow rowGrauSangue;
		private PGridEditorRow rowDiasPosParto;
		private PGridEditorRow rowDel;
		private PGridEditorRow rowProducao;

		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Browsable(false)]
		public Matriz Model { get { return propMatriz.SelectedObject as Matriz; } }
	}
}
