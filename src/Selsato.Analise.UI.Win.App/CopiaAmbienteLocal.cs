/*
 * Collects .fdb paths, typed or picked, in a multiline box and imports them through the ambiente
 * service when the popup is accepted. Arquivos is read from the box on each use, so browsing, the
 * empty check and the import all see the current text.
 */
using Galrovik;
using Galrovik.UI.MVC.DVX;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Selsato.Analise.Views {
    /// <summary>
    /// Popup to copy farm files (.fdb) of this machine into the data directory. The chosen paths
    /// are listed one per line; on OK they are imported and Model becomes the imported Ambiente[],
    /// or null on cancel.
    /// </summary>
    public class CopiaAmbienteLocal : OkCancelPopupView {
        private DevExpress.XtraEditors.LabelControl lblArquivos;
        private TextBox txtArquivos;
        private DevExpress.XtraEditors.SimpleButton btnProcurar;

        public CopiaAmbienteLocal() {
            InitializeComponent();
        }

        private string[] Arquivos {
            // Surrounding spaces and blank lines are dropped: for example "  a.fdb ", "" and
            // "b.fdb" give ["a.fdb", "b.fdb"]. Duplicates typed by hand are kept.
            get { return txtArquivos.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).ToArray(); }
        }

        private void btnProcurar_Click(object sender, EventArgs e) {
            using (var dialog = new OpenFileDialog()) {
                dialog.Filter = "Fazendas (*.fdb)|*.fdb";
                dialog.Multiselect = true;
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    // Appends the picked files to those already listed and drops exact duplicates;
                    // rewriting Lines also removes the blank lines and spaces that Arquivos skips.
                    txtArquivos.Lines = Arquivos.Concat(dialog.FileNames).Distinct().ToArray();
                }
            }
        }

        protected override bool DoAccept() {
            if (Arquivos.Length == 0) {
                Controller.Warning("Selecione pelo menos um arquivo de fazenda.");
                return false;
            }
            try {
                // If the import throws, the exception is published and false is returned, and
                // Model keeps its earlier value.
                Model = ApplicationBroker.Current.CreateAmbienteService().ImportarAmbientes(Arquivos.Select(a => new Ambiente() { DataBasePath = a }));
                return true;
            } catch (Exception ex) {
                Controller.PublishException(ex);
                return false;
            }
        }

        protected override bool DoCancel() {
            Model = null;
            return true;
        }

        private void InitializeComponent() {
            this.lblArquivos = new DevExpress.XtraEditors.LabelControl();
            this.txtArquivos = new TextBox();
            this.btnProcurar = new DevExpress.XtraEditors.SimpleButton();
            ((ISupportInitialize)(this.buttonsPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // lblArquivos
            // 
            this.lblArquivos.Location = new System.Drawing.Point(12, 12);
            this.lblArquivos.Name = "lblArquivos";
            this.lblArquivos.Size = new System.Drawing.Size(390, 16);
            this.lblArquivos.Text = "Arquivos das fazendas (um por linha):";
            // 
            // txtArquivos
            // 
            this.txtArquivos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtArquivos.Location = new System.Drawing.Point(12, 32);
            this.txtArquivos.Multiline = true;
            this.txtArquivos.Name = "txtArquivos";
            this.txtArquivos.ScrollBars = ScrollBars.Both;
            this.txtArquivos.Size = new System.Drawing.Size(500, 130);
            this.txtArquivos.WordWrap = false;
            // 
            // btnProcurar
            // 
            this.btnProcurar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnProcurar.Location = new System.Drawing.Point(412, 3);
            this.btnProcurar.Name = "btnProcurar";
            this.btnProcurar.Size = new System.Drawing.Size(100, 26);
            this.btnProcurar.Text = "Procurar...";
            this.btnProcurar.Click += new EventHandler(this.btnProcurar_Click);
            // 
            // CopiaAmbienteLocal
            // 
            this.Controls.Add(this.lblArquivos);
            this.Controls.Add(this.txtArquivos);
            this.Controls.Add(this.btnProcurar);
            this.Name = "CopiaAmbienteLocal";
            this.Size = new System.Drawing.Size(524, 240);
            this.Title = "Obter fazendas deste computador";
            ((ISupportInitialize)(this.buttonsPanel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
