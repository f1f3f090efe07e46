using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Selsato.Tests;
using Xunit;

namespace Selsato.Analise.Install.Tests
{
    /// <summary>
    /// Installs a copy of the install folder (this output: the app and the Extrator with their
    /// configs, Templates/*.db and the installer) through the installer host, as the product does.
    /// </summary>
    public class InstallTests : IDisposable
    {
        const string SRun = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        const string SUninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        readonly string _pasta = Path.Combine(Path.GetTempPath(), "selsato-instalacao-" + Guid.NewGuid().ToString("N"));
        // With a space, as the default program folder has.
        string Instalacao => Path.Combine(_pasta, "Selsato Analise");
        string PastaDados => Path.Combine(_pasta, "dados");
        string Extrator => Path.Combine(Instalacao, "Selsato.Analise.Extrator.WinService.exe");

        public InstallTests()
        {
            // The installed Extrator needs its port: an Extrator a window of the App tests started
            // as their process ended (Mono's reconnect there never reaches it) would hold it.
            Processos.Encerrar("Selsato.Analise.Extrator.WinService.exe");
            var origem = AppDomain.CurrentDomain.BaseDirectory;
            foreach (var arquivo in Directory.GetFiles(origem, "*", SearchOption.AllDirectories))
            {
                var destino = Path.Combine(Instalacao, arquivo.Substring(origem.Length).TrimStart('/'));
                Directory.CreateDirectory(Path.GetDirectoryName(destino));
                File.Copy(arquivo, destino);
            }
            // Under Mono the data directory must exist: CreateSubFolders sets the ACL of each folder
            // it creates, which only Windows has (PlatformNotSupportedException).
            Directory.CreateDirectory(PastaDados);
            // The host's setting gives the data directory (else CommonApplicationData/Selsato\Analise\v1.8).
            File.WriteAllText(Path.Combine(Instalacao, "installutil.exe.config"),
                $"<configuration><appSettings><add key=\"DataDirectory\" value=\"{PastaDados}\" /></appSettings></configuration>");
        }

        public void Dispose()
        {
            foreach (var extrator in Extratores())
                extrator.Kill();
            Directory.Delete(_pasta, true);
        }

        int InstallUtil(string produto, bool desinstalar = false)
        {
            var inicio = new ProcessStartInfo("mono", $"installutil.exe {(desinstalar ? "/u " : "")}/productCode={produto} Selsato.Analise.Config.Install.dll")
            {
                WorkingDirectory = Instalacao,
                UseShellExecute = false
            };
            inicio.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(_pasta, "eventlog");
            using (var processo = Process.Start(inicio))
            {
                processo.WaitForExit();
                return processo.ExitCode;
            }
        }

        Process[] Extratores()
        {
            return Processos.ComComando(Extrator);
        }

        /// <summary>
        /// Runs a read in a new AppDomain: Mono's registry keeps what a process has read, and the
        /// installer writes it from another process.
        /// </summary>
        static object Ler(Func<string, object> leitura, string argumento)
        {
            var dominio = AppDomain.CreateDomain("leitura", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                dominio.SetData("leitura", leitura);
                dominio.SetData("argumento", argumento);
                dominio.DoCallBack(() =>
                {
                    var atual = AppDomain.CurrentDomain;
                    atual.SetData("lido", ((Func<string, object>)atual.GetData("leitura"))((string)atual.GetData("argumento")));
                });
                return dominio.GetData("lido");
            }
            finally
            {
                AppDomain.Unload(dominio);
            }
        }

        static object ValorRun(string nome) => Registry.LocalMachine.OpenSubKey(SRun).GetValue(nome);

        [Fact]
        public void InstalarPreparaOsDadosRegistraOExtratorIniciaOEOPainelAchaOProduto()
        {
            const string produto = "{4B7E2C10-3D5A-4E6F-8A9B-0C1D2E3F4A51}";
            File.WriteAllText(Path.Combine(PastaDados, "dados.db"), "existente");

            try
            {
                Assert.Equal(0, InstallUtil(produto));

                Assert.True(Directory.Exists(Path.Combine(PastaDados, "extrator")));
                Assert.True(Directory.Exists(Path.Combine(PastaDados, "corrompidos")));
                foreach (var config in new[] { "Selsato.Analise.Extrator.WinService.exe.config", "Selsato.Analise.UI.Win.App.exe.config" })
                    Assert.Contains($"<add key=\"DataDirectory\" value=\"{PastaDados}\"", File.ReadAllText(Path.Combine(Instalacao, config)));
                // A template is copied only where the data directory lacks it.
                Assert.Equal(File.ReadAllBytes(Path.Combine(Instalacao, "Templates", "config.db")), File.ReadAllBytes(Path.Combine(PastaDados, "config.db")));
                Assert.Equal("existente", File.ReadAllText(Path.Combine(PastaDados, "dados.db")));

                var log = string.Concat(Directory.GetFiles(Path.Combine(_pasta, "eventlog", "Selsato.Analise"), "*.log").Select(File.ReadAllText));
                foreach (var fonte in new[] { "Extrator", "Aplicação" })
                    Assert.Contains($"Source: Selsato.Analise=>{fonte}\nCategory: 0\n", log);
                Assert.Equal(2, log.Split(new[] { "Log criado com sucesso." }, StringSplitOptions.None).Length - 1);

                Assert.Equal("\"" + Extrator + "\" app", Ler(ValorRun, "SelsatoAnaliseExtrator"));
                Assert.NotEmpty(Extratores());
                Assert.Equal(Instalacao, Ler(Selsato.Painel.ApplicationEnvironment.GetInstallDirectoryFromProductCode, produto));
            }
            finally
            {
                // Leaves no Uninstall key (pointing at the deleted folder) nor Run value behind.
                InstallUtil(produto, desinstalar: true);
            }
        }

        [Fact]
        public void DesinstalarRemoveOAutoInicioEAChaveDoProduto()
        {
            const string produto = "{4B7E2C10-3D5A-4E6F-8A9B-0C1D2E3F4A52}";
            Assert.Equal(0, InstallUtil(produto));

            Assert.Equal(0, InstallUtil(produto, desinstalar: true));

            Assert.Null(Ler(ValorRun, "SelsatoAnaliseExtrator"));
            Assert.False((bool)Ler(chave => Registry.LocalMachine.OpenSubKey(chave) != null, SUninstall + produto));
        }
    }
}
