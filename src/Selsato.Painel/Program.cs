/*
 * Chooses what to do from the first command-line argument and runs the matching executor. Normal
 * and minimized starts share Iniciar, which lets one instance through a named mutex and runs
 * MainForm. The i option registers per-user startup and launches a minimized copy; u removes the
 * startup entry. Exceptions in those two setup paths are caught and discarded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace Selsato.Painel
{
    static class Program
    {
        enum StartOption
        {
            Normal,
            Minimezed,
            Install,
            Unistall
        }

        delegate void Execute(StartOption op);

        static readonly string SAplicacaoJaEstaExecucao = $"O {Application.ProductName} já está em execução";

        /// <summary>
        /// Keys are lowercase because GetStartOption lowercases the argument; no argument maps
        /// through the empty key to Normal.
        /// </summary>
        static readonly Dictionary<string, StartOption> SStartOptionMap = new Dictionary<string, StartOption>() { 
            {"", StartOption.Normal},
            {"m", StartOption.Minimezed},
            {"i", StartOption.Install },
            {"u", StartOption.Unistall }
        };

        static Dictionary<StartOption, Execute> SExecutors = new Dictionary<StartOption, Execute>()
        {
            {StartOption.Normal, Iniciar },
            {StartOption.Minimezed, Iniciar },
            {StartOption.Install, Install },
            {StartOption.Unistall, UnInstall },

        };


        /// <summary>
        /// Only the first argument counts. M gives Minimezed, while an unknown value such as x
        /// throws, and Main does not catch it.
        /// </summary>
        static StartOption GetStartOption(string[] args)
        {
            string m = args.Length > 0 ? args[0].ToLower() : string.Empty;

            StartOption op;

            if (SStartOptionMap.TryGetValue(m, out op))
                return op;

            throw new ApplicationException("Opção de início inválida");
        }

        /// <summary>
        /// Held in a static field so the owned mutex stays referenced while the message loop runs.
        /// </summary>
        static Mutex SUniqueExecutionMutex = null;

        static bool GaranteExecucaoUnica()
        {
            // With initiallyOwned true, ownership is granted only when this call creates the
            // mutex. WaitOne with a zero timeout then returns at once, false when another process
            // holds it.
            SUniqueExecutionMutex = new Mutex(true, "{9D0B1388-B2C4-49F5-A665-9BF06065322B}");

            return SUniqueExecutionMutex.WaitOne(0, true);
        }

        private static void Iniciar(StartOption startOption)
        {
            if (!GaranteExecucaoUnica())
            {
                MessageBox.Show(SAplicacaoJaEstaExecucao, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the message loop until Application.Exit is called from the Sair item or the
            // session ends.
            Application.Run(new MainForm(startOption == StartOption.Minimezed));
        }

        private static void Install(StartOption e)
        {
            try
            {
                ApplicationEnvironment.ApplicationIsAutoStart = true;
                // The new process gets the m argument, so it starts minimized in the tray.
                Process.Start(Application.ExecutablePath, "m");
            }
            catch
            {

            }
        }

        private static void UnInstall(StartOption e)
        {
            try
            {
                ApplicationEnvironment.ApplicationIsAutoStart = false;
            }
            catch
            {

            }
        }


        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var startOption = GetStartOption(args);

            SExecutors[startOption](startOption);
        }
    }
}
