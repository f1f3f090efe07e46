namespace Selsato.Analise.Views.Dashboard
{
    partial class DetalheAtividadeView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraGrid.GridControl grdAtividades;
        private DevExpress.XtraGrid.Views.Grid.GridView grvAtividades;
        private System.Windows.Forms.BindingSource bdsAtividades;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;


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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdAtividades = new DevExpress.XtraGrid.GridControl();
            this.bdsAtividades = new System.Windows.Forms.BindingSource(this.components);
            this.grvAtividades = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            ((System.ComponentModel.ISupportInitialize)(this.grdAtividades)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsAtividades)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvAtividades)).BeginInit();
            this.SuspendLayout();
            // 
            // grdAtividades
            // 
            this.grdAtividades.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.grdAtividades.DataSource = this.bdsAtividades;
            this.grdAtividades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAtividades.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdAtividades.Location = new System.Drawing.Point(0, 0);
            this.grdAtividades.MainView = this.grvAtividades;
            this.grdAtividades.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdAtividades.Name = "grdAtividades";
            this.grdAtividades.Size = new System.Drawing.Size(1314, 706);
            this.grdAtividades.TabIndex = 0;
            this.grdAtividades.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvAtividades});
            // 
            // grvAtividades
            // 
            this.grvAtividades.DetailHeight = 431;
            this.grvAtividades.GridControl = this.grdAtividades;
            this.grvAtividades.Name = "grvAtividades";
            this.grvAtividades.OptionsBehavior.Editable = false;
            this.grvAtividades.OptionsBehavior.ReadOnly = true;
            this.grvAtividades.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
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
            // DetalheAtividadeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdAtividades);
            this.Name = "DetalheAtividadeView";
            this.Size = new System.Drawing.Size(1314, 706);
            this.Title = "Detalhamento de registros";
            ((System.ComponentModel.ISupportInitialize)(this.grdAtividades)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsAtividades)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvAtividades)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
