using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Galrovik;
using Galrovik.UI.MVC;
using Galrovik.UI.MVC.DVX;
using Selsato.Analise.Extrator;
using Selsato.Analise.Extrator.Views;
using Selsato.Analise.Tests;
using Selsato.Analise.Views;
using Selsato.Tests;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;
using static Selsato.Tests.Campos;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selsato.Analise.App.Tests
{
    /// <summary>
    /// Stand-in for the Extrator's service (012, built by the Extrator work): the pending jobs the
    /// test sets.
    /// </summary>
    public class ExtratorService : IExtratorService
    {
        public static List<JobExecucao> Pendentes = new List<JobExecucao>();
        public IEnumerable<JobExecucao> FindAllPendingJobs() => Pendentes;
        public void ResetJobLog(JobExecucao jobExecucao) => throw new NotSupportedException();
        public void ResetJobLog(int uidJobLog) => throw new NotSupportedException();
        public void MarcaLogExecucaoIniciado(JobExecucao jobExecucao) => throw new NotSupportedException();
        public void MarcaLogExecucaoFinalizadoSucesso(JobExecucao jobExecucao) => throw new NotSupportedException();
        public void MarcaLogExecucaoFinalizadoErro(JobExecucao jobExecucao, Exception exception) => throw new NotSupportedException();
    }

    /// <summary>
    /// Stand-in for the Extrator's run information (012): the runs the test sets; a job is done for
    /// a farm when its JobLog row in config.db says so.
    /// </summary>
    public class ExecucaoInfoService : IExecucaoInfoService
    {
        public static ExecucaoInfoDetalhada Info = new ExecucaoInfoDetalhada { Execucoes = new JobExecucao[0] };
        public ExecucaoInfo GetExecucaoInfoResumida(Ambiente ambiente) => Info;
        public ExecucaoInfoDetalhada GetExecucaoInfoDetalhada(Ambiente ambiente) => Info;
        public JobExecucao GetExecucaoEmAndamento(Ambiente ambiente, Indicador indicador)
        {
            using (var config = Dados.Sqlite("config.db"))
            using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM JobLog L JOIN Job J ON J.uidJob = L.uidJob WHERE J.codigo = @codigo AND L.uidFazenda = @fazenda AND L.statusExecucao = 'S'", config))
            {
                cmd.Parameters.AddWithValue("@codigo", indicador.Codigo);
                cmd.Parameters.AddWithValue("@fazenda", ambiente.Fazenda.UID);
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0 ? new JobExecucao { UidFazenda = ambiente.Fazenda.UID } : null;
            }
        }
    }

    /// <summary>An analysis screen that counts its refreshes.</summary>
    public class Analise : AnaliseView
    {
        public int Atualizacoes;
        protected override void DoRefreshData() => Atualizacoes++;
    }

    /// <summary>
    /// Runs the tests in the order they are written. The Extrator's test comes last: after the
    /// window's client has reached an Extrator that is then ended, Mono no longer reads this
    /// process's appSettings for a window started again in it (a program's process ends with its
    /// window, so only tests meet this).
    /// </summary>
    public class OrdemEscrita : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(t => t.TestMethod.Method.ToRuntimeMethod().MetadataToken);
        }
    }

    [TestCaseOrderer("Selsato.Analise.App.Tests.OrdemEscrita", "Selsato.Analise.App.Tests")]
    public partial class AppTests : IDisposable
    {
        static readonly DateTime SInicio = new DateTime(2024, 1, 10, 8, 0, 0);
        UiThread _ui;
        PrincipalView _janela;

        public AppTests()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            Dados.Reset();
            AnaliseEnviromentManager.Current.ResetAmbientes();
            ExecucaoInfoService.Info = Execucao("Matrizes", JobStatus.Success);
        }

        public void Dispose()
        {
            if (_ui.IsAlive)
                _ui.Invoke(() => { foreach (var form in Application.OpenForms.Cast<Form>().Reverse().ToList()) form.Close(); });
            Assert.True(_ui.Join());
            Assert.Null(_ui.Error);
            _ui.Dispose();
        }

        static ExecucaoInfoDetalhada Execucao(string job, JobStatus status)
        {
            var log = new LogExecucao { DataInicioExecucao = SInicio, DataExecucao = SInicio.AddMinutes(5), Status = status, Mensagem = status == JobStatus.Error ? "falhou" : null };
            return new ExecucaoInfoDetalhada
            {
                DataInicio = SInicio, DataFim = SInicio.AddMinutes(5), StatusExecucao = status == JobStatus.Error ? StatusExecucao.Erro : StatusExecucao.Sucesso,
                Execucoes = new[] { new JobExecucao { Job = new GenericJob { Nome = job }, LogUltimaExecucao = log } }
            };
        }

        static string Fazenda(string arquivo, string nome = "Fazenda Boa Vista")
        {
            return Dados.CriarFazenda(arquivo, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fazenda.sql")).Replace("Fazenda Boa Vista", nome));
        }

        /// <summary>Starts the program as Main does, on a Windows Forms thread.</summary>
        void Iniciar()
        {
            var anterior = PrincipalController.Current.PrincipalView;
            _ui = new UiThread(() => typeof(PrincipalView).Assembly.EntryPoint.Invoke(null, null));
            Assert.True(UiThread.Until(() => PrincipalController.Current.PrincipalView != anterior && _ui.Invoke(() => ((Form)PrincipalController.Current.PrincipalView).Visible)));
            _janela = (PrincipalView)PrincipalController.Current.PrincipalView;
        }

        static IEnumerable<ToolStripItem> Itens(ToolStrip strip)
        {
            return strip.Items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? Itens(d.DropDown) : new ToolStripItem[0]));
        }

        ToolStripItem Barra(string texto) => _ui.Invoke(() => Itens(Field<Bar>(_janela, "statusBar")).Single(i => i.Text == texto));

        bool NaBarra(string texto) => _ui.Invoke(() => Itens(Field<Bar>(_janela, "statusBar")).Any(i => i.Text == texto && i.Available));

        /// <summary>Clicks on the Windows Forms thread without waiting, for an item that opens a dialog.</summary>
        Task Clicar(ToolStripItem item) => Task.Run(() => _ui.Invoke(() => item.PerformClick()));

        T Dialogo<T>() where T : Control
        {
            T dialogo = null;
            Assert.True(UiThread.Until(() => (dialogo = _ui.Invoke(() => Application.OpenForms.OfType<ContainerView>().SelectMany(f => f.Controls.OfType<T>()).FirstOrDefault())) != null));
            return dialogo;
        }

        void Botao(Control view, string caption) => _ui.Invoke(() => Field<TileNavPane>(view, "buttonsPanel").Buttons.Single(b => b.Caption == caption).PerformClick());

        string[] Setores(CheckState estado) => _ui.Invoke(() => Field<CheckedComboBoxEdit>(_janela, "cbbSetores").Properties.Items.Where(i => i.CheckState == estado).Select(i => i.Description).ToArray());

        [Fact]
        public void InicioMostraAFazendaCorrenteSeusSetoresAValidadeEOExtratorDesconectado()
        {
            Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb"));
            Iniciar();

            Assert.Equal("Fazenda Boa Vista", _ui.Invoke(() => Field<NavButton>(_janela, "navBtnSelecionaAmbiente").Caption));
            Assert.Equal(1, _ui.Invoke(() => Field<BindingSource>(_janela, "bdsAmbiente").Count));
            Assert.Equal(new[] { "Lote 1", "Lote 2" }, Setores(CheckState.Checked));
            Assert.Equal(new[] { "Índices zootécnicos", "Painel dinâmico de matrizes", "Indicadores" },
                _ui.Invoke(() => Field<TileControl>(_janela.MenuView, "tileMenu").Groups.SelectMany(g => g.Items).Select(i => i.Text)));
            Assert.NotNull(Barra("Validade: 31/01/2023"));
            // No Extrator answers at the configured address: disconnected, it can only be started.
            Assert.NotNull(Barra("Desconectado"));
            Assert.True(_ui.Invoke(() => Barra("Iniciar").Available));
            Assert.False(_ui.Invoke(() => Barra("Encerrar do serviço").Available));
        }

        [Fact]
        public void SemFazendaOProgramaPedeUmaEAcabaSeNenhumaForEscolhida()
        {
            _ui = new UiThread(() => typeof(PrincipalView).Assembly.EntryPoint.Invoke(null, null));

            var seleciona = Dialogo<Seleciona>();
            Assert.Empty(_ui.Invoke(() => Field<GridControl>(seleciona, "grcAmbientes").Rows.Cast<DataGridViewRow>().ToList()));
            Botao(seleciona, "Cancelar");

            Assert.True(_ui.Join());
            Assert.Null(AnaliseEnviromentManager.Current.AmbienteCorrente);
        }

        [Fact]
        public void SelecionaObtemFazendasLocaisEExigeUmSetorAntesDeTornarAFazendaCorrente()
        {
            Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb"));
            var origem = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "origem-" + Guid.NewGuid().ToString("N"))).FullName;
            var nova = Fazenda(Path.Combine(origem, "dados009.fdb"), "Fazenda Santa Rita");
            Iniciar();

            var abrir = Clicar(_ui.Invoke(() => (ToolStripItem)Field<NavButton>(_janela, "navBtnSelecionaAmbiente")));
            var seleciona = Dialogo<Seleciona>();
            var grade = Field<GridControl>(seleciona, "grcAmbientes");
            var local = _ui.Invoke(() => Field<PopupMenu>(seleciona, "ppmObterFazenda").Items.Cast<ToolStripItem>().Single(i => i.Text == "Local"));
            var obter = Clicar(local);
            var copia = Dialogo<CopiaAmbienteLocal>();
            Botao(copia, "Ok");
            Assert.Equal(new[] { "Selecione pelo menos um arquivo de fazenda. " + Environment.NewLine + " " }, _ui.Messages);
            _ui.Invoke(() => Field<TextBox>(copia, "txtArquivos").Text = nova);
            Botao(copia, "Ok");
            obter.Wait();

            Assert.True(File.Exists(Path.Combine(Dados.Pasta, "dados009.fdb")));
            var nomes = _ui.Invoke(() => grade.Rows.Cast<DataGridViewRow>().Select(r => ((Ambiente)r.DataBoundItem).Nome).ToArray());
            Assert.Equal(new[] { "Fazenda Boa Vista", "Fazenda Santa Rita" }, nomes.OrderBy(n => n));

            // The new farm with no sector: OK warns and the dialog stays; with one, it closes.
            var setores = _ui.Invoke(() => Field<CheckedListBoxControl>(seleciona, "cklSetores").Controls.OfType<CheckedListBox>().Single());
            _ui.Invoke(() =>
            {
                grade.CurrentCell = grade.Rows[Array.IndexOf(nomes, "Fazenda Santa Rita")].Cells[0];
                setores.SetItemChecked(0, false);
                setores.SetItemChecked(1, false);
            });
            Botao(seleciona, "Ok");
            Assert.Equal("Selecione pelo menos um setor " + Environment.NewLine + " ", _ui.Messages.Last());
            Assert.True(_ui.Invoke(() => seleciona.Parent != null));
            _ui.Invoke(() => setores.SetItemChecked(1, true));
            Botao(seleciona, "Ok");
            abrir.Wait();

            Assert.Equal("Fazenda Santa Rita", AnaliseEnviromentManager.Current.AmbienteCorrente.Nome);
            Assert.Equal("Fazenda Santa Rita", _ui.Invoke(() => Field<NavButton>(_janela, "navBtnSelecionaAmbiente").Caption));
            Assert.Equal(new[] { "Lote 2" }, Setores(CheckState.Checked));
            Assert.Equal(new[] { "Lote 1" }, Setores(CheckState.Unchecked));
            Directory.Delete(origem, true);
        }

        [Fact]
        public void SelecionaBaixaFazendasDoSelsatoWeb()
        {
            Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb"));
            // The SelsatoWeb stand-in at the app's SelsatoWebUrl, with a user and the backups of
            // his two farms (and another user's farm).
            var web = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "web-" + Guid.NewGuid().ToString("N"))).FullName;
            foreach (var fazenda in new[] { "Fazenda Santa Rita", "Fazenda Esperança", "Fazenda Alheia" })
            {
                var fdb = Fazenda(Path.Combine(web, fazenda.Length + ".fdb"), fazenda);
                Process.Start(new ProcessStartInfo("gbak", $"-b -user SYSDBA {fdb} {fazenda.Length}.fbk") { WorkingDirectory = web, UseShellExecute = false }).WaitForExit();
            }
            File.WriteAllText(Path.Combine(web, "usuarios.txt"), "ana segredo\noutro x\n");
            File.WriteAllText(Path.Combine(web, "fazendas.txt"), "ana;1;7;101;Fazenda Santa Rita;18.fbk\nana;2;8;102;Fazenda Esperança;17.fbk\noutro;3;9;103;Fazenda Alheia;14.fbk\n");
            var servidor = Process.Start(new ProcessStartInfo("python3", $"selsatoweb.py {web} 8080") { UseShellExecute = false });
            try
            {
                Assert.True(UiThread.Until(() => Escuta(8080)));
                Iniciar();
                var abrir = Clicar(_ui.Invoke(() => (ToolStripItem)Field<NavButton>(_janela, "navBtnSelecionaAmbiente")));
                var seleciona = Dialogo<Seleciona>();
                var online = Clicar(_ui.Invoke(() => Field<PopupMenu>(seleciona, "ppmObterFazenda").Items.Cast<ToolStripItem>().Single(i => i.Text == "Online")));
                var copia = Dialogo<CopiaAmbienteRemoto>();
                var fazendas = Field<CheckedListBox>(copia, "cklFazendas");
                Action<string> entrar = senha => _ui.Invoke(() =>
                {
                    Field<TextBox>(copia, "txtUsuario").Text = "ana";
                    Field<TextBox>(copia, "txtSenha").Text = senha;
                    Field<SimpleButton>(copia, "btnEntrar").PerformClick();
                });

                entrar("errada");
                Assert.StartsWith("Usuário ou senha inválida", _ui.Messages.Single());
                entrar("segredo");
                Assert.Equal(new[] { "Fazenda Santa Rita", "Fazenda Esperança" }, _ui.Invoke(() => fazendas.Items.Cast<AmbienteRemoto>().Select(f => f.Nome).ToArray()));
                _ui.Invoke(() => { fazendas.SetItemChecked(0, true); fazendas.SetItemChecked(1, true); });
                Botao(copia, "Ok");
                online.Wait();

                foreach (var arquivo in new[] { "dados007.fdb", "dados008.fdb" })
                    Assert.Equal(DateTime.Today, ApplicationBroker.Current.CreateAmbienteService().GetUltimaDataAlteracao(Path.Combine(Dados.Pasta, arquivo)).Date);
                Assert.Equal(new[] { "Fazenda Boa Vista", "Fazenda Esperança", "Fazenda Santa Rita" },
                    _ui.Invoke(() => Field<GridControl>(seleciona, "grcAmbientes").Rows.Cast<DataGridViewRow>().Select(r => ((Ambiente)r.DataBoundItem).Nome).OrderBy(n => n).ToArray()));
                Botao(seleciona, "Cancelar");
                abrir.Wait();
            }
            finally
            {
                servidor.Kill();
                Directory.Delete(web, true);
            }
        }

        [Fact]
        public void BotaoDeStatusMostraOUltimoProcessamentoEAbreOsDetalhes()
        {
            Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb"));
            Iniciar();
            var status = _ui.Invoke(() => Field<TileNavPane>(_janela, "mainNavPanel").Buttons.Last());

            // The window is updated at the controller's ticks (one at once, then every 30 s, for
            // the windows of this process): one more now.
            var controller = ApplicationBroker.Current.CreateExecucaoInfoController();
            controller.GetType().GetMethod("TickTimer", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controller, new object[] { null });
            var fim = SInicio.AddMinutes(5).ToShortDateString() + " " + SInicio.AddMinutes(5).ToShortTimeString();
            Assert.True(UiThread.Until(() => _ui.Invoke(() => status.Caption) == "Processamento Concluído \nem " + fim));
            Assert.Equal($"Status do último processamento\r\nSituação: Concluído\nInício: {SInicio.ToShortDateString()} {SInicio.ToShortTimeString()}\nTérmino: {fim}".Replace("\r\n", Environment.NewLine),
                _ui.Invoke(() => status.SuperTip.ToString()));

            var abrir = Clicar(status);
            var detalhes = Dialogo<ShowInfoDetalhada>();
            var grade = Field<GridControl>(detalhes, "grcExecucoes");
            Func<string[]> linha = () => _ui.Invoke(() => grade.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.FormattedValue)).ToArray());
            Assert.Equal(new[] { "Matrizes", "Concluído", "" }, linha().Take(2).Concat(linha().Skip(4)));
            Assert.Equal(new[] { SInicio, SInicio.AddMinutes(5) }, linha().Skip(2).Take(2).Select(DateTime.Parse));

            ExecucaoInfoService.Info = Execucao("Inseminações", JobStatus.Error);
            Botao(detalhes, "Atualizar");
            Assert.Equal(new[] { "Inseminações", "Erro" }, linha().Take(2));
            Assert.Equal("falhou", linha()[4]);
            Botao(detalhes, "Fechar");
            abrir.Wait();
        }

        static bool Escuta(int porta)
        {
            try { new System.Net.Sockets.TcpClient("127.0.0.1", porta).Close(); return true; }
            catch (System.Net.Sockets.SocketException) { return false; }
        }

        static Process[] Extratores()
        {
            return Processos.ComComando("Selsato.Analise.Extrator.WinService.exe");
        }

        static void EncerrarExtratores()
        {
            foreach (var extrator in Extratores())
                extrator.Kill();
            Assert.True(UiThread.Until(() => !Escuta(8731)));
        }

        [Fact]
        public void SetoresEAtualizarRecarregamAAnaliseCorrenteEExigemUmSetor()
        {
            Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb"));
            Iniciar();
            var analise = new Analise();
            // Shown, it loads its own data; the window refreshes what it shows from then on.
            _ui.Invoke(() => PrincipalController.Current.ShowView(analise, ViewStyle.Normal));
            Assert.Equal(0, analise.Atualizacoes);
            var setores = Field<CheckedComboBoxEdit>(_janela, "cbbSetores");
            var itens = setores.Properties.Items;

            // Closing the sector box applies its checks and refreshes; cancelling it undoes them.
            _ui.Invoke(() => { setores.ShowPopup(); itens[1].CheckState = CheckState.Unchecked; setores.ClosePopup(); });
            Assert.Equal(1, analise.Atualizacoes);
            Assert.Equal(new[] { "Lote 1" }, AnaliseEnviromentManager.Current.AmbienteCorrente.SetoresSelecionados.Select(s => s.Nome));
            _ui.Invoke(() => { setores.ShowPopup(); itens[0].CheckState = CheckState.Unchecked; setores.CancelPopup(); });
            Assert.Equal(1, analise.Atualizacoes);
            Assert.Equal(new[] { "Lote 1" }, Setores(CheckState.Checked));

            var atualizar = Barra("Atualizar");
            Assert.True(UiThread.Until(() => _ui.Invoke(() => atualizar.Available)));
            _ui.Invoke(() => atualizar.PerformClick());
            Assert.Equal(2, analise.Atualizacoes);
            _ui.Invoke(() => itens[0].CheckState = CheckState.Unchecked);
            _ui.Invoke(() => atualizar.PerformClick());
            Assert.Equal(new[] { "Selecione pelo menos um setor" }, _ui.Messages);
            Assert.Equal(2, analise.Atualizacoes);
        }

        [Fact]
        public void AjudaEntregaManualEVideoAulasAoSistema()
        {
            Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb"));
            Iniciar();

            // Under Mono the system cannot open a URL (Process.Start(url) fails), so the click
            // ends there, in the controller's method.
            foreach (var item in new[] { ("Manual", "ShowManual"), ("Videoaulas", "ShowVideoAula") })
            {
                var erro = Assert.ThrowsAny<Exception>(() => _ui.Invoke(() => Barra(item.Item1).PerformClick()));
                while (erro is TargetInvocationException)
                    erro = erro.InnerException;
                Assert.IsType<Win32Exception>(erro);
                Assert.Contains("Process.Start", erro.StackTrace);
                Assert.Contains("PrincipalController." + item.Item2, erro.StackTrace);
            }
        }

        [Fact]
        public void JanelaIniciaOExtratorComTarefasPendentesEOAcionaPeloSeuGerente()
        {
            EncerrarExtratores();
            Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb"));
            ExtratorService.Pendentes.Add(new JobExecucao { Job = new GenericJob { Nome = "Matrizes" } });
            try
            {
                // With jobs pending the window starts the Extrator beside the program.
                Iniciar();
                Assert.True(UiThread.Until(() => Extratores().Any() && Escuta(8731)));
                _ui.Invoke(() => _janela.Close());
                Assert.True(_ui.Join());
                ExtratorService.Pendentes.Clear();

                // Started again, the window reaches the running Extrator: Iniciar runs the jobs
                // there, and its manager reports Executando, then Parado when the queue is done.
                Iniciar();
                Assert.True(UiThread.Until(() => NaBarra("Parado") && NaBarra("Iniciar")));
                _ui.Invoke(() => Barra("Iniciar").PerformClick());
                Assert.True(NaBarra("Executando") && NaBarra("Parar"));
                Assert.True(UiThread.Until(() => NaBarra("Parado"), 60000));
                using (var config = Dados.Sqlite("config.db"))
                    Assert.Equal(new[] { "S", "S", "S" }, Dados.Select(config, "SELECT statusExecucao FROM JobLog ORDER BY uidJob").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));

                // Closed while the Extrator is reachable (closing toggles it), so nothing starts
                // it again once it is ended below.
                _ui.Invoke(() => _janela.Close());
                Assert.True(_ui.Join());
            }
            finally
            {
                ExtratorService.Pendentes.Clear();
                EncerrarExtratores();
            }
        }
    }
}
