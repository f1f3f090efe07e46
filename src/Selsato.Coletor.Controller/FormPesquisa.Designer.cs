namespace Selsato.Coletor.Controller
{
    partial class FormPesquisa
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.gcPesquisa = new DevExpress.XtraGrid.GridControl();
            this.gvPesquisa = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.NumeroEnome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Numero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gcPesquisa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPesquisa)).BeginInit();
            this.SuspendLayout();
            // 
            // gcPesquisa
            // 
            this.gcPesquisa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcPesquisa.Location = new System.Drawing.Point(0, 0);
            this.gcPesquisa.MainView = this.gvPesquisa;
            this.gcPesquisa.Name = "gcPesquisa";
            this.gcPesquisa.Size = new System.Drawing.Size(689, 394);
            this.gcPesquisa.TabIndex = 0;
            this.gcPesquisa.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPesquisa});
            this.gcPesquisa.PaintEx += new DevExpress.XtraGrid.PaintExEventHandler(this.dgvPesquisa_PaintEx);
            this.gcPesquisa.DoubleClick += new System.EventHandler(this.dgvPesquisa_Click);
            this.gcPesquisa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvPesquisa_KeyDown);
            // 
            // gvPesquisa
            // 
            this.gvPesquisa.GridControl = this.gcPesquisa;
            this.gvPesquisa.GroupPanelText = "Agrupar";
            this.gvPesquisa.Name = "gvPesquisa";
            this.gvPesquisa.OptionsBehavior.Editable = false;
            this.gvPesquisa.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.gvPesquisa.OptionsFind.AlwaysVisible = true;
            this.gvPesquisa.OptionsFind.FindDelay = 500;
            this.gvPesquisa.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.gvPesquisa.OptionsFind.FindNullPrompt = "Digite aqui para pesquisar";
            this.gvPesquisa.OptionsFind.FindPanelLocation = DevExpress.XtraGrid.Views.Grid.GridFindPanelLocation.GroupPanel;
            this.gvPesquisa.OptionsFind.ShowCloseButton = false;
            this.gvPesquisa.OptionsFind.ShowFindButton = false;
            this.gvPesquisa.OptionsPrint.UsePrintStyles = false;
            this.gvPesquisa.OptionsView.ShowGroupPanel = false;
            // 
            // NumeroEnome
            // 
            this.NumeroEnome.Name = "NumeroEnome";
            // 
            // Numero
            // 
            this.Numero.Name = "Numero";
            // 
            // Nome
            // 
            this.Nome.Name = "Nome";
            // 
            // FormPesquisa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(689, 394);
            this.Controls.Add(this.gcPesquisa);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPesquisa";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Digite sua pesquisa ou clique no item desejado";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.gcPesquisa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPesquisa)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn NumeroEnome;
        private System.Windows.Forms.DataGridViewTextBoxColumn Numero;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nome;
        private DevExpress.XtraGrid.GridControl gcPesquisa;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPesquisa;
    }
}
