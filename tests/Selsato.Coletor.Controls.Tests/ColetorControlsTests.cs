using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Galrovik;
using Galrovik.Data;
using Selsato.Coletor.Constantes;
using Selsato.Coletor.Controller;
using Selsato.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selsato.Coletor.Controls.Tests
{
    /// <summary>
    /// The Coletor's controls and dialogs on a database made from the shipped Coletor.sql and
    /// brought to version 6 by VersoesBanco, with one farm chosen; the services come from the
    /// broker. Keys and typing reach the controls as window messages (no window is active under
    /// Xvfb without a window manager).
    /// </summary>
    public class ColetorControlsTests
    {
        // One UI thread for the tests: under Mono a second one takes seconds to end.
        static UiThread _ui = new UiThread();
        const string Vencimento = "A data atual é superior à data de vencimento da aplicação.\nEntre em contato com a equipe de suporte.";
        const string Superior = "A versão do banco de dados é superior à versão da aplicação.\nEntre em contato com a equipe de suporte.";
        const string Cadastrar = "O item informado não foi encontrado na listagem. Deseja cadastrá-lo?";

        readonly int _faz;

        public ColetorControlsTests()
        {
            CriaBanco(6);
            var fazenda = new Fazenda { Nome = "Fazenda Boa Vista" };
            Servico<IFazendaService>("fazenda").Save(fazenda, DataOperation.Insert);
            ColetorEnvironment.Current.FazendaCorrente = fazenda;
            _faz = fazenda.UID;
        }

        /// <summary>The shipped script (version 1), then the steps of VersoesBanco up to the version given.</summary>
        static void CriaBanco(int versao)
        {
            File.Delete(ConstantesApp.pathDB);
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Coletor.sql")));
            for (int n = 2; n <= versao; n++)
            {
                using (var conn = new SQLiteConnection("Data Source=" + ConstantesApp.pathDB + ";Version=3;"))
                {
                    conn.Open();
                    typeof(VersoesBanco).GetMethod("atualizaVersao" + n).Invoke(new VersoesBanco(), new object[] { conn.CreateCommand() });
                }
                Sql("UPDATE Parametro SET valor = '" + n + "' WHERE chave = 'versao'");
            }
        }

        static string Sql(string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + ConstantesApp.pathDB + ";Version=3;"))
            {
                conn.Open();
                using (var command = new SQLiteCommand(sql, conn))
                    return Convert.ToString(command.ExecuteScalar());
            }
        }

        static T Servico<T>(string nome)
        {
            return ApplicationBroker.Current.Create<T>(nome + ".service");
        }

        static T Campo<T>(object dono, string nome)
        {
            return (T)dono.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dono);
        }

        /// <summary>Sends a window message to the control, as the keyboard does.</summary>
        static void Mensagem(Control controle, int mensagem, int valor)
        {
            var m = Message.Create(controle.Handle, mensagem, (IntPtr)valor, IntPtr.Zero);
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controle, new object[] { m });
        }

        static void Digita(Control controle, string texto)
        {
            foreach (char c in texto)
                Mensagem(controle, 0x0102, c); // WM_CHAR
        }

        static void Tecla(Control controle, Keys tecla)
        {
            Mensagem(controle, 0x0100, (int)tecla); // WM_KEYDOWN
        }

        /// <summary>Starts a modal call on the UI thread and waits for its window of type F.</summary>
        static (Task<R>, F) Abre<F, R>(Func<R> chamada) where F : Form
        {
            var tarefa = Task.Run(() => _ui.Invoke(chamada));
            F janela = null;
            Assert.True(UiThread.Until(() => (janela = _ui.Invoke(() => Application.OpenForms.OfType<F>().FirstOrDefault(f => f.Visible))) != null));
            return (tarefa, janela);
        }

        static T Fim<T>(Task<T> tarefa)
        {
            Assert.True(tarefa.Wait(20000));
            return tarefa.Result;
        }

        /// <summary>The search form's find panel, shown once the grid is first painted.</summary>
        static TextBox Localizar(Form janela)
        {
            TextBox localizar = null;
            Assert.True(UiThread.Until(() => (localizar = _ui.Invoke(() => janela.Controls.OfType<TextBox>().SingleOrDefault())) != null));
            return localizar;
        }

        static string[] Textos(Control janela)
        {
            return _ui.Invoke(() => janela.Controls[0].Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).Where(c => !(c is PictureBox)).Select(c => c.Text).ToArray());
        }

        string[] Atualiza()
        {
            using (var ui = new UiThread(() => new AtualizaVersaoBanco().AtualizarBanco()))
            {
                Assert.True(ui.Join());
                Assert.Null(ui.Error);
                // Under Mono, Application.Exit sends its quit to the program's first UI thread,
                // which ends the shared one: a new one takes its place.
                if (_ui.Join(1000))
                    _ui = new UiThread();
                return ui.Messages.ToArray();
            }
        }

        [Fact]
        public void AtualizarBanco_AvisaDoVencimentoELevaAVersao1AVersao6()
        {
            CriaBanco(1);
            Sql("INSERT INTO Fazenda (nomeFazenda) VALUES ('Fazenda Boa Vista'); INSERT INTO Protocolo (cdFazenda, descricao) VALUES (1, 'IATF 3 manejos')");
            // Past 15/12/2023 the expiry warning shows and Application.Exit is called; the method
            // goes on, so every step still runs.
            Assert.Equal(new[] { Vencimento }, Atualiza());
            Assert.Equal("6", Sql("SELECT valor FROM Parametro WHERE chave = 'versao'"));
            Sql("SELECT numeroMae, nomeMae, ordemparto, retencaoplacentaultimoparto, ordemtentativa, numeroPai, nomePai FROM Animal; " +
                "SELECT escore FROM Diagnostico; SELECT doses FROM Inseminacao; SELECT cdPessoaWeb FROM Pessoa; SELECT * FROM Parto, Reprodutor, Secagem, Usuario");
            Assert.Equal("IATF 3 manejos:0", Sql("SELECT descricao || ':' || cdProtocoloIatf FROM Protocolo"));
            Assert.Equal("1,2,5,3,4", Sql("SELECT group_concat(CdTipoEquipamento) FROM Dispositivo WHERE Status = 0"));

            // A newer database is refused (the expiry warning follows); no step runs on it.
            Sql("UPDATE Parametro SET valor = '7' WHERE chave = 'versao'");
            Assert.Equal(new[] { Superior, Vencimento }, Atualiza());
            Assert.Equal("7", Sql("SELECT valor FROM Parametro WHERE chave = 'versao'"));
            Assert.Equal("5", Sql("SELECT count(*) FROM Dispositivo"));
        }

        [DllImport("libc", SetLastError = true)]
        static extern int symlink(string alvo, string link);

        /// <summary>
        /// Mono opens no pseudo-terminal (NOTES.md), so only the failure path can be followed: the
        /// devices' port is /dev/ttyUSB9, which the machine lists, made a link to /dev/null (made
        /// here when run as root, else beforehand); opening it fails as on a pseudo-terminal.
        /// </summary>
        [Fact]
        public void Dispositivos_PortaQueNaoAbreDesativaOAparelhoEAvisa()
        {
            const string Porta = "/dev/ttyUSB9";
            bool criada = !File.Exists(Porta) && symlink("/dev/null", Porta) == 0;
            try
            {
                Assert.Contains(Porta, SerialPort.GetPortNames());
                var servico = Servico<IDispositivoService>("dispositivo");
                var bastoes = servico.FindAllBastao().ToDictionary(d => d.ModeloEquipamento);
                servico.atualizaDispositivoBastao(bastoes["Bastão Allflex"], Porta);
                servico.atualizaDispositivoBastao(bastoes["Bastão Trutest"], "COM7");
                servico.atualizaDispositivoBastao(bastoes["Bastão Agrident"], Porta);
                servico.atualizaDispositivoBastao(bastoes["Bastão Agrident"], "");

                int antes = _ui.Messages.Count;
                _ui.Invoke(DispositivosCOM.ConectarPortas);
                Assert.Equal(new[] { "Inappropriate ioctl for device" }, _ui.Messages.Skip(antes));
                Assert.Equal(new[] { Porta }, DispositivosCOM.SerialPortList.Select(p => p.PortName));
                Assert.Equal("Bastão Allflex:1:,Bastão Trutest:1:COM7,Bastão Agrident:0:" + Porta,
                    string.Join(",", Servico<IDispositivoService>("dispositivo").FindAllBastao().Select(d => d.ModeloEquipamento + ":" + d.Status + ":" + d.PortName)));

                _ui.Invoke(DispositivosCOM.DesconectarPortas);
                Assert.DoesNotContain(DispositivosCOM.SerialPortList, p => p.IsOpen);
            }
            finally
            {
                if (criada)
                    File.Delete(Porta);
            }
        }

        [Fact]
        public void Pesquisa_ListaFiltraEDevolveOAnimalEscolhido()
        {
            var animais = Servico<IAnimalService>("animal");
            foreach (var (numero, nome) in new[] { ("101", "Mimosa"), ("102", "Estrela"), ("210", null) })
                animais.Save(new Animal { UIDFazenda = _faz, Numero = numero, Nome = nome, Categoria = "Vaca", TipoAnimal = "A" }, DataOperation.Insert);
            var (pesquisa, numeroDigitado) = _ui.Invoke(() =>
            {
                var campo = new TextEdit();
                return (new PesquisaAnimal(animais.FindAllByFazenda, campo, animais.InsereAnimal), campo);
            });

            var (busca, janela) = Abre<FormPesquisa, bool>(() => { pesquisa.btnPesquisarNumero_Click(); return true; });
            var localizar = Localizar(janela);
            Func<string> linhas = () => _ui.Invoke(() => string.Join(",", janela.Controls.OfType<GridControl>().Single().Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "/" + r.Cells[1].Value)));
            Assert.Equal("101/Mimosa,102/Estrela,210/", linhas());
            _ui.Invoke(() => Digita(localizar, "estr"));
            Assert.Equal("102/Estrela", linhas());
            _ui.Invoke(() => Tecla(localizar, Keys.Return));
            Fim(busca);
            Assert.Equal("102", _ui.Invoke(() => numeroDigitado.Text));
            Assert.Equal("Estrela", _ui.Invoke(pesquisa.carregaDadosAnimal).Nome);

            // Escape keeps what was typed; a number not found is registered through the callback
            // once the user says yes and picks the category.
            _ui.Invoke(() => numeroDigitado.Text = "31");
            (busca, janela) = Abre<FormPesquisa, bool>(() => { pesquisa.btnPesquisarNumero_Click(); return true; });
            localizar = Localizar(janela);
            Assert.Equal("", linhas());
            _ui.Invoke(() => Tecla(localizar, Keys.Escape));
            Fim(busca);
            Assert.Equal("31", _ui.Invoke(() => numeroDigitado.Text));
            _ui.Answers.Enqueue("Yes");
            var (cadastro, categorias) = Abre<ColetorMessageBoxAnimal, Animal>(pesquisa.carregaDadosAnimal);
            _ui.Invoke(() => categorias.Controls[0].Controls[1].Controls.OfType<Button>().First(b => b.Text == "Novilha").PerformClick());
            var animal = Fim(cadastro);
            Assert.Equal("31:Novilha", animal.Numero + ":" + animal.Categoria);
            Assert.Contains(Cadastrar, _ui.Messages);
        }

        [Fact]
        public void Combos_ListamAchamOQueSeDigitaEIncluemPeloServico()
        {
            var pessoas = Servico<IPessoaService>("pessoa");
            foreach (var nome in new[] { "João Silva", "Ana Souza" })
                pessoas.Save(new Pessoa { Nome = nome, Inseminador = 1, cdFazenda = _faz }, DataOperation.Insert);
            var animais = Servico<IAnimalService>("animal");
            animais.Save(new Animal { UIDFazenda = _faz, Numero = "101", Nome = "Mimosa", TipoAnimal = "A" }, DataOperation.Insert);
            animais.Save(new Animal { UIDFazenda = _faz, Numero = "102", Nome = "Estrela", TipoAnimal = "A" }, DataOperation.Insert);
            Func<Animal, ComboboxComGrid.ChaveValor> chaveValor = a => new ComboboxComGrid.ChaveValor { Chave = a.Numero, Valor = a.Nome, _ChaveValor = a.Numero + " - " + a.Nome };

            var (form, combo, grade, outro) = _ui.Invoke(() =>
            {
                var f = new Form();
                var c = new ColetorComboBox { funcaoInsercao = pessoas.InserePessoaByCombo };
                var g = new ComboboxComGrid { Top = 40, collectionList = animais.FindAllByFazenda(_faz).Select(chaveValor).ToList<object>() };
                // The grid combo holds ChaveValor items, so its caller turns the animal the service adds into one.
                g.funcaoInsercao = aux =>
                {
                    var novo = (Animal)animais.InsereMatrizLactacaoByCombo(new ComboAux { lista = new List<object>(), valorRef = aux.valorRef }).Last();
                    aux.lista.Add(chaveValor(novo));
                    return aux.lista;
                };
                var o = new TextBox { Top = 150 };
                f.Controls.AddRange(new Control[] { c, g, o });
                f.Show();
                // Once created, the combo takes its designer items as the list, so the list comes after.
                c.collectionList = pessoas.FindAllByFazenda(_faz).ToList<object>();
                c.AtualizaListaAsync(c);
                g.AtualizaListaAsync();
                return (f, c, g, o);
            });
            Func<string> itens = () => _ui.Invoke(() => string.Join(",", combo.Items.Cast<object>()));
            Assert.True(UiThread.Until(() => itens() == "João Silva,Ana Souza"), itens());
            int antes = _ui.Messages.Count;
            _ui.Invoke(() => { combo.Focus(); Digita(combo, "sou"); });
            Assert.Equal("Ana Souza", itens());
            // Leaving with a name not listed asks to register it; yes adds it through the service
            // and selects it once the list is reloaded, no just clears it.
            _ui.Answers.Enqueue("No");
            _ui.Invoke(() => { combo.Text = ""; Digita(combo, "Zé"); outro.Focus(); });
            Assert.Equal("", _ui.Invoke(() => combo.Text));
            _ui.Answers.Enqueue("Yes");
            _ui.Invoke(() => { combo.Focus(); Digita(combo, "Maria Lima"); outro.Focus(); });
            Assert.True(UiThread.Until(() => _ui.Invoke(() => combo.Text) == "Maria Lima"));
            Assert.Equal("João Silva,Ana Souza,Maria Lima", itens());
            Assert.Equal(new[] { Cadastrar, Cadastrar }, _ui.Messages.Skip(antes));
            Assert.Equal("João Silva,Ana Souza,Maria Lima", string.Join(",", pessoas.FindAllByFazenda(_faz).Select(p => p.Nome)));
            // Without a linked combo, the list reloaded after an insertion also replaces the items.
            var solo = _ui.Invoke(() =>
            {
                var s = new ColetorComboBox { funcaoInsercao = pessoas.InserePessoaByCombo, Top = 200 };
                form.Controls.Add(s);
                s.collectionList = pessoas.FindAllByFazenda(_faz).ToList<object>();
                s.AtualizaListaAsync();
                return s;
            });
            Func<string> itensSolo = () => _ui.Invoke(() => string.Join(",", solo.Items.Cast<object>()));
            Assert.True(UiThread.Until(() => itensSolo() == "João Silva,Ana Souza,Maria Lima"), itensSolo());
            _ui.Answers.Enqueue("Yes");
            _ui.Invoke(() => { solo.Focus(); Digita(solo, "Rui Costa"); outro.Focus(); });
            Assert.True(UiThread.Until(() => itensSolo().EndsWith("Rui Costa")));
            Assert.Equal("João Silva,Ana Souza,Maria Lima,Rui Costa", itensSolo());
            antes = _ui.Messages.Count;

            // The grid combo lists key and value, filters on both and takes the first key left;
            // a key not listed is registered through its callback.
            var filtro = Campo<TextBox>(grade, "tbxFiltro");
            var lista = Campo<DataGridView>(grade, "dgvLista");
            Assert.True(UiThread.Until(() => _ui.Invoke(() => lista.Rows.Count) == 2));
            _ui.Invoke(() => { filtro.Focus(); Digita(filtro, "estr"); });
            Assert.Equal("102 - Estrela", _ui.Invoke(() => string.Join(",", lista.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value))));
            _ui.Invoke(() => outro.Focus());
            Assert.Equal("102", _ui.Invoke(() => grade.Text));
            // Down moves the focus into the list, keeping what was typed. Windows raises the filter's
            // Leave once the list has the focus (Mono raises it before), so it is raised here after.
            _ui.Invoke(() =>
            {
                grade.Text = "estr";
                lista.Focus();
                typeof(ComboboxComGrid).GetMethod("tbxFiltro_Leave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grade, new object[] { filtro, EventArgs.Empty });
            });
            Assert.Equal(("estr", true, antes), _ui.Invoke(() => (grade.Text, lista.Focused, _ui.Messages.Count)));
            _ui.Answers.Enqueue("Yes");
            _ui.Invoke(() => { filtro.Focus(); grade.Text = ""; Digita(filtro, "777"); outro.Focus(); });
            Assert.True(UiThread.Until(() => _ui.Invoke(() => grade.Text) == "777"));
            Assert.Equal("101,102,777", string.Join(",", animais.FindAllByFazenda(_faz).Select(a => a.Numero)));

            // The group boxes draw their border in their colour along their edges, also when only
            // a strip across them is repainted: inside the strip, only the sides.
            var cores = _ui.Invoke(() => new GroupBox[] { new GrupoBox(), new myGroupBox { BorderColor = Color.Red } }.Select(caixa =>
            {
                caixa.Text = "Animal";
                form.Controls.Add(caixa);
                var faixa = new Rectangle(0, 40, caixa.Width, 10);
                using (var imagem = new Bitmap(caixa.Width, caixa.Height))
                using (var parte = new Bitmap(caixa.Width, caixa.Height))
                using (var g = Graphics.FromImage(parte))
                {
                    caixa.DrawToBitmap(imagem, new Rectangle(Point.Empty, caixa.Size));
                    g.SetClip(faixa);
                    typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(caixa, new object[] { new PaintEventArgs(g, faixa) });
                    int dentro = Enumerable.Range(1, caixa.Width - 2).Count(x => Enumerable.Range(faixa.Top, faixa.Height).Any(y => parte.GetPixel(x, y).A > 0));
                    return imagem.GetPixel(0, caixa.Height / 2).Name + "," + imagem.GetPixel(caixa.Width - 1, caixa.Height - 1).Name + "," + parte.GetPixel(0, 45).Name + "," + dentro;
                }
            }).ToArray());
            Assert.Equal(new[] { "ffde9417,ffde9417,ffde9417,0", "ffff0000,ffff0000,ffff0000,0" }, cores);
            _ui.Invoke(() => form.Close());
        }

        [Fact]
        public void MessageBox_MostraTextoEBotoesEDevolveOBotaoApertado()
        {
            var (resposta, caixa) = Abre<ColetorMessageBox, DialogResult>(() => ColetorMessageBox.Show("Deseja enviar os dados?", "Coletor SELSATO",
                ColetorMessageBox.Buttons.YesNoCancel, ColetorMessageBox.Icon.Question, ColetorMessageBox.AnimateStyle.FadeIn));
            Assert.Equal(new[] { "Deseja enviar os dados?", "Sim", "Não", "Cancelar" }, Textos(caixa));
            Assert.Equal("Coletor SELSATO", _ui.Invoke(() => caixa.Text));
            _ui.Invoke(() => caixa.Controls[0].Controls[1].Controls.OfType<Button>().First(b => b.Text == "Não").PerformClick());
            Assert.Equal(DialogResult.No, Fim(resposta));
        }
    }
}
