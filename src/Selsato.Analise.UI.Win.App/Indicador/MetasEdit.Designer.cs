namespace Selsato.Analise.Views.Indicador
{
    partial class MetasEdit
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblTipoMeta;
        private DevExpress.XtraBars.Navigation.NavButton btnSalvar;
        private DevExpress.XtraBars.Navigation.NavButton btnSalvarFechar;
        private DevExpress.XtraBars.Navigation.NavButton btnCancelar;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.BindingSource metaBindingSource;
        private DevExpress.XtraGrid.Views.Grid.GridView grvMetas;
        private DevExpress.XtraGrid.Columns.GridColumn colUID;
        private DevExpress.XtraGrid.Columns.GridColumn colInicioVigencia;
        private DevExpress.XtraGrid.Columns.GridColumn colLimiteInferior;
        private DevExpress.XtraGrid.Columns.GridColumn colLimiteSuperior;
        private DevExpress.XtraGrid.Columns.GridColumn colIndicador;
        private DevExpress.XtraGrid.Columns.GridColumn colUIDFazenda;
        private DevExpress.XtraBars.Navigation.NavButton btnNovaMeta;
        private DevExpress.XtraBars.Navigation.NavButton btnExcluirMeta;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl lblTextoTitulo;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblTipoMeta = new DevExpress.XtraEditors.LabelControl();
            this.btnSalvar = new DevExpress.XtraBars.Navigation.NavButton();
            this.btnSalvarFechar = new DevExpress.XtraBars.Navigation.NavButton();
            this.btnCancelar = new DevExpress.XtraBars.Navigation.NavButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.metaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grvMetas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInicioVigencia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLimiteInferior = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLimiteSuperior = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIndicador = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUIDFazenda = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnNovaMeta = new DevExpress.XtraBars.Navigation.NavButton();
            this.btnExcluirMeta = new DevExpress.XtraBars.Navigation.NavButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblTextoTitulo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.metaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMetas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Buttons.Add(this.btnNovaMeta);
            this.toolBar.Buttons.Add(this.btnExcluirMeta);
            this.toolBar.Buttons.Add(this.btnSalvar);
            this.toolBar.Buttons.Add(this.btnSalvarFechar);
            this.toolBar.Buttons.Add(this.btnCancelar);
            this.toolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolBar.Location = new System.Drawing.Point(0, 479);
            this.toolBar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.toolBar.Size = new System.Drawing.Size(750, 49);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(621, 4);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(5);
            this.labelControl1.Size = new System.Drawing.Size(40, 26);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Tipo:";
            // 
            // lblTipoMeta
            // 
            this.lblTipoMeta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTipoMeta.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lblTipoMeta.Location = new System.Drawing.Point(667, 4);
            this.lblTipoMeta.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lblTipoMeta.Name = "lblTipoMeta";
            this.lblTipoMeta.Padding = new System.Windows.Forms.Padding(5);
            this.lblTipoMeta.Size = new System.Drawing.Size(78, 28);
            this.lblTipoMeta.TabIndex = 2;
            this.lblTipoMeta.Text = "lblTipoMeta";
            // 
            // btnSalvar
            // 
            this.btnSalvar.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.btnSalvar.Caption = "Gravar";
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.btnSalvar_ElementClick);
            // 
            // btnSalvarFechar
            // 
            this.btnSalvarFechar.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.btnSalvarFechar.Caption = "Salvar & Fechar";
            this.btnSalvarFechar.Name = "btnSalvarFechar";
            this.btnSalvarFechar.Visible = false;
            this.btnSalvarFechar.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.btnSalvarFechar_ElementClick);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.btnCancelar.Caption = "Fechar";
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.btnCancelar_ElementClick);
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.metaBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gridControl1.Location = new System.Drawing.Point(0, 46);
            this.gridControl1.MainView = this.grvMetas;
            this.gridControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(750, 433);
            this.gridControl1.TabIndex = 5;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvMetas});
            // 
            // metaBindingSource
            // 
            this.metaBindingSource.DataSource = typeof(Meta);
            // 
            // grvMetas
            // 
            this.grvMetas.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUID,
            this.colInicioVigencia,
            this.colLimiteInferior,
            this.colLimiteSuperior,
            this.colIndicador,
            this.colUIDFazenda});
            this.grvMetas.DetailHeight = 431;
            this.grvMetas.GridControl = this.gridControl1;
            this.grvMetas.Name = "grvMetas";
            this.grvMetas.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.grvMetas.OptionsCustomization.AllowGroup = false;
            this.grvMetas.OptionsMenu.EnableColumnMenu = false;
            this.grvMetas.OptionsSelection.MultiSelect = true;
            this.grvMetas.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.grvMetas.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            this.grvMetas.OptionsView.ShowGroupPanel = false;
            this.grvMetas.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colInicioVigencia, DevExpress.Data.ColumnSortOrder.Descending)});
            this.grvMetas.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GrvMetas_CustomDrawCell);
            this.grvMetas.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GrvMetas_ShowingEditor);
            // 
            // colUID
            // 
            this.colUID.FieldName = "UID";
            this.colUID.MinWidth = 23;
            this.colUID.Name = "colUID";
            this.colUID.Width = 87;
            // 
            // colInicioVigencia
            // 
            this.colInicioVigencia.Caption = "Início de vigência";
            this.colInicioVigencia.FieldName = "InicioVigencia";
            this.colInicioVigencia.MinWidth = 23;
            this.colInicioVigencia.Name = "colInicioVigencia";
            this.colInicioVigencia.OptionsColumn.FixedWidth = true;
            this.colInicioVigencia.Visible = true;
            this.colInicioVigencia.VisibleIndex = 1;
            this.colInicioVigencia.Width = 175;
            // 
            // colLimiteInferior
            // 
            this.colLimiteInferior.Caption = "Limite inferior";
            this.colLimiteInferior.FieldName = "LimiteInferior";
            this.colLimiteInferior.MinWidth = 23;
            this.colLimiteInferior.Name = "colLimiteInferior";
            this.colLimiteInferior.OptionsColumn.FixedWidth = true;
            this.colLimiteInferior.Visible = true;
            this.colLimiteInferior.VisibleIndex = 2;
            this.colLimiteInferior.Width = 175;
            // 
            // colLimiteSuperior
            // 
            this.colLimiteSuperior.Caption = "Limite Superior";
            this.colLimiteSuperior.FieldName = "LimiteSuperior";
            this.colLimiteSuperior.MinWidth = 23;
            this.colLimiteSuperior.Name = "colLimiteSuperior";
            this.colLimiteSuperior.OptionsColumn.FixedWidth = true;
            this.colLimiteSuperior.Visible = true;
            this.colLimiteSuperior.VisibleIndex = 3;
            this.colLimiteSuperior.Width = 175;
            // 
            // colIndicador
            // 
            this.colIndicador.FieldName = "Indicador";
            this.colIndicador.MinWidth = 23;
            this.colIndicador.Name = "colIndicador";
            this.colIndicador.Width = 87;
            // 
            // colUIDFazenda
            // 
            this.colUIDFazenda.FieldName = "UIDFazenda";
            this.colUIDFazenda.MinWidth = 23;
            this.colUIDFazenda.Name = "colUIDFazenda";
            this.colUIDFazenda.Width = 87;
            // 
            // btnNovaMeta
            // 
            this.btnNovaMeta.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.btnNovaMeta.Caption = "Nova meta";
            this.btnNovaMeta.Name = "btnNovaMeta";
            this.btnNovaMeta.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.btnNovaMeta_ElementClick);
            // 
            // btnExcluirMeta
            // 
            this.btnExcluirMeta.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.btnExcluirMeta.Caption = "Remover metas selecionadas";
            this.btnExcluirMeta.Name = "btnExcluirMeta";
            this.btnExcluirMeta.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.btnExcluirMeta_ElementClick);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lblTextoTitulo);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.lblTipoMeta);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(750, 46);
            this.panelControl1.TabIndex = 6;
            // 
            // lblTextoTitulo
            // 
            this.lblTextoTitulo.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lblTextoTitulo.Appearance.Options.UseFont = true;
            this.lblTextoTitulo.Location = new System.Drawing.Point(5, 4);
            this.lblTextoTitulo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lblTextoTitulo.Name = "lblTextoTitulo";
            this.lblTextoTitulo.Padding = new System.Windows.Forms.Padding(5);
            this.lblTextoTitulo.Size = new System.Drawing.Size(85, 24);
            this.lblTextoTitulo.TabIndex = 3;
            this.lblTextoTitulo.Text = "lblTextoTitulo";
            // 
            // MetasEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl1);
            this.Name = "MetasEdit";
            this.Size = new System.Drawing.Size(750, 528);
            this.Controls.SetChildIndex(this.toolBar, 0);
            this.Controls.SetChildIndex(this.panelControl1, 0);
            this.Controls.SetChildIndex(this.gridControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.metaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMetas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
