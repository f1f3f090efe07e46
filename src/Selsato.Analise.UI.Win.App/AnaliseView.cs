/*
 * Base view: RefreshData runs the overridable DoRefreshData hook, and GetPrintingSystem returns
 * one static empty PrintingSystem shared by every view that does not override it.
 */
using Galrovik.UI.MVC.DVX;
using DevExpress.XtraPrinting;
using System.ComponentModel;

namespace Selsato.Analise.Views {
    public class AnaliseView : View, IAnaliseView {
        static PrintingSystem SEmptyPrintingSystem = new PrintingSystem();

        public void RefreshData() {
            DoRefreshData();
        }
        internal virtual PrintingSystem GetPrintingSystem() {
            return SEmptyPrintingSystem;
        }
        /// <summary>
        /// Does nothing here, so RefreshData has no effect unless a subclass overrides this.
        /// </summary>
        protected virtual void DoRefreshData() {
        }
        #region Component Designer generated code
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // AnaliseView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "AnaliseView";
            this.Size = new System.Drawing.Size(655, 332);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
