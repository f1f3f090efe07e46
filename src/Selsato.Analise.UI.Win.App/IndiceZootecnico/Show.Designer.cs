namespace Selsato.Analise.Views.IndiceZootecnico {
    partial class Show {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Show));
			this.tabPanel = new DevExpress.XtraBars.Navigation.TabPane();
			this.toolBar = new DevExpress.XtraBars.Navigation.TileNavPane();
			this.btnImprimir = new DevExpress.XtraBars.Navigation.NavButton();
			this.navButton4 = new DevExpress.XtraBars.Navigation.NavButton();
			((System.ComponentModel.ISupportInitialize)(this.tabPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toolBar)).BeginInit();
			this.SuspendLayout();
			// 
			// tabPanel
			// 
			this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPanel.Location = new System.Drawing.Point(0, 0);
			this.tabPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tabPanel.Name = "tabPanel";
			this.tabPanel.RegularSize = new System.Drawing.Size(759, 457);
			this.tabPanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.tabPanel.SelectedPage = null;
			this.tabPanel.Size = new System.Drawing.Size(759, 457);
			this.tabPanel.TabIndex = 0;
			// 
			// toolBar
			// 
			this.toolBar.Appearance.ForeColor = System.Drawing.Color.White;
			this.toolBar.Appearance.Options.UseForeColor = true;
			this.toolBar.AppearanceHovered.ForeColor = System.Drawing.Color.White;
			this.toolBar.AppearanceHovered.Options.UseForeColor = true;
			this.toolBar.Buttons.Add(this.btnImprimir);
			this.toolBar.Buttons.Add(this.navButton4);
			// 
			// 
			// 
			this.toolBar.DefaultCategory.Name = "tileNavCategory1";
			this.toolBar.DefaultCategory.Tile.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
			this.toolBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.toolBar.Name = "toolBar";
			this.toolBar.Size = new System.Drawing.Size(759, 49);
			this.toolBar.TabIndex = 17;
			// 
			// btnImprimir
			// 
			this.btnImprimir.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
			this.btnImprimir.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.btnImprimir.Appearance.BackColor2 = System.Drawing.Color.Transparent;
			this.btnImprimir.Appearance.ForeColor = System.Drawing.Color.White;
			this.btnImprimir.Appearance.Options.UseBackColor = true;
			this.btnImprimir.Appearance.Options.UseForeColor = true;
			this.btnImprimir.Appearance.Options.UseImage = true;
			this.btnImprimir.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
			this.btnImprimir.AppearanceHovered.BackColor2 = System.Drawing.Color.Transparent;
			this.btnImprimir.AppearanceHovered.ForeColor = System.Drawing.Color.White;
			this.btnImprimir.AppearanceHovered.Options.UseBackColor = true;
			this.btnImprimir.AppearanceHovered.Options.UseForeColor = true;
			this.btnImprimir.Caption = "Imprimir";
			this.btnImprimir.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnImprimir.ImageOptions.SvgImage")));
			this.btnImprimir.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
			this.btnImprimir.Name = "btnImprimir";
			this.btnImprimir.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.btnImprimir_ElementClick);
			// 
			// navButton4
			// 
			this.navButton4.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
			this.navButton4.Caption = null;
			this.navButton4.Enabled = false;
			this.navButton4.Name = "navButton4";
			// 
			// Show
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabPanel);
			this.Controls.Add(this.toolBar);
			this.Name = "Show";
			this.Size = new System.Drawing.Size(759, 457);
			((System.ComponentModel.ISupportInitialize)(this.tabPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toolBar)).EndInit();
			this.ResumeLayout(false);
		}

        #endregion

        private DevExpress.XtraBars.Navigation.TabPane tabPanel;
		protected DevExpress.XtraBars.Navigation.TileNavPane toolBar;
		private DevExpress.XtraBars.Navigation.NavButton btnImprimir;
		private DevExpress.XtraBars.Navigation.NavButton navButton4;
    }
}
