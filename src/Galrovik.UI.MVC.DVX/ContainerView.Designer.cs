namespace Galrovik.UI.MVC.DVX
{
    partial class ContainerView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
       
        #region Privates
        private void InitializeComponent()
        {            
            this.SuspendLayout();
            // 
            // ContainerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1031, 624);
            this.Name = "ContainerView";
            this.Text = "ContainerView";
            this.ResumeLayout(false);
        }
        #endregion        
    }
}
