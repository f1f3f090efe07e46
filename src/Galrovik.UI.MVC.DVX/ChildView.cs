/*
 * Provides a base user control for embedded views that docks a 40-pixel TileNavPane toolbar along
 * the top. Derived views add their own buttons to the protected toolbar and fill the remaining
 * area.
 */
using DevExpress.XtraBars.Navigation;
using System.ComponentModel;
using System.Windows.Forms;

namespace Galrovik.UI.MVC.DVX
{ 
    /// <summary>
    /// Define a view for an embeded control.
    /// </summary>
    /// <seealso cref="T:Galrovik.UI.MVC.DVX.View" />
    public partial class ChildView : View
    {
        #region Fields
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Protected so derived views can add buttons to it in their own InitializeComponent, as
        /// DataListView does.
        /// </summary>
        protected DevExpress.XtraBars.Navigation.TileNavPane toolBar;
        #endregion

        #region Ctor
        public ChildView() => InitializeComponent();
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
        private void InitializeComponent()
        {
            this.toolBar = new DevExpress.XtraBars.Navigation.TileNavPane();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.DefaultCategory.Name = "toolBarDefaultCategory";
            this.toolBar.DefaultCategory.OwnerCollection = null;
            this.toolBar.DefaultCategory.Tile.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            this.toolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(916, 40);
            this.toolBar.TabIndex = 0;
            // 
            // ChildView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;            
            this.Controls.Add(this.toolBar);
            this.Name = "ChildView";
            this.Size = new System.Drawing.Size(916, 441);
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}    
