using Galrovik;
using Galrovik.UI.MVC;
using System;
using System.Linq;
using System.Windows.Forms;
using Selsato.Analise.Views;

namespace Selsato.Analise
{
    static class Program
    {
        /// <summary>
        /// Ends with a message, before anything else, once the validity date has passed; else
        /// starts the program (Iniciar).
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (ControleValidade.Current.Expirou())
            {
                MessageBox.Show("A data atual é superior à data de vencimento da aplicação.\nEntre em contato com a equipe de suporte.");
                return;
            }

            Iniciar();
        }

        /// <summary>
        /// Creates the main controller through the broker ("principal.controller"), gives it the
        /// main window and runs it. The window shows the current farm: the first of the data
        /// directory, or, when it holds none, the one chosen (or obtained) in the farm dialog; the
        /// program ends if none is chosen.
        /// </summary>
        static void Iniciar()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            PrincipalController.Current.Init(new PrincipalView());

            AnaliseEnvironmentManager.Current.AmbienteCorrente = AnaliseEnvironmentManager.Current.GetAmbientes().FirstOrDefault();
            if (AnaliseEnvironmentManager.Current.AmbienteCorrente == null)
                ApplicationBroker.Current.CreateAmbienteController().Seleciona();

            if (AnaliseEnvironmentManager.Current.AmbienteCorrente != null)
                PrincipalController.Current.Run();
        }
    }
}
