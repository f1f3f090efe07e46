/*
 * Runs the Selsato Analise program end to end on a Windows Forms thread and checks its window,
 * farm dialog, status bar, sector box, help items and Extrator handling. Each test sets the pt-BR
 * culture and resets the test data and the environments. Most tests then create a farm database,
 * log its jobs as processed and call Iniciar, which runs the program's start method and waits for
 * its window. Clicks that open dialogs run on a pool thread, so the test can find the dialog,
 * press its buttons and then wait for the click. Dispose closes every open form, newest first, and
 * joins the UI thread.
 */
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
    /// <summary>An analysis screen that counts its refreshes.</summary>
    public class Analise : AnaliseView
    {
        /// <summary>
        /// Public counter that tests read to tell whether the window refreshed the analysis.
        /// </summary>
        public int Atualizacoes;
        protected override void DoRefreshData() => Atualizacoes++;
    }

    /// <summary>
    /// Runs the tests in the order they are written: this file's, the Extrator's test last among
    /// them, then the modules'. Run after a module's test, the Extrator's test sees its second
    /// window never reach the Extrator (Mono then reads the address as the setting's default for
    /// it); after the Extrator's test, the first window's reconnect threads go on starting
    /// Extrators for the rest of the run. A program's process ends with its window, so only tests
    /// meet this.
    /// </summary>
    public class OrdemEscrita : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            // Sorting by the method's metadata token keeps the order in which the methods are
            // declared.
            return testCases.OrderBy(t => t.TestMethod.Method.ToRuntimeMethod().MetadataToken);
        }
    }

    [TestCaseOrderer("Selsato.Analise.App.Tests.OrdemEscrita", "Selsato.Analise.App.Tests")]
    public partial class AppTests : IDisposable
    {
        /// <summary>
        /// Fixed start instant. Job times and the expected status texts are derived from it in the
        /// current culture.
        /// </summary>
        static readonly DateTime SInicio = new DateTime(2024, 1, 10, 8, 0, 0);
        UiThread _ui;
        PrincipalView _janela;

        public AppTests()
        {
            // Threads created later, such as the UI thread, also use pt-BR. Dates and numbers
            // there therefore format like the expected strings built here.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            Dados.Reset();
            AnaliseEnvironmentManager.Current.ResetAmbientes();
        }

        public void Dispose()
        {
            // The UI thread may already have ended, for instance when the program quit. Otherwise
            // its forms are closed newest first, on that thread.
            if (_ui.IsAlive)
                _ui.Invoke(() => { foreach (var form in Application.OpenForms.Cast<Form>().Reverse().ToList()) form.Close(); });
            // The thread must end once its forms are closed, and it must have recorded no error.
            Assert.True(_ui.Join());
            Assert.Null(_ui.Error);
            _ui.Dispose();
        }

        /// <summary>
        /// The farm's three jobs logged in config.db's JobLog as the Extrator leaves them after the
        /// farm's last change (a day before fim): job N ended N - 1 minutes after fim with the N-th
        /// status, so no job is pending.
        /// </summary>
        static void Processada(string fdb, DateTime fim, int fazenda = 1, string status = "SSS")
        {
            // Sets the last change a day before fim, so the farm has not changed since its jobs
            // ran.
            ApplicationBroker.Current.CreateAmbienteService().SetUltimaDataAlteracao(fdb, fim.AddDays(-1));
            using (var config = Dados.Sqlite("config.db"))
                for (var job = 1; job <= 3; job++)
                    using (var cmd = new SQLiteCommand("INSERT INTO JobLog (uidJob, uidFazenda, dataInicioExecucao, dataExecucao, statusExecucao, logExecucao) VALUES (@job, @fazenda, @inicio, @fim, @status, '')", config))
                    {
                        cmd.Parameters.AddWithValue("@job", job);
                        cmd.Parameters.AddWithValue("@fazenda", fazenda);
                        cmd.Parameters.AddWithValue("@inicio", fim.AddMinutes(-10));
                        cmd.Parameters.AddWithValue("@fim", fim.AddMinutes(job - 1));
                        // Every job starts ten minutes before fim, and character N of status goes
                        // to job N, so status needs at least three characters.
                        cmd.Parameters.AddWithValue("@status", status.Substring(job - 1, 1));
                        cmd.ExecuteNonQuery();
                    }
        }

        /// <summary>What Main runs once the validity check lets it.</summary>
        static void Programa() => typeof(PrincipalView).Assembly.GetType("Selsato.Analise.Program").GetMethod("Iniciar", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

        static string Fazenda(string arquivo, string nome = "Fazenda Boa Vista")
        {
            // The farm script names "Fazenda Boa Vista"; replacing that name lets the same script
            // create farms with other names.
            return Dados.CriarFazenda(arquivo, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fazenda.sql")).Replace("Fazenda Boa Vista", nome));
        }

        /// <summary>Starts the program as Main does after its validity check, on a Windows Forms thread.</summary>
        void Iniciar()
        {
            // The previous window is kept so the wait can tell the new program's window from one
            // left by an earlier test.
            var anterior = PrincipalController.Current.PrincipalView;
            _ui = new UiThread(Programa);
            // Waits until a different window is registered and is visible on the UI thread.
            Assert.True(UiThread.Until(() => PrincipalController.Current.PrincipalView != anterior && _ui.Invoke(() => ((Form)PrincipalController.Current.PrincipalView).Visible)));
            _janela = (PrincipalView)PrincipalController.Current.PrincipalView;
        }

        static IEnumerable<ToolStripItem> Itens(ToolStrip strip)
        {
            // Flattens the strip's items recursively, each dropdown's children right after their
            // parent, so items inside menus can be found by text.
            return strip.Items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? Itens(d.DropDown) : new ToolStripItem[0]));
        }

        /// <summary>
        /// Single fails if no item, or more than one, has this text.
        /// </summary>
        ToolStripItem Barra(string texto) => _ui.Invoke(() => Itens(Field<Bar>(_janela, "statusBar")).Single(i => i.Text == texto));

        /// <summary>
        /// Unlike Barra, counts only an Available item and returns false instead of failing when
        /// none matches.
        /// </summary>
        bool NaBarra(string texto) => _ui.Invoke(() => Itens(Field<Bar>(_janela, "statusBar")).Any(i => i.Text == texto && i.Available));

        /// <summary>Clicks on the Windows Forms thread without waiting, for an item that opens a dialog.</summary>
        Task Clicar(ToolStripItem item) => Task.Run(() => _ui.Invoke(() => item.PerformClick()));

        /// <summary>Opens the farm dialog from the window's farm button, without waiting.</summary>
        Task AbrirSeleciona() => Clicar(_ui.Invoke(() => (ToolStripItem)Field<NavButton>(_janela, "navBtnSelecionaAmbiente")));

        T Dialogo<T>() where T : Control
        {
            T dialogo = null;
            // Polls the open ContainerViews until one holds a T. The assignment inside the
            // condition keeps the control it finds.
            Assert.True(UiThread.Until(() => (dialogo = _ui.Invoke(() => Application.OpenForms.OfType<ContainerView>().SelectMany(f => f.Controls.OfType<T>()).FirstOrDefault())) != null));
            return dialogo;
        }

        /// <summary>
        /// Finds the button by caption on the view's buttonsPanel and clicks it on the UI thread.
        /// </summary>
        void Botao(Control view, string caption) => _ui.Invoke(() => Field<TileNavPane>(view, "buttonsPanel").Buttons.Single(b => b.Caption == caption).PerformClick());

        /// <summary>Opens a copy dialog from the farm dialog's item and cancels it: the current farm stays.</summary>
        void CancelarCopia<T>(ToolStripItem item) where T : Control
        {
            // The click blocks its pool thread while the copy dialog is modal; cancelling the
            // dialog lets that task finish.
            var obter = Clicar(item);
            Botao(Dialogo<T>(), "Cancelar");
            obter.Wait();
            Assert.Equal("Fazenda Boa Vista", AnaliseEnvironmentManager.Current.AmbienteCorrente?.Nome);
        }

        /// <summary>
        /// Returns the captions of the window's sector items that are in the given check state.
        /// </summary>
        string[] Setores(CheckState estado) => _ui.Invoke(() => Field<CheckedComboBoxEdit>(_janela, "cbbSetores").Properties.Items.Where(i => i.CheckState == estado).Select(i => i.Description).ToArray());

        [Fact]
        public void MainComAValidadeVencidaAvisaEAcabaAntesDeTudo()
        {
            // The real entry point runs, validity check included. It returns before creating a
            // window, so the principal view stays as it was and no farm becomes current.
            var anterior = PrincipalController.Current.PrincipalView;
            Processada(Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb")), SInicio);
            _ui = new UiThread(() => typeof(PrincipalView).Assembly.EntryPoint.Invoke(null, null));

            Assert.True(_ui.Join());
            // The expiry warning is the only message recorded.
            Assert.Equal(new[] { "A data atual é superior à data de vencimento da aplicação.\nEntre em contato com a equipe de suporte." }, _ui.Messages);
            Assert.Same(anterior, PrincipalController.Current.PrincipalView);
            Assert.Null(AnaliseEnvironmentManager.Current.AmbienteCorrente);
        }

        [Fact]
        public void InicioMostraAFazendaCorrenteSeusSetoresAValidadeEOExtratorDesconectado()
        {
            Processada(Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb")), SInicio);
            Iniciar();

            // The farm button shows the current farm's name, and bdsAmbiente holds that one farm.
            Assert.Equal("Fazenda Boa Vista", _ui.Invoke(() => Field<NavButton>(_janela, "navBtnSelecionaAmbiente").Caption));
            Assert.Equal(1, _ui.Invoke(() => Field<BindingSource>(_janela, "bdsAmbiente").Count));
            // Both sectors from the farm script start checked.
            Assert.Equal(new[] { "Lote 1", "Lote 2" }, Setores(CheckState.Checked));
            Assert.Equal(new[] { "Índices zootécnicos", "Painel dinâmico de matrizes", "Indicadores" },
                _ui.Invoke(() => Field<TileControl>(_janela.MenuView, "tileMenu").Groups.SelectMany(g => g.Items).Select(i => i.Text)));
            Assert.NotNull(Barra("Validade: 31/01/2023"));
            // No Extrator answers at the configured address: disconnected, it can only be started.
            Assert.NotNull(Barra("Desconectado"));
            Assert.True(_ui.Invoke(() => Barra("Iniciar").Available));
            // Ending the service is not offered while disconnected.
            Assert.False(_ui.Invoke(() => Barra("Encerrar do serviço").Available));

            // A loading overlay goes, when it ends, with its picture's image.
            var (espera, imagem) = _ui.Invoke(() =>
            {
                // Start and End run in a single Invoke so the overlay panel can be caught while it
                // exists.
                LoadingManager.Current.Start();
                var painel = _janela.Controls.OfType<TransparentPanel>().Single();
                var figura = painel.Controls.OfType<PictureBox>().Single().Image;
                LoadingManager.Current.End();
                return (painel, figura);
            });
            // End disposes both the panel and its image; reading Width of a disposed Image throws
            // ArgumentException.
            Assert.True(espera.IsDisposed);
            Assert.Throws<ArgumentException>(() => imagem.Width);
        }

        [Fact]
        public void SemFazendaOProgramaPedeUmaEAcabaSeNenhumaForEscolhida()
        {
            // No farm exists, so the program opens the farm dialog by itself, with an empty grid.
            _ui = new UiThread(Programa);

            var seleciona = Dialogo<Seleciona>();
            Assert.Empty(_ui.Invoke(() => Field<GridControl>(seleciona, "grcAmbientes").Rows.Cast<DataGridViewRow>().ToList()));
            Botao(seleciona, "Cancelar");

            // Cancelling with no farm ends the program, so its thread finishes.
            Assert.True(_ui.Join());
            Assert.Null(AnaliseEnvironmentManager.Current.AmbienteCorrente);
        }

        [Fact]
        public void SelecionaObtemFazendasLocaisEExigeUmSetorAntesDeTornarAFazendaCorrente()
        {
            Processada(Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb")), SInicio);
            // The source folder lies outside Dados.Pasta, so a successful copy must bring
            // dados009.fdb into Dados.Pasta.
            var origem = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "origem-" + Guid.NewGuid().ToString("N"))).FullName;
            var nova = Fazenda(Path.Combine(origem, "dados009.fdb"), "Fazenda Santa Rita");
            Iniciar();

            var abrir = AbrirSeleciona();
            var seleciona = Dialogo<Seleciona>();
            var grade = Field<GridControl>(seleciona, "grcAmbientes");
            var local = _ui.Invoke(() => Field<PopupMenu>(seleciona, "ppmObterFazenda").Items.Cast<ToolStripItem>().Single(i => i.Text == "Local"));
            // A cancelled copy comes first, which must leave the current farm unchanged, and then
            // a real one.
            CancelarCopia<CopiaAmbienteLocal>(local);
            var obter = Clicar(local);
            var copia = Dialogo<CopiaAmbienteLocal>();
            Botao(copia, "Ok");
            // OK with no file typed warns and keeps the copy dialog open.
            Assert.Equal(new[] { "Selecione pelo menos um arquivo de fazenda. " + Environment.NewLine + " " }, _ui.Messages);
            _ui.Invoke(() => Field<TextBox>(copia, "txtArquivos").Text = nova);
            Botao(copia, "Ok");
            obter.Wait();

            Assert.True(File.Exists(Path.Combine(Dados.Pasta, "dados009.fdb")));
            // The grid's order is not relied on: names are sorted before comparing, and Santa
            // Rita's index is looked up to select it.
            var nomes = _ui.Invoke(() => grade.Rows.Cast<DataGridViewRow>().Select(r => ((Ambiente)r.DataBoundItem).Nome).ToArray());
            Assert.Equal(new[] { "Fazenda Boa Vista", "Fazenda Santa Rita" }, nomes.OrderBy(n => n));

            // The new farm with no sector: OK warns and the dialog stays; with one, it closes.
            var setores = _ui.Invoke(() => Field<CheckedListBoxControl>(seleciona, "cklSetores").Controls.OfType<CheckedListBox>().Single());
            _ui.Invoke(() =>
            {
                grade.CurrentCell = grade.Rows[Array.IndexOf(nomes, "Fazenda Santa Rita")].Cells[0];
                // Both sectors of the new farm are unchecked.
                setores.SetItemChecked(0, false);
                setores.SetItemChecked(1, false);
            });
            Botao(seleciona, "Ok");
            Assert.Equal("Selecione pelo menos um setor " + Environment.NewLine + " ", _ui.Messages.Last());
            // A non-null Parent shows that the dialog is still hosted after the refused OK.
            Assert.True(_ui.Invoke(() => seleciona.Parent != null));
            // Checking only the second sector, Lote 2, lets OK close the dialog. The window then
            // shows Lote 2 checked and Lote 1 unchecked.
            _ui.Invoke(() => setores.SetItemChecked(1, true));
            Botao(seleciona, "Ok");
            abrir.Wait();

            Assert.Equal("Fazenda Santa Rita", AnaliseEnvironmentManager.Current.AmbienteCorrente.Nome);
            Assert.Equal("Fazenda Santa Rita", _ui.Invoke(() => Field<NavButton>(_janela, "navBtnSelecionaAmbiente").Caption));
            Assert.Equal(new[] { "Lote 2" }, Setores(CheckState.Checked));
            Assert.Equal(new[] { "Lote 1" }, Setores(CheckState.Unchecked));
            Directory.Delete(origem, true);
        }

        [Fact]
        public void SelecionaBaixaFazendasDoSelsatoWeb()
        {
            Processada(Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb")), SInicio);
            // The SelsatoWeb stand-in at the app's SelsatoWebUrl, with a user and the backups of
            // his two farms (and another user's farm).
            var web = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "web-" + Guid.NewGuid().ToString("N"))).FullName;
            foreach (var fazenda in new[] { "Fazenda Santa Rita", "Fazenda Esperança", "Fazenda Alheia" })
            {
                // Each file is named after the length of its farm's name. 18, 17 and 14 characters
                // give 18.fbk, 17.fbk and 14.fbk, the names fazendas.txt lists. gbak -b writes
                // each backup into the web folder.
                var fdb = Fazenda(Path.Combine(web, fazenda.Length + ".fdb"), fazenda);
                Process.Start(new ProcessStartInfo("gbak", $"-b -user SYSDBA {fdb} {fazenda.Length}.fbk") { WorkingDirectory = web, UseShellExecute = false }).WaitForExit();
            }
            File.WriteAllText(Path.Combine(web, "usuarios.txt"), "ana segredo\noutro x\n");
            // The first field ties each farm to a user, so only ana's two farms should be offered
            // after her login.
            File.WriteAllText(Path.Combine(web, "fazendas.txt"), "ana;1;7;101;Fazenda Santa Rita;18.fbk\nana;2;8;102;Fazenda Esperança;17.fbk\noutro;3;9;103;Fazenda Alheia;14.fbk\n");
            var servidor = Process.Start(new ProcessStartInfo("python3", $"selsatoweb.py {web} 8080") { UseShellExecute = false });
            try
            {
                // Waits until the port accepts connections before starting the program.
                Assert.True(UiThread.Until(() => Escuta(8080)));
                Iniciar();
                var abrir = AbrirSeleciona();
                var seleciona = Dialogo<Seleciona>();
                var item = _ui.Invoke(() => Field<PopupMenu>(seleciona, "ppmObterFazenda").Items.Cast<ToolStripItem>().Single(i => i.Text == "Online"));
                CancelarCopia<CopiaAmbienteRemoto>(item);
                var online = Clicar(item);
                var copia = Dialogo<CopiaAmbienteRemoto>();
                var fazendas = Field<CheckedListBox>(copia, "cklFazendas");
                Action<string> entrar = senha => _ui.Invoke(() =>
                {
                    Field<TextBox>(copia, "txtUsuario").Text = "ana";
                    Field<TextBox>(copia, "txtSenha").Text = senha;
                    Field<SimpleButton>(copia, "btnEntrar").PerformClick();
                });

                entrar("errada");
                // A wrong password produces the invalid-user message and lists no farms.
                Assert.StartsWith("Usuário ou senha inválida", _ui.Messages.Single());
                entrar("segredo");
                Assert.Equal(new[] { "Fazenda Santa Rita", "Fazenda Esperança" }, _ui.Invoke(() => fazendas.Items.Cast<AmbienteRemoto>().Select(f => f.Nome).ToArray()));
                _ui.Invoke(() => { fazendas.SetItemChecked(0, true); fazendas.SetItemChecked(1, true); });
                Botao(copia, "Ok");
                online.Wait();

                // Each downloaded farm gets today as its last change date.
                foreach (var arquivo in new[] { "dados007.fdb", "dados008.fdb" })
                    Assert.Equal(DateTime.Today, ApplicationBroker.Current.CreateAmbienteService().GetUltimaDataAlteracao(Path.Combine(Dados.Pasta, arquivo)).Date);
                Assert.Equal(new[] { "Fazenda Boa Vista", "Fazenda Esperança", "Fazenda Santa Rita" },
                    _ui.Invoke(() => Field<GridControl>(seleciona, "grcAmbientes").Rows.Cast<DataGridViewRow>().Select(r => ((Ambiente)r.DataBoundItem).Nome).OrderBy(n => n).ToArray()));
                // Cancelled after the download, the dialog leaves the current farm as it was.
                Botao(seleciona, "Cancelar");
                abrir.Wait();
                Assert.Equal("Fazenda Boa Vista", AnaliseEnvironmentManager.Current.AmbienteCorrente?.Nome);
            }
            finally
            {
                // The server is killed and its folder removed even when an assertion fails.
                servidor.Kill();
                Directory.Delete(web, true);
            }
        }

        [Fact]
        public void BotaoDeStatusMostraOUltimoProcessamentoEAbreOsDetalhesDaFazenda()
        {
            Processada(Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb")), SInicio);
            Processada(Fazenda(Path.Combine(Dados.Pasta, "dados002.fdb"), "Fazenda Santa Rita"), SInicio.AddDays(1), 2);
            Iniciar();
            // The status button is the last button of the main navigation panel.
            var status = _ui.Invoke(() => Field<TileNavPane>(_janela, "mainNavPanel").Buttons.Last());

            // The window is updated at the controller's ticks (one at once, then every 30 s, for
            // the windows of this process): one more now.
            var controller = ApplicationBroker.Current.CreateExecucaoInfoController();
            // TickTimer is private. Invoking it with a null state forces an update now instead of
            // waiting for the next tick.
            controller.GetType().GetMethod("TickTimer", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controller, new object[] { null });
            // Farm 1's last job, job 3, ended two minutes after SInicio, so that is the expected
            // end time. Farm 2's later jobs do not count, because farm 1 is current.
            var fim = SInicio.AddMinutes(2).ToShortDateString() + " " + SInicio.AddMinutes(2).ToShortTimeString();
            // Polls, because the update reaches the window asynchronously.
            Assert.True(UiThread.Until(() => _ui.Invoke(() => status.Caption) == "Processamento Concluído \nem " + fim));
            // The tooltip's first line break is CRLF, converted to the platform newline; the later
            // breaks are "\n".
            Assert.Equal($"Status do último processamento\r\nSituação: Concluído\nInício: {SInicio.ToShortDateString()} {SInicio.ToShortTimeString()}\nTérmino: {fim}".Replace("\r\n", Environment.NewLine),
                _ui.Invoke(() => status.SuperTip.ToString()));

            // The details list this farm's runs (config.db's JobLog holds both farms').
            var abrir = Clicar(status);
            var detalhes = Dialogo<ShowInfoDetalhada>();
            var grade = Field<GridControl>(detalhes, "grcExecucoes");
            Func<string[]> linhas = () => _ui.Invoke(() => grade.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.FormattedValue)))).ToArray());
            // Only farm 1's three jobs are listed, each Concluído; only the first two columns are
            // compared here.
            Assert.Equal(new[] { "Matrizes|Concluído", "Inseminações|Concluído", "Controle leiteiro|Concluído" }, linhas().Select(l => string.Join("|", l.Split('|').Take(2))));
            // For job 1, the third and fourth columns are its start, ten minutes before SInicio,
            // and its end at SInicio.
            Assert.Equal(new[] { SInicio.AddMinutes(-10), SInicio }, linhas()[0].Split('|').Skip(2).Take(2).Select(DateTime.Parse));

            using (var config = Dados.Sqlite("config.db"))
                Dados.Executar(config, "UPDATE JobLog SET statusExecucao = 'E', logExecucao = 'falhou' WHERE uidFazenda = 1 AND uidJob = 2");
            Botao(detalhes, "Atualizar");
            Assert.Equal(new[] { "Inseminações", "Erro", "falhou" }, linhas()[1].Split('|').Where((c, i) => i != 2 && i != 3));
            Botao(detalhes, "Fechar");
            abrir.Wait();
        }

        static bool Escuta(int porta)
        {
            // A connection that succeeds means something listens on the port; a refused one throws
            // SocketException and gives false.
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
            // After killing, waits until nothing listens on 8731, so a process that is still dying
            // cannot pass for a new one.
            Assert.True(UiThread.Until(() => !Escuta(8731)));
        }

        [Fact]
        public void SetoresEAtualizarRecarregamAAnaliseCorrenteEExigemUmSetor()
        {
            Processada(Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb")), SInicio);
            Iniciar();
            // Analise counts its DoRefreshData calls.
            var analise = new Analise();
            // Shown, it loads its own data; the window refreshes what it shows from then on.
            _ui.Invoke(() => PrincipalController.Current.ShowView(analise, ViewStyle.Normal));
            // Showing the view does not count as a refresh.
            Assert.Equal(0, analise.Atualizacoes);
            var setores = Field<CheckedComboBoxEdit>(_janela, "cbbSetores");
            var itens = setores.Properties.Items;

            // Closing the sector box applies its checks and refreshes; cancelling it undoes them.
            _ui.Invoke(() => { setores.ShowPopup(); itens[1].CheckState = CheckState.Unchecked; setores.ClosePopup(); });
            Assert.Equal(1, analise.Atualizacoes);
            Assert.Equal(new[] { "Lote 1" }, AnaliseEnvironmentManager.Current.AmbienteCorrente.SetoresSelecionados.Select(s => s.Nome));
            // CancelPopup restores the previous checks and causes no refresh.
            _ui.Invoke(() => { setores.ShowPopup(); itens[0].CheckState = CheckState.Unchecked; setores.CancelPopup(); });
            Assert.Equal(1, analise.Atualizacoes);
            Assert.Equal(new[] { "Lote 1" }, Setores(CheckState.Checked));

            var atualizar = Barra("Atualizar");
            // The Atualizar item is not available straight away, hence the wait.
            Assert.True(UiThread.Until(() => _ui.Invoke(() => atualizar.Available)));
            _ui.Invoke(() => atualizar.PerformClick());
            Assert.Equal(2, analise.Atualizacoes);
            // Unchecking in the box without closing it leaves no sector checked. Atualizar then
            // warns and does not refresh.
            _ui.Invoke(() => itens[0].CheckState = CheckState.Unchecked);
            _ui.Invoke(() => atualizar.PerformClick());
            Assert.Equal(new[] { "Selecione pelo menos um setor" }, _ui.Messages);
            Assert.Equal(2, analise.Atualizacoes);
            // So does closing the sector box with none.
            _ui.Invoke(() => { setores.ShowPopup(); setores.ClosePopup(); });
            Assert.Equal(2, _ui.Messages.Count(m => m == "Selecione pelo menos um setor"));
            Assert.Equal(2, analise.Atualizacoes);

            // The farm dialog's ticks change the sectors the window stored: with none, it refuses.
            var abrir = AbrirSeleciona();
            var seleciona = Dialogo<Seleciona>();
            var caixa = _ui.Invoke(() => Field<CheckedListBoxControl>(seleciona, "cklSetores").Controls.OfType<CheckedListBox>().Single());
            // Lote 1 is unchecked and Lote 2 already was, so no sector is checked and OK is
            // refused.
            _ui.Invoke(() => caixa.SetItemChecked(0, false));
            Botao(seleciona, "Ok");
            Assert.Equal("Selecione pelo menos um setor " + Environment.NewLine + " ", _ui.Messages.Last());
            _ui.Invoke(() => caixa.SetItemChecked(1, true));
            Botao(seleciona, "Ok");
            abrir.Wait();
            Assert.Equal(new[] { "Lote 2" }, Setores(CheckState.Checked));
        }

        [Fact]
        public void AjudaEntregaManualEVideoAulasAoSistema()
        {
            Processada(Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb")), SInicio);
            Iniciar();

            // Under Mono the system cannot open a URL (Process.Start(url) fails), so the click
            // ends there, in the controller's method.
            foreach (var item in new[] { ("Manual", "ShowManual"), ("Videoaulas", "ShowVideoAula") })
            {
                // Each click's exception is unwrapped from its reflection layers down to the
                // Win32Exception. Its stack must show Process.Start called from the named
                // PrincipalController method.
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
            // Ends leftover Extrator processes so that any Extrator found below was started by
            // this window.
            EncerrarExtratores();
            var fazenda = Fazenda(Path.Combine(Dados.Pasta, "dados001.fdb"));
            try
            {
                // With jobs pending the window starts the Extrator beside the program.
                Iniciar();
                // No jobs are logged, so they are pending and the window launches the Extrator.
                // Waits for its process and its port.
                Assert.True(UiThread.Until(() => Extratores().Any() && Escuta(8731)));
                _ui.Invoke(() => _janela.Close());
                Assert.True(_ui.Join());

                // Started again with the jobs done, the window reaches the running Extrator; the
                // farm changed, Iniciar runs the jobs there, and its manager reports Executando,
                // then Parado when the queue is done.
                Processada(fazenda, SInicio);
                Iniciar();
                Assert.True(UiThread.Until(() => NaBarra("Parado") && NaBarra("Iniciar")));
                // Moving the last change to now makes the farm newer than its jobs, so Iniciar has
                // work to run.
                ApplicationBroker.Current.CreateAmbienteService().SetUltimaDataAlteracao(fazenda, DateTime.Now);
                _ui.Invoke(() => Barra("Iniciar").PerformClick());
                // Checked straight after the click, without waiting.
                Assert.True(NaBarra("Executando") && NaBarra("Parar"));
                // Allows up to 60 seconds for the job queue to finish.
                Assert.True(UiThread.Until(() => NaBarra("Parado"), 60000));
                using (var config = Dados.Sqlite("config.db"))
                    Assert.Equal(new[] { "S1", "S1", "S1" }, Dados.Select(config, "SELECT statusExecucao || (logExecucao LIKE 'Execução da tarefa%') FROM JobLog ORDER BY uidJob").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));

                // Closed while the Extrator is reachable (closing toggles it), so nothing starts
                // it again once it is ended below.
                _ui.Invoke(() => _janela.Close());
                Assert.True(_ui.Join());
            }
            finally
            {
                // Runs even after a failure, so no Extrator is left running for later tests.
                EncerrarExtratores();
            }
        }
    }
}
