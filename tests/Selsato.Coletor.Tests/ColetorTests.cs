/*
 * Integration tests for the Coletor's data services. Each test gets a new SQLite database, built
 * from the shipped script and raised through the VersoesBanco steps, and one current farm set in
 * ColetorEnvironment. Services are fetched by name from ApplicationBroker; the tests save records,
 * query them back and run the validation methods on the shared UiThread, whose Messages list
 * collects the warnings those validations show. Recusa and Aceita compare that list's length
 * before and after a call, and Responde answers the category box from a second task. Parallel runs
 * are disabled for the assembly because every test shares the database file, the broker's current
 * environment and the one UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Galrovik;
using Galrovik.Data;
using Selsato.Coletor.Constantes;
using Selsato.Coletor.Controller;
using Selsato.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selsato.Coletor.Tests
{
    /// <summary>
    /// Each test works on a new database made from the shipped Coletor.sql (version 1) and brought
    /// to version 6 by VersoesBanco, with one farm chosen. The services come from the broker, as in
    /// the Coletor; the UI thread runs the validations and reads and closes their warning boxes.
    /// </summary>
    public class ColetorTests
    {
        // One UI thread for all the tests: under Mono a second one takes seconds to end.
        static readonly UiThread _ui = new UiThread();
        /// <summary>
        /// Warning texts are expected word for word. Recusa compares the whole sequence of new
        /// messages, so any change of wording or accents in the services breaks these assertions.
        /// </summary>
        const string Numero = "Número é um campo obrigatório!", Futura = "Data futura não permitida!";
        /// <summary>
        /// Every service that validates an ECC shows this text. The tests refuse 0, 0.5, 10.5, 11
        /// and 12 and accept 3, 4, 5 and 10, so the value 10 itself passes.
        /// </summary>
        const string Ecc = "O valor do ECC não pode ser menor do que 1 e maior que 10";
        /// <summary>
        /// Shown both by validaDadosPesagem and by validaParametroPeso when a weight is above the
        /// farm's maxPeso parameter.
        /// </summary>
        const string PesoMaximo = "O peso informado é superior ao limite máximo cadastrado nos parâmetros da pesagem!";
        /// <summary>
        /// Expected from the application service in two cases: an insert with a null dose and an
        /// edit with a dose of zero.
        /// </summary>
        const string Dose = "Informe a dose para a aplicação";

        /// <summary>
        /// Midnight of the day the test object is built. Tests add hours to it for a same-day time
        /// and one day for a future date.
        /// </summary>
        readonly DateTime _hoje = DateTime.Today;
        /// <summary>
        /// UID of the farm made in the constructor. The services filter by it, so records saved
        /// under another farm must not appear in its lists.
        /// </summary>
        readonly int _faz;

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test and replaces
        /// both the database file and the current farm.
        /// </summary>
        public ColetorTests()
        {
            // Must come first: the farm below is inserted through the services into the database
            // this call recreates.
            CriaBanco();
            // Becomes ColetorEnvironment's current farm; the first test expects
            // atualizaChaveFazenda to switch this property to the farm it updates.
            ColetorEnvironment.Current.FazendaCorrente = IncluiFazenda("Fazenda Boa Vista");
            // Read after the insert, so it holds whatever UID Save assigned to the new farm.
            _faz = ColetorEnvironment.Current.FazendaCorrente.UID;
        }

        /// <summary>
        /// As the example makes it: the shipped script, then the steps of VersoesBanco, each with
        /// its version number, as the Coletor's AtualizaVersaoBanco runs them.
        /// </summary>
        static void CriaBanco()
        {
            // Removes the previous test's database. File.Delete does not throw when the file is
            // absent, so the first run works too.
            File.Delete(ConstantesApp.pathDB);
            // Version=3 selects SQLite 3 in the connection string. Opening the connection creates
            // the file, since it was just deleted.
            using (var conn = new SQLiteConnection("Data Source=" + ConstantesApp.pathDB + ";Version=3;"))
            {
                conn.Open();
                // Runs the whole shipped script in one call, which leaves the schema at version 1.
                // The script is read from the test output directory.
                conn.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Coletor.sql")));
                // Steps 2 through 6 run in ascending order, each one building on the schema left
                // by the one before. ParametrosEUsuarios checks that the stored version ends as
                // "6".
                for (int versao = 2; versao <= 6; versao++)
                {
                    // One transaction per step. If a step throws, the transaction is disposed
                    // without Commit, so the database stays at the last committed version.
                    using (var transaction = conn.BeginTransaction())
                    {
                        var command = conn.CreateCommand();
                        // Finds the public method atualizaVersaoN by name through reflection and
                        // passes it the command. An exception thrown inside the step comes out
                        // wrapped in TargetInvocationException.
                        typeof(VersoesBanco).GetMethod("atualizaVersao" + versao).Invoke(new VersoesBanco(), new object[] { command });
                        // Reuses the command the step just worked with, replacing its CommandText.
                        // The version is stored as text in Parametro under the key versao.
                        command.CommandText = "UPDATE Parametro SET valor = @valor WHERE chave = 'versao'";
                        // For versao 4 this binds the string "4"; after the loop the stored value
                        // is "6", which getParametroValueByChave("versao") later returns.
                        command.Parameters.AddWithValue("@valor", versao.ToString());
                        command.ExecuteNonQuery();
                        // Commits the step's changes and its version number together.
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>A farm as the web platform brings it, with its parameters' default values.</summary>
        static Fazenda IncluiFazenda(string nome)
        {
            // Inserted with only a name. Save is expected to fill UID, which the parameter rows
            // below need.
            var fazenda = new Fazenda { Nome = nome };
            Servico<IFazendaService>("fazenda").Save(fazenda, DataOperation.Insert);
            // Copies every parameter origin into a parameter of this farm with its default value.
            // This gives a new farm the keys the validations read, maxPeso among them.
            foreach (var origem in Servico<IParametroOrigemService>("parametroorigem").FindAll())
                Servico<IParametroService>("parametro").Save(new Parametro { UIDFazenda = fazenda.UID, Chave = origem.Chave, Valor = origem.ValorDefault }, DataOperation.Insert);
            return fazenda;
        }

        /// <summary>
        /// Resolves a service by its registered name plus the ".service" suffix. Each call asks the
        /// broker again, and the tests take a second instance after an update to check what is read
        /// from the database.
        /// </summary>
        static T Servico<T>(string nome)
        {
            return ApplicationBroker.Current.Create<T>(nome + ".service");
        }

        /// <summary>The check, run on the UI thread, fails with this one warning.</summary>
        void Recusa(string mensagem, Func<bool> valida)
        {
            // Counts messages first, so only the warnings raised by this call are compared.
            int antes = _ui.Messages.Count;
            // Runs the check on the UI thread, where the validation can show its box, and expects
            // false.
            Assert.False(_ui.Invoke(valida));
            // Exactly one new message, equal to mensagem. A second warning or a different text
            // fails the test.
            Assert.Equal(new[] { mensagem }, _ui.Messages.Skip(antes));
        }

        /// <summary>
        /// Counterpart of Recusa: the check must return true and add no message at all.
        /// </summary>
        void Aceita(Func<bool> valida)
        {
            int antes = _ui.Messages.Count;
            Assert.True(_ui.Invoke(valida));
            Assert.Equal(antes, _ui.Messages.Count);
        }

        /// <summary>
        /// Runs an insertion that asks the animal's category, answers it (null closes the box) and
        /// returns the buttons offered.
        /// </summary>
        string[] Responde(string categoria, Func<IList<object>> insere)
        {
            // Runs on a worker task because the insertion waits on the modal category box. Calling
            // it directly would block the test thread that has to answer the box.
            var tarefa = Task.Run(() => _ui.Invoke(insere));
            ColetorMessageBoxAnimal box = null;
            // Polls until a visible category box is open, failing the test if Until returns false.
            // The lookup runs on the UI thread because OpenForms belongs to it.
            Assert.True(UiThread.Until(() => (box = _ui.Invoke(() => Application.OpenForms.OfType<ColetorMessageBoxAnimal>().FirstOrDefault(f => f.Visible))) != null));
            var textos = _ui.Invoke(() =>
            {
                // Reaches the buttons through the box's control tree: the first child, then its
                // second child. This depends on the layout of ColetorMessageBoxAnimal.
                var botoes = box.Controls[0].Controls[1].Controls.OfType<Button>().ToList();
                // A null category closes the box without a choice. The combo test uses this to
                // check that nothing is saved.
                if (categoria == null)
                    box.Close();
                else
                    botoes.First(b => b.Text == categoria).PerformClick();
                // Button texts are captured so the caller can assert which categories were
                // offered.
                return botoes.Select(b => b.Text).ToArray();
            });
            // Waits up to 20 seconds for the insertion to finish once the box is answered. A stuck
            // insertion fails the test instead of hanging it.
            Assert.True(tarefa.Wait(20000));
            return textos;
        }

        /// <summary>
        /// Joins numbers with commas, so one string comparison checks both the content and the
        /// order of a list.
        /// </summary>
        static string Numeros(IEnumerable<Animal> animais)
        {
            return string.Join(",", animais.Select(a => a.Numero));
        }

        /// <summary>
        /// Two farms are listed and counted. Updating a key is expected to make the updated farm
        /// the current one, and both keys must survive in the database.
        /// </summary>
        [Fact]
        public void Fazendas_ListaContaEAtualizaAChaveDaFazendaCorrente()
        {
            var araras = IncluiFazenda("Fazenda Araras");
            var servico = Servico<IFazendaService>("fazenda");
            // Expected in alphabetical order by name: the farm inserted second comes first.
            Assert.Equal(new[] { "Fazenda Araras", "Fazenda Boa Vista" }, servico.FindAll().Select(f => f.Nome));
            Assert.Equal(2, servico.GetTotalFazendas());

            // Overload by UID and key. The assertion below expects it to store the key and switch
            // the current farm to the one updated.
            servico.atualizaChaveFazenda(araras.UID, "CHAVE-1");
            Assert.Equal((araras.UID, "CHAVE-1"), (ColetorEnvironment.Current.FazendaCorrente.UID, ColetorEnvironment.Current.FazendaCorrente.Chave));
            // This entity has only UID and key set. The name asserted next must therefore come
            // from the stored farm, not from this object.
            servico.atualizaChaveFazenda(new Fazenda { UID = _faz, Chave = "CHAVE-2" });
            Assert.Equal("Fazenda Boa Vista", ColetorEnvironment.Current.FazendaCorrente.Nome);
            // A new service instance, so both keys are read from the database in name order:
            // CHAVE-1 for the first farm listed, then CHAVE-2.
            var novo = Servico<IFazendaService>("fazenda");
            Assert.Equal(new[] { "CHAVE-1", "CHAVE-2" }, novo.FindAll().Select(f => f.Chave));
        }

        /// <summary>
        /// Weighings: saving, listing and looking up records, each rule of validaDadosPesagem, and
        /// the animal update that records a weighing.
        /// </summary>
        [Fact]
        public void Pesagem_GravaListaValidaEAtualizaOAnimal()
        {
            var servico = Servico<IPesagemService>("pesagem");
            Aceita(() => servico.validaDadosPesagem(_faz, "101", _hoje, 450, -1, 5));
            servico.Save(new Pesagem { UIDFazenda = _faz, Numero = "101", Data = _hoje, Peso = 450, ECC = 5 }, DataOperation.Insert);
            servico.Save(new Pesagem { UIDFazenda = _faz, Numero = "102", Data = _hoje.AddDays(-1), Peso = 300 }, DataOperation.Insert);
            // Marked as sent to the web. The test later accepts a new weighing for 103 on the same
            // day, so a sent record does not count as a duplicate.
            servico.Save(new Pesagem { UIDFazenda = _faz, Numero = "103", Data = _hoje, Peso = 200, EnviadoWEB = 1 }, DataOperation.Insert);
            // Saved under a second farm, so lists for _faz must leave 104 out.
            servico.Save(new Pesagem { UIDFazenda = IncluiFazenda("Fazenda Araras").UID, Numero = "104", Data = _hoje, Peso = 200 }, DataOperation.Insert);

            // Only _faz's records: 102 before 101. The sent 103 and 104 from the other farm are
            // both left out.
            Assert.Equal(new[] { "102", "101" }, servico.FindAllByFazenda(_faz).Select(p => p.Numero));
            // A date with a time of day still matches today's record, so the lookup compares the
            // day only. The sent 103 is absent here too.
            Assert.Equal("101", servico.FindAllByFazendaAndData(_faz, _hoje.AddHours(17)).Single().Numero);
            var gravada = servico.GetByFazendaAndBrincoAndData(_faz, "101", _hoje);
            Assert.Equal((450m, 5m), (gravada.Peso, gravada.ECC));
            // Looks up by number and date without any farm.
            Assert.Equal("102", servico.FindByBrincoAndData("102", _hoje.AddDays(-1)).Numero);

            // A number made of a single space counts as empty.
            Recusa(Numero, () => servico.validaDadosPesagem(_faz, " ", _hoje, 450, -1, null));
            // Both a null weight and a zero weight, on the next line, are treated as missing.
            Recusa("peso é um campo obrigatório!", () => servico.validaDadosPesagem(_faz, "105", _hoje, null, -1, null));
            Recusa("peso é um campo obrigatório!", () => servico.validaDadosPesagem(_faz, "105", _hoje, 0, -1, null));
            Recusa(Ecc, () => servico.validaDadosPesagem(_faz, "105", _hoje, 450, -1, 10.5m));
            // Same farm, number and day as 101 with -1 as the record UID: refused even though the
            // weight differs.
            Recusa("Já existe uma pesagem para esse animal, na data informada!", () => servico.validaDadosPesagem(_faz, "101", _hoje, 451, -1, null));
            // Passing the saved record's UID in place of -1 exempts that record from the duplicate
            // check, as when it is being edited.
            Aceita(() => servico.validaDadosPesagem(_faz, "101", _hoje, 451, gravada.UID, null));
            Aceita(() => servico.validaDadosPesagem(_faz, "103", _hoje, 451, -1, null));
            // With the default parameters, 1500 is accepted and 1500.5 is refused with the
            // weight-limit warning. ECC 10 passes here as well.
            Aceita(() => servico.validaDadosPesagem(_faz, "105", _hoje, 1500, -1, 10));
            Recusa(PesoMaximo, () => servico.validaDadosPesagem(_faz, "105", _hoje, 1500.5m, -1, null));
            // Tomorrow is refused, while the next call with today plus 17 hours passes.
            Recusa(Futura, () => servico.validaDadosPesagem(_faz, "105", _hoje.AddDays(1), 450, -1, null));
            // Today with a time of day, as a date picker gives it, is not a future date.
            Aceita(() => servico.validaDadosPesagem(_faz, "105", _hoje.AddHours(17), 450, -1, null));

            // Animal 101 is saved with UIDCategoria 7 so the weighing update can be checked to
            // keep the category passed in.
            Servico<IAnimalService>("animal").Save(new Animal { UIDFazenda = _faz, Numero = "101", Categoria = "Vaca", Sexo = "F", TipoAnimal = "A", UIDCategoria = 7 }, DataOperation.Insert);
            var animal = Servico<IAnimalService>("animal").FindByBrincoAndFazenda("101", _faz);
            // Records today's weighing. The assertions below expect 450 in UltimoPeso, 0.8 in
            // UltimoGMD, today in DataUltimaPesagem and the category left at 7.
            ApplicationBroker.Current.CreateAnimalService().atualizaAnimalPesagem(_faz, animal.UID, animal.Numero, null, animal.Categoria, animal.Sexo, animal.TipoAnimal, animal.UIDCategoria, _hoje, null, 450, 0.8m);
            animal = Servico<IAnimalService>("animal").FindByBrincoAndFazenda("101", _faz);
            Assert.Equal((450m, 0.8m, _hoje, 7), (animal.UltimoPeso, animal.UltimoGMD, animal.DataUltimaPesagem, animal.UIDCategoria));
        }

        /// <summary>
        /// Milk recording: up to three milking weights and a total per record. Duplicates are
        /// judged per milking, not per day.
        /// </summary>
        [Fact]
        public void ControleLeiteiro_GravaListaEValida()
        {
            var servico = Servico<IPesaLeiteService>("pesaleite");
            // Only the first milking is weighed, with the same value as the total.
            Aceita(() => servico.validaDadosControle(_faz, "201", _hoje, 12.5m, null, null, 12.5m, -1, 4));
            servico.Save(new PesaLeite { UIDFazenda = _faz, Numero = "201", Data = _hoje, Peso1 = 12.5m, PesoTotal = 12.5m, ECC = 4 }, DataOperation.Insert);
            Assert.Equal(12.5m, servico.FindAllByFazenda(_faz).Single().Peso1);
            Assert.Equal(12.5m, servico.GetByFazendaAndBrincoAndData(_faz, "201", _hoje).PesoTotal);
            // Yesterday has no records, so the date filter gives an empty list rather than the
            // whole farm.
            Assert.Empty(servico.FindAllByFazendaAndData(_faz, _hoje.AddDays(-1)));

            Recusa(Numero, () => servico.validaDadosControle(_faz, "", _hoje, 10, null, null, 10, -1, null));
            // All three milkings and the total are null, so there is nothing to record.
            Recusa("Informe pelo menos uma ordenha, para gravar o registro!", () => servico.validaDadosControle(_faz, "202", _hoje, null, null, null, null, -1, null));
            Recusa(Ecc, () => servico.validaDadosControle(_faz, "202", _hoje, 10, null, null, 10, -1, 0.5m));
            // Milking 1 again for 201 today is refused. The next call, with only milking 2 for the
            // same animal and day, is accepted.
            Recusa("Já existe uma ordenha 1 para esse animal, na data informada!", () => servico.validaDadosControle(_faz, "201", _hoje, 11, null, null, 11, -1, null));
            Aceita(() => servico.validaDadosControle(_faz, "201", _hoje, null, 11, null, 11, -1, null));
            // An edit of the saved record, identified by its UID, may change milking 1.
            Aceita(() => servico.validaDadosControle(_faz, "201", _hoje, 13, null, null, 13, servico.FindAllByFazenda(_faz).Single().UID, null));
            Recusa(Futura, () => servico.validaDadosControle(_faz, "202", _hoje.AddDays(1), null, null, 9, 9, -1, null));
            // Milking 3 alone is enough to record, and a time of day on today's date is not
            // refused as a future date.
            Aceita(() => servico.validaDadosControle(_faz, "202", _hoje.AddHours(17), null, null, 9, 9, -1, null));
        }

        [Fact]
        public void InseminacaoEDiagnostico_GravamListamEValidam()
        {
            var inseminacoes = Servico<IInseminacaoService>("inseminacao");
            // One dose of bull T01 for animal 301 today; the two lookups below read the bull and
            // the dose back.
            inseminacoes.Save(new Inseminacao { UIDFazenda = _faz, Numero = "301", NumeroReprodutor = "T01", Data = _hoje, Doses = 1 }, DataOperation.Insert);
            Assert.Equal("T01", inseminacoes.FindAllByFazendaAndData(_faz, _hoje).Single().NumeroReprodutor);
            Assert.Equal(1m, inseminacoes.GetByFazendaAndBrincoAndData(_faz, "301", _hoje).Doses);
            Recusa(Numero, () => inseminacoes.validaDadosInseminacao(_faz, "", "T01", _hoje, -1, null));
            // A bull field made of a single space is refused with the bull-or-breed message.
            Recusa("Informe o reprodutor ou a raca do touro", () => inseminacoes.validaDadosInseminacao(_faz, "302", " ", _hoje, -1, null));
            Recusa(Ecc, () => inseminacoes.validaDadosInseminacao(_faz, "302", "T01", _hoje, -1, 11));
            // A different bull does not avoid the duplicate: only one insemination per animal and
            // day is allowed.
            Recusa("Já existe uma inseminação/cobrição para esse animal, na data informada!", () => inseminacoes.validaDadosInseminacao(_faz, "301", "T02", _hoje, -1, null));
            Recusa(Futura, () => inseminacoes.validaDadosInseminacao(_faz, "302", "T01", _hoje.AddDays(1), -1, null));
            // ECC 3 is in range, and 302 has no record yet.
            Aceita(() => inseminacoes.validaDadosInseminacao(_faz, "302", "T01", _hoje, -1, 3));
            Aceita(() => inseminacoes.validaDadosInseminacao(_faz, "302", "T01", _hoje.AddHours(17), -1, null));

            var diagnosticos = Servico<IDiagnosticoService>("diagnostico");
            // A diagnosis with a result and an ECC, saved for 301 today.
            diagnosticos.Save(new Diagnostico { UIDFazenda = _faz, Numero = "301", Data = _hoje, Resultado = "Prenhe", ECC = 3 }, DataOperation.Insert);
            Assert.Equal(("Prenhe", 3m), (diagnosticos.FindAllByFazenda(_faz).Single().Resultado, diagnosticos.GetByFazendaAndBrincoAndData(_faz, "301", _hoje).ECC));
            // A null result is refused with the result message.
            Recusa("Escolha um resultado para o diagnóstico", () => diagnosticos.validaDadosDiagnostico(_faz, "302", _hoje, null, -1, null));
            Recusa(Ecc, () => diagnosticos.validaDadosDiagnostico(_faz, "302", _hoje, "Vazia", -1, 0));
            // The same result on the same day is a duplicate. The next call, with another result,
            // is accepted, so the check takes the result into account.
            Recusa("Já existe um diagnóstico para esse animal, na data informada!", () => diagnosticos.validaDadosDiagnostico(_faz, "301", _hoje, "Prenhe", -1, null));
            Aceita(() => diagnosticos.validaDadosDiagnostico(_faz, "301", _hoje, "Vazia", -1, null));
            Recusa(Futura, () => diagnosticos.validaDadosDiagnostico(_faz, "302", _hoje.AddDays(1), "Vazia", -1, null));
            Aceita(() => diagnosticos.validaDadosDiagnostico(_faz, "302", _hoje.AddHours(17), "Vazia", -1, null));
            // Still one diagnosis today: the validations that passed saved nothing.
            Assert.Single(diagnosticos.FindAllByFazendaAndData(_faz, _hoje));
        }

        [Fact]
        public void PartoSecagemEDesmama_GravamListamEValidam()
        {
            var partos = Servico<IPartoService>("parto");
            // insereParto validates and saves in one call, returning true. The type is passed as
            // the enum's name, and ECC 4.5 is read back below.
            Aceita(() => partos.insereParto(_faz, "401", "982000000000401", _hoje, TipoParto.Normal.ToString(), 4.5m));
            // Refused on the empty number, so nothing is saved and the single-record read below
            // still holds.
            Recusa(Numero, () => partos.insereParto(_faz, "", null, _hoje, "Normal", null));
            Recusa("Tipo de parto é um campo obrigatório!", () => partos.insereParto(_faz, "402", null, _hoje, "", null));
            Recusa(Ecc, () => partos.validaDadosParto(_faz, "402", _hoje, -1, "Normal", 12));
            // Calf weight 35 with both the calf's number and sex given passes.
            Aceita(() => partos.validaDadosPartoCria(35, "403", "F"));
            // A weight without a number makes both the number and the sex required.
            Recusa("Como o Peso da cria foi informado então os campos de Número e Sexo da cria são obrigatórios!", () => partos.validaDadosPartoCria(35, "", "F"));
            // A number without a sex makes only the sex required.
            Recusa("Como o Número da cria foi informado então o campo de Sexo da cria é obrigatório!", () => partos.validaDadosPartoCria(null, "403", ""));
            // Exactly one birth today: the one from the first insertion.
            var parto = partos.FindAllByFazendaAndData(_faz, _hoje).Single();
            parto.NumCria1 = "403";
            parto.SexoCria1 = "F";
            parto.PesoCria1 = 35;
            // Saved through a new service instance. The read below uses the first instance and
            // must see the change from the database.
            Servico<IPartoService>("parto").Save(parto, DataOperation.Update);
            parto = partos.FindAllByFazenda(_faz).Single();
            // TipoParto is stored as the text Normal, the name of the enum value passed earlier.
            Assert.Equal(("Normal", "403", 35m, 4.5m), (parto.TipoParto, parto.NumCria1, parto.PesoCria1, parto.Ecc));

            var secagens = Servico<ISecagemService>("secagem");
            // The drying-off reason is passed as the enum's name and read back as the text Rotina.
            Aceita(() => secagens.insereSecagem(_faz, "401", null, _hoje, MotivoSecagem.Rotina.ToString()));
            Recusa(Numero, () => secagens.insereSecagem(_faz, " ", null, _hoje, "Rotina"));
            Recusa("Motivo de secagem é um campo obrigatório!", () => secagens.insereSecagem(_faz, "402", null, _hoje, ""));
            Assert.Equal("Rotina", secagens.FindAllByFazendaAndData(_faz, _hoje).Single().MotivoSecagem);
            Assert.Single(secagens.FindAllByFazenda(_faz));

            var animais = Servico<IAnimalService>("animal");
            // Saved with UIDCategoria 5. FindByBrincoMamandoAndFazenda returns it before weaning
            // and null after it.
            animais.Save(new Animal { UIDFazenda = _faz, Numero = "501", UIDCategoria = 5, TipoAnimal = "A", Sexo = "F" }, DataOperation.Insert);
            var bezerra = animais.FindByBrincoMamandoAndFazenda("501", _faz);
            var desmamas = Servico<IDesmamaService>("desmama");
            Aceita(() => desmamas.validaDadosDesmama(_faz, "501", _hoje, -1));
            desmamas.insereDesmama(_faz, "501", _hoje, "desmama");
            // After this call the Mamando lookup no longer finds 501, and the plain lookup shows
            // 180 as its last weight.
            Servico<IAnimalService>("animal").atualizaAnimalDesmama(_faz, bezerra.UID, "501", null, "Em crescimento", "F", "A", 5, _hoje, 180, 0.7m);
            Assert.Null(animais.FindByBrincoMamandoAndFazenda("501", _faz));
            Assert.Equal(180m, animais.FindByBrincoAndFazenda("501", _faz).UltimoPeso);
            // The weaning inserted above makes the same day a duplicate for 501.
            Recusa("Já existe um lançamento de desmama para esse animal, na data informada!", () => desmamas.validaDadosDesmama(_faz, "501", _hoje, -1));
            Recusa(Futura, () => desmamas.validaDadosDesmama(_faz, "502", _hoje.AddDays(1), -1));
            Aceita(() => desmamas.validaDadosDesmama(_faz, "502", _hoje.AddHours(17), -1));
        }

        [Fact]
        public void Aplicacao_GravaListaEValidaPorProduto()
        {
            var vacina = new Produto { UIDFazenda = _faz, Nome = "Vacina" };
            var vermifugo = new Produto { UIDFazenda = _faz, Nome = "Vermífugo" };
            // Save fills each product's UID, which the lookups and the order check below use.
            Servico<IProdutoService>("produto").Save(vacina, DataOperation.Insert);
            Servico<IProdutoService>("produto").Save(vermifugo, DataOperation.Insert);
            var servico = Servico<IAplicacaoService>("aplicacao");
            // insereAplicacao validates and inserts in one call: a dose of 5 of the first product
            // for animal 601.
            Aceita(() => servico.insereAplicacao(_faz, vacina, 5, "601", null, _hoje));
            Recusa(Numero, () => servico.insereAplicacao(_faz, vacina, 5, "", null, _hoje));
            Recusa("Escolha um produto para a aplicação", () => servico.insereAplicacao(_faz, null, 5, "602", null, _hoje));
            // Same product, animal and day: duplicate.
            Recusa("Já existe uma aplicação para esse animal, na data informada!", () => servico.insereAplicacao(_faz, vacina, 5, "601", null, _hoje));
            // A second product for the same animal and day is accepted, so the duplicate check is
            // per product.
            Aceita(() => servico.insereAplicacao(_faz, vermifugo, 10, "601", null, _hoje));
            Recusa(Futura, () => servico.insereAplicacao(_faz, vacina, 5, "602", null, _hoje.AddDays(1)));
            // Only validates, with -1 as the current record UID; nothing is saved for 602.
            Aceita(() => servico.validaDadosAplicacao(_faz, vacina, 5, "602", _hoje.AddHours(17), -1));
            // A null dose is refused with the dose message.
            Recusa(Dose, () => servico.insereAplicacao(_faz, vacina, null, "602", null, _hoje));
            // Two applications today, listed by product in the order they were inserted.
            Assert.Equal(new[] { vacina.UID, vermifugo.UID }, servico.FindAllByFazendaAndData(_faz, _hoje).Select(a => a.UIDProduto));
            Assert.NotNull(servico.GetAplicaByBrincoAndFazenda(_faz, "601", _hoje));

            // Editing reloads the product by its id (broker's produto.service): an unknown one is refused.
            var aplicacao = servico.FindAllByFazenda(_faz).First();
            // On edit, a dose of zero counts as missing.
            aplicacao.Dose = 0;
            // editaAplicacao is reached through the concrete AplicacaoService rather than the
            // interface, hence the cast.
            Recusa(Dose, () => ((AplicacaoService)Servico<IAplicacaoService>("aplicacao")).editaAplicacao(aplicacao));
            aplicacao.Dose = 7;
            // No product has this UID in the new database, so reloading the product finds none.
            aplicacao.UIDProduto = 999;
            Recusa("Escolha um produto para a aplicação", () => ((AplicacaoService)Servico<IAplicacaoService>("aplicacao")).editaAplicacao(aplicacao));
            aplicacao.UIDProduto = vacina.UID;
            Aceita(() => ((AplicacaoService)Servico<IAplicacaoService>("aplicacao")).editaAplicacao(aplicacao));
            // Dose 7, read through a new instance, shows the edit reached the database.
            Assert.Equal(7m, Servico<IAplicacaoService>("aplicacao").FindAllByFazenda(_faz).First().Dose);
        }

        [Fact]
        public void Animais_ListasPorCategoriaEPorBrinco()
        {
            var servico = Servico<IAnimalService>("animal");
            // Local helper that saves an animal of _faz with only the fields these lists filter
            // on.
            void Inclui(string numero, int? categoria, string tipo = "A", int? produtivo = null, string brinco = null, DateTime? baixa = null)
            {
                servico.Save(new Animal { UIDFazenda = _faz, Numero = numero, UIDCategoria = categoria, TipoAnimal = tipo, UIDProdutivo = produtivo, BrincoEletronico = brinco, DataBaixa = baixa }, DataOperation.Insert);
            }
            // Seven animals. V2 and V1 share category 7 and differ in UIDProdutivo, S1 has
            // TipoAnimal S and no category, and X1 carries a DataBaixa.
            Inclui("V2", 7, produtivo: 4, brinco: "982000000000002");
            Inclui("V1", 7, produtivo: 3);
            Inclui("N1", 6);
            Inclui("T1", 2, brinco: "982000000000009");
            Inclui("S1", null, "S");
            Inclui("B1", 1);
            Inclui("X1", 7, baixa: _hoje);

            // Sorted by number and without X1. The animal with a DataBaixa is missing from every
            // list and lookup below; only FindAll still returns it.
            Assert.Equal("B1,N1,S1,T1,V1,V2", Numeros(servico.FindAllByFazenda(_faz)));
            // Only S1 and T1 come back as reprodutores.
            Assert.Equal("S1,T1", Numeros(servico.FindReprodutorAllByFazenda(_faz)));
            // Only S1, the animal saved with TipoAnimal S.
            Assert.Equal("S1", Numeros(servico.FindAllReprodutorByFazendaBySemen(_faz)));
            // Every listed animal except S1.
            Assert.Equal("B1,N1,T1,V1,V2", Numeros(servico.FindAnimalAllByFazenda(_faz)));
            // Of the two category-7 animals in the lists, only V2, the one with UIDProdutivo 4.
            Assert.Equal("V2", Numeros(servico.FindMatrizLactacaoAllByFazenda(_faz)));
            // N1, V1 and V2: the animals in categories 6 and 7.
            Assert.Equal("N1,V1,V2", Numeros(servico.FindMatrizAllByFazenda(_faz)));
            Assert.Equal("B1", Numeros(servico.FindMamandoByFazenda(_faz)));
            // Six animals: all but X1, with S1 counted.
            Assert.Equal(6, servico.findAnimalByFazenda(_faz).Count);
            Assert.Equal("T1", servico.FindReprodutorByNumeroAndFazenda("T1", _faz).Numero);
            // V1 is not a reprodutor, so this lookup returns null rather than any animal with that
            // number.
            Assert.Null(servico.FindReprodutorByNumeroAndFazenda("V1", _faz));
            Assert.Equal("T1", servico.FindReprodutorByBrincoEletronicoAndFazenda("982000000000009", _faz).Numero);
            Assert.Equal("V2", servico.FindByBrincoEletronicoAndFazenda("982000000000002", _faz).Numero);
            Assert.Equal("V1", servico.FindByBrincoAndFazenda("V1", _faz).Numero);
            Assert.Null(servico.FindByBrincoAndFazenda("X1", _faz));
            // The UID lookup finds an active animal. The next line shows it returns null for X1,
            // even though FindAll still lists X1.
            Assert.Equal("V1", servico.FindByUId((int)servico.FindByBrincoAndFazenda("V1", _faz).UID).Numero);
            Assert.Null(servico.FindByUId((int)servico.FindAll().Single(a => a.Numero == "X1").UID));
            // An empty number finds nothing.
            Assert.Null(servico.FindByBrincoAndFazenda("", _faz));
        }

        [Fact]
        public void Animais_InseridosPeloComboComACategoriaPerguntada()
        {
            // The combo's list. Each successful insertion adds the new animal to it, which the
            // count of four below checks.
            var lista = new List<object>();
            var servico = Servico<IAnimalService>("animal");
            // Semen entry asks no category, so no box is shown.
            servico.InsereSemenByCombo(new ComboAux { lista = lista, valorRef = "S9" });
            Assert.Equal("S", Assert.IsType<Animal>(lista.Single()).TipoAnimal);

            // The full insertion offers six categories. Choosing Reprodutor makes T9 a male with
            // UIDCategoria 2, as checked below.
            Assert.Equal(new[] { "Matriz", "Novilha", "Reprodutor", "Fêmea mamando", "Macho mamando", "Macho em crescimento" },
                Responde("Reprodutor", () => servico.InsereAnimal(new ComboAux { lista = lista, valorRef = "T9", valorBrinco = "982000000000099" })));
            // The diagnosis/birth combo offers only the first two categories.
            Assert.Equal(new[] { "Matriz", "Novilha" }, Responde("Novilha", () => servico.InsereMatrizDiagnosticoPartoByCombo(new ComboAux { lista = lista, valorRef = "N9" })));
            Responde("Matriz", () => servico.InsereMatrizInseminacaoByCombo(new ComboAux { lista = lista, valorRef = "V9" }));
            // The box is closed without a choice, so V8 is never saved.
            Responde(null, () => servico.InsereMatrizInseminacaoByCombo(new ComboAux { lista = lista, valorRef = "V8" }));
            int antes = _ui.Messages.Count;
            // A 21-character number: even with a category chosen, one length warning is shown and
            // nothing is saved.
            Responde("Matriz", () => servico.InsereAnimal(new ComboAux { lista = lista, valorRef = new string('9', 21) }));
            Assert.Equal(new[] { "O campo número do animal não pode ser superior a 20 caracteres." }, _ui.Messages.Skip(antes));

            var novo = Servico<IAnimalService>("animal");
            // S9, T9, N9 and V9. The cancelled V8 and the over-long number were not added.
            Assert.Equal(4, lista.Count);
            var touro = novo.FindReprodutorByBrincoEletronicoAndFazenda("982000000000099", _faz);
            Assert.Equal(("T9", "M", 2), (touro.Numero, touro.Sexo, touro.UIDCategoria));
            // Novilha gives UIDCategoria 6 and UIDReprodutivo 4. Matriz, on the next line, gives 7
            // and 1.
            Assert.Equal((6, 4), (novo.FindByBrincoAndFazenda("N9", _faz).UIDCategoria, novo.FindByBrincoAndFazenda("N9", _faz).UIDReprodutivo));
            Assert.Equal((7, 1), (novo.FindByBrincoAndFazenda("V9", _faz).UIDCategoria, novo.FindByBrincoAndFazenda("V9", _faz).UIDReprodutivo));
            Assert.Null(novo.FindByBrincoAndFazenda("V8", _faz));
            Assert.Equal("S9,T9", Numeros(novo.FindReprodutorAllByFazenda(_faz)));
        }

        [Fact]
        public void Referencias_ReprodutoresPessoasProtocolosProdutosRacasEMucos()
        {
            var reprodutores = Servico<IReprodutorService>("reprodutor");
            // Saved out of order; the list below comes back sorted by number.
            reprodutores.InsereReprodutor(_faz, "T02", "982000000000002");
            reprodutores.InsereReprodutor(_faz, "T01", null);
            Assert.Equal(new[] { "T01", "T02" }, reprodutores.FindAllByFazenda(_faz).Select(r => r.Numero));
            // The last listed reprodutor, T02, looked up again by its cdReprodutor.
            Assert.Equal("T02", reprodutores.FindByUId(reprodutores.FindAllByFazenda(_faz).Last().cdReprodutor).Numero);
            var lista = new List<object>();
            // SalvarReprodutor adds to the list only when it saves. An empty list after a
            // 21-character number shows the number was refused.
            Recusa("O campo número do reprodutor não pode ser superior a 20 caracteres.", () =>
            {
                reprodutores.SalvarReprodutor(new Reprodutor { cdFazenda = _faz, Numero = new string('1', 21) }, DataOperation.Insert, lista);
                return lista.Any();
            });
            // Deletes every reprodutor of the farm.
            reprodutores.DeletaReprodutoresByFazenda(_faz);
            Assert.Empty(reprodutores.FindAllByFazenda(_faz));

            var pessoas = Servico<IPessoaService>("pessoa");
            // The combo insertion returns the list with the new person as its only entry.
            var joao = Assert.IsType<Pessoa>(pessoas.InserePessoaByCombo(new ComboAux { lista = new List<object>(), valorRef = "João" }).Single());
            // A person made from the combo is expected to have Inseminador 1 and to belong to the
            // current farm.
            Assert.Equal(("João", 1, _faz), (pessoas.GetById(joao.cdPessoa).Nome, pessoas.GetById(joao.cdPessoa).Inseminador, pessoas.FindAllByFazenda(_faz).Single().cdFazenda));
            pessoas.DeletaPessoasByFazenda(_faz);
            Assert.Empty(pessoas.FindAllByFazenda(_faz));

            var protocolos = Servico<IProtocoloService>("protocolo");
            Assert.Single(protocolos.InsereProtocoloByCombo(new ComboAux { lista = new List<object>(), valorRef = "IATF 3 manejos" }));
            Assert.Equal("IATF 3 manejos", protocolos.FindAllByFazenda(_faz).Single().Descricao);
            protocolos.DeletaProtocolosByFazenda(_faz);
            Assert.Empty(protocolos.FindAllByFazenda(_faz));

            var produtos = Servico<IProdutoService>("produto");
            var semen = new Produto { UIDFazenda = _faz, Nome = "Sêmen Holandês" };
            produtos.Save(semen, DataOperation.Insert);
            // The product is read by two routes: the broker's produto.service with GetById, and
            // the factory method with FindByUId.
            Assert.Equal(("Sêmen Holandês", "Sêmen Holandês"), (produtos.GetById(semen.UID).Nome, ApplicationBroker.Current.CreateProdutoService().FindByUId(semen.UID).Nome));
            // A batch tied to the product, valid for a year from today.
            Servico<ILoteProdutoService>("loteproduto").Save(new LoteProduto { UIDFazenda = _faz, UIDProduto = semen.UID, NumeroLoteProduto = "L-01", DataValidade = _hoje.AddYears(1) }, DataOperation.Insert);
            Assert.Equal("L-01", Servico<ILoteProdutoService>("loteproduto").FindAllByFazenda(_faz).Single().NumeroLoteProduto);
            // Deletes every product of the farm, which empties the product list.
            produtos.DeletaProdutosByFazenda(_faz);
            Assert.Empty(produtos.FindAllByFazenda(_faz));

            var racas = Servico<IRacaService>("raca");
            racas.Save(new Raca { Descricao = "Holandesa", Sigla = "HOL" }, DataOperation.Insert);
            racas.Save(new Raca { Descricao = "Gir", Sigla = "GIR" }, DataOperation.Insert);
            // Breeds come back sorted by description, whatever the insertion order.
            Assert.Equal(new[] { "Gir", "Holandesa" }, racas.FindAll().Select(r => r.Descricao));
            // First() is the breed saved second, whose Sigla is GIR.
            Assert.Equal("GIR", racas.GetById(racas.FindAll().First().UID).Sigla);
            // A null id gives null rather than an exception.
            Assert.Null(racas.GetById(null));
            var mucos = Servico<IMucoService>("muco");
            mucos.Save(new Muco { Descricao = "Translúcido" }, DataOperation.Insert);
            mucos.Save(new Muco { Descricao = "Cristalino" }, DataOperation.Insert);
            // Mucos are sorted by description too.
            Assert.Equal(new[] { "Cristalino", "Translúcido" }, mucos.FindAll().Select(m => m.Descricao));
        }

        [Fact]
        public void ParametrosEUsuarios_LidosAtualizadosEValidados()
        {
            var parametros = ApplicationBroker.Current.CreateParametroService();
            // The version stored by CriaBanco's last step, read as text without a farm.
            Assert.Equal("6", parametros.getParametroValueByChave("versao"));
            var lista = parametros.findParametroByFazenda(_faz);
            var maxPeso = parametros.getParametroByKeyForList(lista, "maxPeso");
            // Key lookup in the loaded list is case-sensitive: maxpeso finds nothing.
            Assert.Null(parametros.getParametroByKeyForList(lista, "maxpeso"));
            maxPeso.Valor = "800";
            // Re-adds a key already in the list. After this and the next addition, the list holds
            // just maxPeso and outro, so maxPeso appears once.
            parametros.AdicionaParametroLista(lista, maxPeso);
            parametros.AdicionaParametroLista(lista, new Parametro { UIDFazenda = _faz, Chave = "outro", Valor = "1" });
            Assert.Equal(new[] { "maxPeso", "outro" }, lista.Select(p => p.Chave));
            // Only the first entry, maxPeso, is written; outro is never stored.
            parametros.UpdateBDParametroList(lista.Take(1).ToList());
            var novo = ApplicationBroker.Current.CreateParametroService();
            // A fresh instance reads 800 back from the database.
            Assert.Equal("800", novo.getParametroValueByChaveAndFazendaID("maxPeso", _faz));
            Assert.Equal(maxPeso.UID, novo.getParametroByFazendaAndValor(_faz, "800").UID);
            // versao belongs to no farm: it is found with a null farm, and asking for it under
            // _faz gives null.
            Assert.Equal("6", novo.getParametroByChaveAndFazendaID("versao", null).Valor);
            Assert.Null(novo.getParametroValueByChaveAndFazendaID("versao", _faz));
            // An unknown key gives null.
            Assert.Null(novo.getParametroValueByChave("inexistente"));
            // A weight equal to the limit passes, and the next call, 0.5 over, is refused.
            Aceita(() => novo.validaParametroPeso(_faz, 800, "800"));
            Recusa(PesoMaximo, () => novo.validaParametroPeso(_faz, 800.5m, "800"));
            // validaDadosPesagem now reads the stored limit of 800, so 900 is refused, although
            // 1500 passed under the default parameters.
            Recusa(PesoMaximo, () => Servico<IPesagemService>("pesagem").validaDadosPesagem(_faz, "101", _hoje, 900, -1, null));

            // Saving the same e-mail twice updates the one user: the second token pair wins, and
            // valido is 1.
            Servico<IUsuarioService>("usuario").SalvarUsuario("ana@fazenda.com", "t1", "r1");
            Servico<IUsuarioService>("usuario").SalvarUsuario("ana@fazenda.com", "t2", "r2");
            var ana = Servico<IUsuarioService>("usuario").FindByEmail("ana@fazenda.com");
            Assert.Equal(("t2", "r2", 1), (ana.token, ana.refreshToken, ana.valido));
            Assert.Equal("ana@fazenda.com", Servico<IUsuarioService>("usuario").FindByUId(ana.cdUsuario).email);
            var usuarios = new List<object>();
            // SalvarUsuario adds to the list only when it saves. Without an e-mail it warns, and
            // the list stays empty.
            Recusa("E-mail é um campo obrigatório!", () =>
            {
                Servico<IUsuarioService>("usuario").SalvarUsuario(new Usuario { token = "t", refreshToken = "r" }, DataOperation.Insert, usuarios);
                return usuarios.Any();
            });
            Servico<IUsuarioService>("usuario").SalvarUsuario(new Usuario { email = "rui@fazenda.com", token = "t", refreshToken = "r" }, DataOperation.Insert, usuarios);
            // Two users: the one saved twice and the one just added.
            Assert.Equal(2, Servico<IUsuarioService>("usuario").FindAll().Count);
        }

        [Fact]
        public void Dispositivos_BastaoEBalancaAtivadosDesativadosEValidados()
        {
            // A local function, so each step takes a fresh service from the broker and reads the
            // database again.
            IDispositivoService Dispositivos() => ApplicationBroker.Current.CreateDispositivoService();
            // The new database ships with five devices: three returned by FindAllBastao and two by
            // FindAllBalanca. No bastão is active yet.
            Assert.Equal((5, 3, 2), (Dispositivos().FindAllDispositivos().Count, Dispositivos().FindAllBastao().Count, Dispositivos().FindAllBalanca().Count));
            Assert.Empty(Dispositivos().FindBastaoAtivo());
            var bastao = Dispositivos().FindBastaoModelo("Bastão Trutest");
            var balanca = Dispositivos().FindBalancaModelo("Balança TruTest XR 5000");
            // Assigning a port activates a device: after these two calls, each one is the single
            // active device of its kind.
            Dispositivos().atualizaDispositivoBastao(bastao, "/dev/ttyUSB0");
            Dispositivos().atualizaDispositivoBalanca(balanca, "/dev/ttyS1");
            Assert.Equal("Bastão Trutest", Dispositivos().FindBastaoAtivo().Single().ModeloEquipamento);
            Assert.Equal(balanca.UID, Dispositivos().FindBalancaAtivo().Single().UID);
            Assert.Equal(bastao.UID, Dispositivos().FindDispositivoPorPortaComAtiva("/dev/ttyUSB0").UID);

            // A port that does not open: the device loses its port, as DispositivosCOM does it.
            Dispositivos().desativaDispositivos(Dispositivos().FindByUId(bastao.UID), bastao.UID);
            // With its port removed, the bastão is no longer found on that port.
            Assert.Null(Dispositivos().FindDispositivoPorPortaComAtiva("/dev/ttyUSB0"));
            // An empty port deactivates the balança but keeps its stored PortName, as the next
            // assertion checks.
            Dispositivos().atualizaDispositivoBalanca(Dispositivos().FindByUId(balanca.UID), "");
            Assert.Empty(Dispositivos().FindBalancaAtivo());
            Assert.Equal("/dev/ttyS1", Dispositivos().FindByUId(balanca.UID).PortName);

            // A device without a model is refused with the model message.
            Recusa("Modelo do bastão é um campo obrigatório.", () => Dispositivos().ValidaDadosDispositivo(new Dispositivo { PortName = "/dev/ttyUSB1" }));
            // Without a port, SalvarDispositivo warns and saves nothing, so the FindAllBastao
            // count stays at three.
            Recusa("Porta COM é um campo obrigatório.", () =>
            {
                Dispositivos().SalvarDispositivo(new Dispositivo { ModeloEquipamento = "Bastão Allflex", Tipo = "bastao" }, DataOperation.Insert);
                return Dispositivos().FindAllBastao().Count > 3;
            });
            // A new active bastão with a port. The count goes from three to four, and back to
            // three after the delete.
            Dispositivos().SalvarDispositivo(new Dispositivo { ModeloEquipamento = "Bastão Allflex", PortName = "/dev/ttyUSB1", Tipo = "bastao", Status = 1 }, DataOperation.Insert);
            var novo = Dispositivos().FindDispositivoPorPortaComAtiva("/dev/ttyUSB1");
            Assert.Equal(4, Dispositivos().FindAllBastao().Count);
            Dispositivos().DeletaDispositivo(novo.UID);
            Assert.Equal(3, Dispositivos().FindAllBastao().Count);
        }
    }
}
