using System.ComponentModel;
using System.Windows.Forms;

namespace Galrovik.UI.MVC.DVX
{    
    public partial class PopupView : View, IPopupView
    {
        #region Fields
        private System.ComponentModel.IContainer components;
        #endregion

        #region IPopupView
        /// <summary>
        /// Read and written through IPopupView. No code here assigns it.
        /// </summary>
        public PopupResult PopupResult { get; set; }
        #endregion

        #region Ctor
        public PopupView() => InitializeComponent();
        #endregion               
                
        #region Disposing
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
                
        #region Initializing
        /// <summary>
        /// Docks a 32-pixel TileNavPane along the bottom of the view to hold the popup's buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonsPanel = new DevExpress.XtraBars.Navigation.TileNavPane();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.DefaultCategory.Name = "tileNavCategory1";
            this.buttonsPanel.DefaultCategory.OwnerCollection = null;
            this.buttonsPanel.DefaultCategory.Tile.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonsPanel.Location = new System.Drawing.Point(0, 364);
            this.buttonsPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.TabIndex = 4;
            this.buttonsPanel.Size = new System.Drawing.Size(556, 32);
            // 
            // PopupView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonsPanel);
            this.Name = "PopupView";
            this.Size = new System.Drawing.Size(556, 396);
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).EndInit();
            this.ResumeLayout(false);
        }
      
        /// <summary>
        /// Protected so derived popups can add their own buttons to the bottom bar.
        /// </summary>
        protected DevExpress.XtraBars.Navigation.TileNavPane buttonsPanel;
        #endregion        
    }
}
