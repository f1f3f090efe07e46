/*
 * Drives the DevExpress-based MVC views through their real buttons against a SQLite file. Each
 * test gets a new temporary folder set as DataDirectory, a Registro table seeded with three names,
 * and a principal window opened on a dedicated UI thread. Helpers route every UI access through
 * UiThread.Invoke, queue message-box answers before a click and drain the recorded messages
 * afterwards. Modal runs a call that shows a dialog on a worker, so the test can act while the
 * dialog is open. Parallel runs are disabled because PrincipalController.Current and
 * Application.OpenForms are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraGrid;
using Galrovik.Data;
using Galrovik.Feedback;
using Selsato.Tests;
using Xunit;
using static Selsato.Tests.Campos;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galrovik.UI.MVC.DVX.Tests
{
    public class DVXTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder name, so leftovers from an earlier run never
        /// clash with it.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "dvx-" + Guid.NewGuid().ToString("N"));
        readonly UiThread _ui = new UiThread();
        readonly PrincipalViewSDI _principal;

        public DVXTests()
        {
            Directory.CreateDirectory(_dir);
            // DataDirectory is set before any connection is opened, so connection strings that
            // refer to it resolve into this folder. teste.db is created there by the first
            // Executa.
            AppDomain.CurrentDomain.SetData("DataDirectory", _dir);
            Executa("CREATE TABLE Registro (UID INTEGER PRIMARY KEY AUTOINCREMENT, Nome TEXT NOT NULL)",
                "INSERT INTO Registro (Nome) VALUES ('Ana'), ('Bia'), ('Caio')");
            // The principal window must be created and shown on the UI thread. Invoke hands it
            // back so later helpers can read its CurrentView.
            _principal = _ui.Invoke(() =>
            {
                PrincipalController.Current.Init("principal.view");
                var principal = (PrincipalViewSDI)PrincipalController.Current.PrincipalView;
                principal.Show();
                return principal;
            });
        }

        public void Dispose()
        {
            _ui.Invoke(() => _principal.Close());
            _ui.Dispose();
            // Pooled connections would keep teste.db open; clearing the pools first lets
            // Directory.Delete remove the file.
            SQLiteConnection.ClearAllPools();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Opens its own connection and runs the statements in order, outside the application's
        /// data layer. The app therefore sees these changes only when it reloads.
        /// </summary>
        void Executa(params string[] comandos)
        {
            using (var con = new SQLiteConnection("Data Source=" + Path.Combine(_dir, "teste.db")))
            {
                con.Open();
                foreach (var comando in comandos)
                    con.ExecuteNonQuery(comando);
            }
        }

        /// <summary>
        /// Reads the names straight from the file in UID order, which is insertion order, to check
        /// what the app actually stored.
        /// </summary>
        List<string> NomesNoBanco()
        {
            using (var con = new SQLiteConnection("Data Source=" + Path.Combine(_dir, "teste.db")))
            {
                con.Open();
                var nomes = new List<string>();
                using (var cmd = new SQLiteCommand("SELECT Nome FROM Registro ORDER BY UID", con))
                using (var leitor = cmd.ExecuteReader())
                    while (leitor.Read())
                        nomes.Add(leitor.GetString(0));
                return nomes;
            }
        }

        /// <summary>
        /// Answers are queued before the click because the confirmation appears inside PerformClick
        /// and takes answers from the queue in order. Their order must match the order of the
        /// questions.
        /// </summary>
        void Clica(object view, string button, params string[] answers)
        {
            foreach (var answer in answers)
                _ui.Answers.Enqueue(answer);
            _ui.Invoke(() => Field<NavButton>(view, button).PerformClick());
        }

        /// <summary>
        /// Returns the messages shown since the last call, trimmed, and clears the record so each
        /// assertion sees only its own step.
        /// </summary>
        List<string> Mensagens()
        {
            var mensagens = _ui.Messages.Select(m => m.Trim()).ToList();
            _ui.Messages.Clear();
            return mensagens;
        }

        /// <summary>
        /// Reads the bound Registro objects from the grid rows on the UI thread.
        /// </summary>
        List<string> NomesNaLista(DataListView lista)
            => _ui.Invoke(() => Field<GridControl>(lista, "gridControl").Rows.Cast<DataGridViewRow>().Select(r => ((Registro)r.DataBoundItem).Nome).ToList());

        /// <summary>
        /// List with ViewStyle.Normal places the list inside the principal window, so it becomes
        /// the window's current view.
        /// </summary>
        DataListView AbreLista(RegistroController controller)
        {
            _ui.Invoke(() => controller.List(ViewStyle.Normal));
            return (DataListView)_principal.CurrentView;
        }

        /// <summary>
        /// Setting the current cell chooses the record that btnEdit opens.
        /// </summary>
        RegistroEditView Edita(DataListView lista, int linha)
        {
            var grid = Field<GridControl>(lista, "gridControl");
            _ui.Invoke(() => grid.CurrentCell = grid.Rows[linha].Cells[0]);
            Clica(lista, "btnEdit");
            return (RegistroEditView)_principal.CurrentView;
        }

        /// <summary>Runs the call that shows a modal window on the UI thread; returns once it is shown.</summary>
        Task<T> Modal<T>(Func<T> mostra)
        {
            // Invoke blocks until the dialog's modal loop ends, so it runs on a pool thread. The
            // assertion waits for a visible ContainerView. The returned task completes with
            // mostra's result once the dialog closes.
            var tarefa = Task.Run(() => _ui.Invoke(mostra));
            Assert.True(UiThread.Until(() => _ui.Invoke(() => Application.OpenForms.OfType<ContainerView>().Any(f => f.Visible))));
            return tarefa;
        }

        [Fact]
        public void DataListViewListaExcluiSelecionadosEAtualiza()
        {
            // The controller is built by its configured name through ApplicationBroker.
            var controller = (RegistroController)ApplicationBroker.Current.Create("registro.controller");
            var lista = AbreLista(controller);
            Assert.Equal(new[] { "Ana", "Bia", "Caio" }, NomesNaLista(lista));

            // Nothing selected: nothing asked, a notice.
            Clica(lista, "btnDelete");
            Assert.Equal(new[] { "Selecione pelo menos um registro." }, Mensagens());

            var grid = Field<GridControl>(lista, "gridControl");
            _ui.Invoke(() => { grid.Rows[0].Selected = true; grid.Rows[2].Selected = true; });
            Clica(lista, "btnDelete", "No");
            // The first message is the question, and its count of 2 comes from the selected rows.
            // After answering No, all 3 rows remain.
            Assert.Equal("Deseja realmente remover este(s) 2 registro(s)?", Mensagens()[0]);
            Assert.Equal(3, NomesNaLista(lista).Count);

            _ui.Invoke(() => { grid.Rows[0].Selected = true; grid.Rows[2].Selected = true; });
            Clica(lista, "btnDelete", "Yes");
            // With Yes, Ana and Caio (rows 0 and 2) leave both the grid and the file, so only Bia
            // remains.
            Assert.Equal(new[] { "Deseja realmente remover este(s) 2 registro(s)?", "Registro(s) excluído(s) com sucesso." }, Mensagens());
            Assert.Equal(new[] { "Bia" }, NomesNaLista(lista));
            Assert.Equal(new[] { "Bia" }, NomesNoBanco());

            // A row inserted outside the app shows up only after btnRefresh reloads the list.
            Executa("INSERT INTO Registro (Nome) VALUES ('Duda')");
            Clica(lista, "btnRefresh");
            Assert.Equal(new[] { "Bia", "Duda" }, NomesNaLista(lista));

            // Edit opens the editor on a fresh copy of the current row, in the list's style.
            var editor = Edita(lista, 1);
            Assert.Equal("Duda", _ui.Invoke(() => editor.Nome.Text));
            // The editor's Model is a different object from the grid row's bound item.
            Assert.NotSame(grid.Rows[1].DataBoundItem, editor.Model);
            Assert.Equal(ViewStyle.Normal, editor.GetViewStyle());
        }

        [Fact]
        public void DataEditorViewNovoSalvaExcluiEFecha()
        {
            var controller = (RegistroController)ApplicationBroker.Current.Create("registro.controller");
            var lista = AbreLista(controller);
            Clica(lista, "btnAdd");
            var editor = (RegistroEditView)_principal.CurrentView;

            // A failed save is shown and the editor stays.
            Clica(editor, "btnSaveAndClose");
            // Nome is still empty here, and Registro marks it Required. The save fails with the
            // generic unexpected-error message, and the editor stays current.
            Assert.StartsWith("Ocorreu um erro inesperado no sistema.", Mensagens().Single());
            Assert.Same(editor, _principal.CurrentView);

            // Saved, the new record is appended to the open list.
            _ui.Invoke(() => editor.Nome.Text = "Eva");
            Clica(editor, "btnSave");
            Assert.Equal(new[] { "Registro salvo com sucesso." }, Mensagens());
            // Eva is appended to the open list without a refresh.
            Assert.Equal(new[] { "Ana", "Bia", "Caio", "Eva" }, NomesNaLista(lista));

            // New saves the pending record quietly, then the same editor takes a new one.
            _ui.Invoke(() => editor.Nome.Text = "Eva Maria");
            // btnAdd first saves "Eva Maria" over Eva, so the fourth row changes. The Model then
            // becomes a new Registro with UID 0.
            Clica(editor, "btnAdd");
            Assert.Equal(new[] { "Registro salvo com sucesso." }, Mensagens());
            Assert.Equal(new[] { "Ana", "Bia", "Caio", "Eva Maria" }, NomesNaLista(lista));
            Assert.Equal(0, ((Registro)editor.Model).UID);
            Assert.Same(editor, _principal.CurrentView);

            // A pending record that can't be saved keeps the editor on it, silently.
            Clica(editor, "btnList");
            // The new record's Nome is empty, so btnList cannot save it: nothing is shown and the
            // editor stays.
            Assert.Empty(Mensagens());
            Assert.Same(editor, _principal.CurrentView);

            // Save & close updates the list's row and closes the editor.
            Edita(lista, 1);
            _ui.Invoke(() => editor.Nome.Text = "Beatriz");
            Clica(editor, "btnSaveAndClose");
            Assert.Equal(new[] { "Registro salvo com sucesso." }, Mensagens());
            Assert.Equal(new[] { "Ana", "Beatriz", "Caio", "Eva Maria" }, NomesNaLista(lista));
            Assert.Same(lista, _principal.CurrentView);

            // Delete asks, removes the row from the list and the database, and closes the editor.
            editor = Edita(lista, 0);
            Clica(editor, "btnDelete", "Yes");
            Assert.Equal(new[] { "Deseja realmente remover este(s) 1 registro(s)?", "Registro(s) excluído(s) com sucesso." }, Mensagens());
            Assert.Equal(new[] { "Beatriz", "Caio", "Eva Maria" }, NomesNaLista(lista));
            Assert.Equal(new[] { "Beatriz", "Caio", "Eva Maria" }, NomesNoBanco());
            Assert.Same(lista, _principal.CurrentView);

            // List saves the record and goes back to the list.
            editor = Edita(lista, 1);
            _ui.Invoke(() => editor.Nome.Text = "Caetano");
            Clica(editor, "btnList");
            Assert.Equal(new[] { "Registro salvo com sucesso." }, Mensagens());
            Assert.Equal(new[] { "Beatriz", "Caetano", "Eva Maria" }, NomesNoBanco());
            Assert.Same(lista, _principal.CurrentView);
        }

        [Fact]
        public async Task OkCancelPopupViewAceitaComEnterERecusaOuCancela()
        {
            // A plain Controller is enough to show a popup by its view name.
            var controller = new Controller();
            TestePopup popup = null;
            var mostrado = Modal(() => controller.Show("teste.popup", null, ViewStyle.Dialog));
            // The popup is the child of the only open ContainerView, the window that hosts the
            // Dialog-style view.
            _ui.Invoke(() => popup = Application.OpenForms.OfType<ContainerView>().Single().Controls.OfType<TestePopup>().Single());
            Assert.Equal("Teste", _ui.Invoke(() => popup.ParentForm.Text));

            // A refused accept warns and keeps it open.
            Clica(popup, "btnOk");
            Assert.Equal(new[] { "Informe o texto." }, Mensagens());
            // A DoAccept that returns false leaves PopupResult at NoAction.
            Assert.Equal(PopupResult.NoAction, popup.PopupResult);
            Assert.True(_ui.Invoke(() => popup.ParentForm?.Visible == true));

            _ui.Invoke(() => popup.Texto.Text = "escolha");
            // Return, raised through the form's key handler, accepts the popup. The modal call
            // then returns the popup itself.
            _ui.Invoke(() => Tecla(popup.ParentForm, Keys.Return));
            Assert.Same(popup, await mostrado);
            Assert.Equal(PopupResult.Accept, popup.PopupResult);
            Assert.Equal("escolha", popup.Model);

            mostrado = Modal(() => controller.Show("teste.popup", null, ViewStyle.Dialog));
            _ui.Invoke(() => popup = Application.OpenForms.OfType<ContainerView>().Single().Controls.OfType<TestePopup>().Single());
            _ui.Invoke(() => popup.Texto.Text = "outra");
            _ui.Invoke(() => Tecla(popup.ParentForm, Keys.Escape));
            Assert.Same(popup, await mostrado);
            Assert.Equal(PopupResult.Cancel, popup.PopupResult);
            // Model stays null although text was typed, because only DoAccept assigns it.
            Assert.Null(popup.Model);
        }

        /// <summary>
        /// Calls the protected Control.OnKeyUp through reflection. This raises KeyUp on the form as
        /// a key release would, without going through the message loop.
        /// </summary>
        static void Tecla(Form form, Keys key)
            => typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(key) });

        [Fact]
        public async Task PrincipalViewSDIMostraViewsEMensagens()
        {
            // Right after Init, the menu view is current.
            Assert.IsType<MenuTeste>(_principal.CurrentView);

            // A Normal view is shown in the window, in front; the menu when no other is shown.
            var controller = (RegistroController)ApplicationBroker.Current.Create("registro.controller");
            var lista = AbreLista(controller);
            // A Normal view is hosted in the principal window, so its ParentForm is that window.
            Assert.Same(_principal, _ui.Invoke(() => lista.ParentForm));
            Clica(_principal, "navBtnMenu");
            Assert.IsType<MenuTeste>(_principal.CurrentView);
            // Listing again brings back the existing list instead of creating another.
            _ui.Invoke(() => controller.List(ViewStyle.Normal));
            Assert.Same(lista, _principal.CurrentView);
            // Closing the only other view returns to the menu.
            _ui.Invoke(() => lista.Close());
            Assert.IsType<MenuTeste>(_principal.CurrentView);

            // A Dialog view is modal; closed by its window, it is closed too and the caller goes on.
            var fechada = false;
            var mostrado = Modal(() =>
            {
                // Creating the view apart from showing it lets the Closed handler be attached
                // before the modal loop starts.
                var view = controller.CreateView("teste.popup", null);
                view.Closed += (s, e) => fechada = true;
                controller.Show(view, null, ViewStyle.Dialog);
                return view;
            });
            // Closing the host form also closes the view, which sets fechada, and ends the modal
            // call with a null Model.
            _ui.Invoke(() => Application.OpenForms.OfType<ContainerView>().Single().Close());
            Assert.Null((await mostrado).Model);
            Assert.True(fechada);
            Assert.IsType<MenuTeste>(_principal.CurrentView);

            _ui.Invoke(() => controller.Warning("Cuidado"));
            _ui.Invoke(() => controller.Info("Pronto", "linha 1", "linha 2"));
            var erro = new UserMessage("Falhou", Kind.Error);
            erro.Add("detalhe", Kind.Error);
            _ui.Invoke(() => controller.Message(erro));
            // Info and Message produce the title, then " \n ", then the lines joined by "\n".
            // Warning with no lines gives the text alone.
            Assert.Equal(new[] { "Cuidado", "Pronto \n linha 1\nlinha 2", "Falhou \n detalhe" }, Mensagens());
            _ui.Answers.Enqueue("Yes");
            // Confirmation returns true for a queued Yes and false for a No; its details are
            // joined in the same way.
            Assert.True(_ui.Invoke(() => controller.Confirmation("Continuar?")));
            _ui.Answers.Enqueue("No");
            Assert.False(_ui.Invoke(() => controller.Confirmation("Continuar?", "2 registros")));
            Assert.Equal("Continuar? \n 2 registros", Mensagens().Last());
        }
    }
}
