/*
 * Sends the typed user and password to GetAmbientesRemotos and fills a checklist with the farms it
 * returns. On OK, BaixarAmbientes downloads the checked farms. The list is rebuilt on each Entrar
 * click, so DoAccept only sees farms from the last login, and every checked item must be an
 * AmbienteRemoto.
 */
using Galrovik;
using Galrovik.UI.MVC.DVX;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Selsato.Analise.Views {
    /// <summary>
    /// Popup to download farms from SelsatoWeb: the user logs in, the farms of the account are
    /// listed to be checked, and on OK their last backups are downloaded and restored; Model
    /// becomes the downloaded Ambiente[], or null on cancel.
    /// </summary>
    public class CopiaAmbienteRemoto : OkCancelPopupView {
        private DevExpress.XtraEditors.LabelControl lblUsuario;
        private TextBox txtUsuario;
        private DevExpress.XtraEditors.LabelControl lblSenha;
        private TextBox txtSenha;
        private DevExpress.XtraEditors.SimpleButton btnEntrar;
        private CheckedListBox cklFazendas;

        public CopiaAmbienteRemoto() {
            InitializeComponent();
        }

        private void btnEntrar_Click(object sender, EventArgs e) {
            // The text is read on the UI thread before Task.Run, since WinForms controls must not
            // be touched from the worker thread.
            string usuario = txtUsuario.Text, senha = txtSenha.Text;
            try {
                // The list is cleared first, so a failed login leaves it empty rather than showing
                // the previous account's farms.
                cklFazendas.Items.Clear();
                // Off the UI thread: the service waits on HttpClient's tasks, which under Mono
                // continue on the UI thread's context and would never run while it waits.
                var ambientesRemotos = Task.Run(() => ApplicationBroker.Current.CreateAmbienteService().GetAmbientesRemotos(usuario, senha)).Result;
                cklFazendas.Items.AddRange(ambientesRemotos);
            } catch (AggregateException ex) {
                // Result wraps the service's exception in an AggregateException, and the inner one
                // is published; any other exception type is not caught here.
                Controller.PublishException(ex.InnerException);
            }
        }

        protected override bool DoAccept() {
            if (cklFazendas.CheckedItems.Count == 0) {
                Controller.Warning("Selecione pelo menos uma fazenda.");
                return false;
            }
            try {
                // Cast throws if any checked item is not an AmbienteRemoto.
                Model = ApplicationBroker.Current.CreateAmbienteService().BaixarAmbientes(cklFazendas.CheckedItems.Cast<AmbienteRemoto>().ToArray());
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
            this.lblUsuario = new DevExpress.XtraEditors.LabelControl();
            this.txtUsuario = new TextBox();
            this.lblSenha = new DevExpress.XtraEditors.LabelControl();
            this.txtSenha = new TextBox();
            this.btnEntrar = new DevExpress.XtraEditors.SimpleButton();
            this.cklFazendas = new CheckedListBox();
            ((ISupportInitialize)(this.buttonsPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUsuario
            // 
            this.lblUsuario.Location = new System.Drawing.Point(12, 15);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(60, 16);
            this.lblUsuario.Text = "Usuário:";
            // 
            // txtUsuario
            // 
            this.txtUsuario.Location = new System.Drawing.Point(80, 12);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(150, 22);
            // 
            // lblSenha
            // 
            this.lblSenha.Location = new System.Drawing.Point(240, 15);
            this.lblSenha.Name = "lblSenha";
            this.lblSenha.Size = new System.Drawing.Size(50, 16);
            this.lblSenha.Text = "Senha:";
            // 
            // txtSenha
            // 
            this.txtSenha.Location = new System.Drawing.Point(296, 12);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new System.Drawing.Size(120, 22);
            // 
            // btnEntrar
            // 
            this.btnEntrar.Location = new System.Drawing.Point(424, 10);
            this.btnEntrar.Name = "btnEntrar";
            this.btnEntrar.Size = new System.Drawing.Size(88, 26);
            this.btnEntrar.Text = "Entrar";
            this.btnEntrar.Click += new EventHandler(this.btnEntrar_Click);
            // 
            // cklFazendas
            // 
            this.cklFazendas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.cklFazendas.CheckOnClick = true;
            this.cklFazendas.DisplayMember = "Nome";
            this.cklFazendas.Location = new System.Drawing.Point(12, 44);
            this.cklFazendas.Name = "cklFazendas";
            this.cklFazendas.Size = new System.Drawing.Size(500, 140);
            // 
            // CopiaAmbienteRemoto
            // 
            this.Controls.Add(this.lblUsuario);
            this.Controls.Add(this.txtUsuario);
            this.Controls.Add(this.lblSenha);
            this.Controls.Add(this.txtSenha);
            this.Controls.Add(this.btnEntrar);
            this.Controls.Add(this.cklFazendas);
            this.Name = "CopiaAmbienteRemoto";
            this.Size = new System.Drawing.Size(524, 240);
            this.Title = "Obter fazendas do SelsatoWeb";
            ((ISupportInitialize)(this.buttonsPanel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
