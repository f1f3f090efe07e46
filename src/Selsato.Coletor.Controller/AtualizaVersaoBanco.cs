/*
 * Upgrades the SQLite database one version at a time. AtualizarBanco reads the stored "versao"
 * parameter and opens the connection through the base class. It then runs each pending step in its
 * own transaction: it calls the matching atualizaVersaoN method on VersoesBanco by reflection and
 * writes the new number to Parametro. Before upgrading, it shows a message and calls
 * Application.Exit if the stored version is above 6 or today is past a fixed expiry date.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;

namespace Selsato.Coletor.Controller
{
    public class AtualizaVersaoBanco : VersaoBancoService
    {
        /// <summary>
        /// Reassigned on each loop pass, so the version write runs inside that step's transaction.
        /// </summary>
        protected SQLiteCommand command;

        public void AtualizarBanco()
        {
            string VersaoBanco = Galrovik.ApplicationBroker.Current.CreateParametroService().getParametroValueByChaveAndFazendaID("versao", default(int?));
           
            criaConexao();

            // A null value converts to 0, so every step runs from version 1; non-numeric text
            // throws.
            int NumVersaoBanco = Convert.ToInt32(VersaoBanco);

            verificaVersaoMaior(NumVersaoBanco);
            verificaVencimentoApp();

            while (NumVersaoBanco < 6)
            {
                NumVersaoBanco += 1;

                command = iniciaTransaction(conn);

                VersoesBanco TypeInstance = new VersoesBanco();

                Object[] args = new Object[ ] { command };

                // Example: stored version 4 invokes atualizaVersao5 and then atualizaVersao6.
                TypeInstance.GetType().GetMethod("atualizaVersao" + Convert.ToString(NumVersaoBanco)).Invoke(TypeInstance, args);

                this.GetType().GetMethod("atualizaVersaoNoBanco").Invoke(this, (new object[] { NumVersaoBanco }) );

                // Each step and its version number are committed together.
                commitaTransacao(transaction);
            }

            
        }

        public void atualizaVersaoNoBanco(int NumVersao)
        {
           
            command.CommandText = "UPDATE Parametro SET valor = @valor WHERE chave = 'versao'";
            // Clears parameters the step method may have left on the shared command.
            command.Parameters.Clear();
            command.Parameters.AddWithValue("@valor", Convert.ToString(NumVersao));
            command.ExecuteNonQuery();
            
        }

        private void verificaVersaoMaior(int NumVersaoBanco){
            if( NumVersaoBanco > 6)
            {
                MessageBox.Show("A versão do banco de dados é superior à versão da aplicação.\nEntre em contato com a equipe de suporte.");
                Application.Exit();
            }
        }

        private void verificaVencimentoApp()
        {
            DateTime dataVencimentoApp = new DateTime(2023, 12, 15);

            if (DateTime.Today > dataVencimentoApp)
            {
                MessageBox.Show("A data atual é superior à data de vencimento da aplicação.\nEntre em contato com a equipe de suporte.");

                Application.Exit();
            }
        }


    }

    


}
