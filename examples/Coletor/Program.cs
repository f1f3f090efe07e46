using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using DevExpress.XtraEditors;
using Galrovik;
using Galrovik.Data;
using Selsato.Coletor.Constantes;
using Selsato.Coletor.Controller;

namespace Selsato.Coletor.Exemplo
{
    /// <summary>
    /// Uses the Coletor's services as its screens do: makes the database and upgrades it, chooses a
    /// farm, searches the animal (argument: the number typed), records its weighing (argument: the
    /// weight) and lists the farm's unsent weighings.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            CriaBanco();
            var parametroService = ApplicationBroker.Current.CreateParametroService();
            Console.WriteLine("Banco de dados: {0} (versão {1})", ConstantesApp.pathDB, parametroService.getParametroValueByChaveAndFazendaID("versao", null));

            // The farms come from the web platform; here two are added with their parameters.
            IncluiFazenda("Fazenda Santa Rita");
            IncluiFazenda("Fazenda Boa Vista");
            var fazendaService = ApplicationBroker.Current.Create<IFazendaService>("fazenda.service");
            var fazendas = fazendaService.FindAll();
            Console.WriteLine("Fazendas ({0}): {1}", fazendaService.GetTotalFazendas(), string.Join(", ", fazendas.Select(f => f.Nome)));
            ColetorEnvironment.Current.FazendaCorrente = fazendas.First();
            var fazenda = ColetorEnvironment.Current.FazendaCorrente;
            Console.WriteLine("Fazenda corrente: {0} (peso máximo {1} kg)", fazenda.Nome, parametroService.getParametroValueByChaveAndFazendaID("maxPeso", fazenda.UID));

            // The search the weighing screen opens from the animal's number: what is typed filters
            // the farm's animals, Enter takes the chosen one, Esc keeps the number typed.
            var animalService = ApplicationBroker.Current.CreateAnimalService();
            var campoNumero = new TextEdit { Text = args.Length > 0 ? args[0] : "10" };
            new PesquisaAnimal(animalService.FindAllByFazenda, campoNumero, animalService.InsereAnimal).btnPesquisarNumero_Click();
            string numero = campoNumero.Text;
            Console.WriteLine("Animal: {0}", numero);
            decimal peso = args.Length > 1 ? decimal.Parse(args[1], CultureInfo.InvariantCulture) : 412.5m;
            var pesagemService = ApplicationBroker.Current.Create<IPesagemService>("pesagem.service");
            // A value the Coletor refuses is told in its warning box.
            if (pesagemService.validaDadosPesagem(fazenda.UID, numero, DateTime.Today, peso, -1, null))
            {
                pesagemService.Save(new Pesagem { UIDFazenda = fazenda.UID, Numero = numero, Data = DateTime.Today, Peso = peso }, DataOperation.Insert);
                Console.WriteLine("Pesagem gravada: animal {0}, {1} kg", numero, peso.ToString(CultureInfo.InvariantCulture));
            }

            Console.WriteLine("Pesagens a enviar de {0}:", fazenda.Nome);
            foreach (var pesagem in pesagemService.FindAllByFazenda(fazenda.UID))
                Console.WriteLine("  {0,-6} {1:yyyy-MM-dd} {2,8} kg", pesagem.Numero, pesagem.Data, pesagem.Peso?.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Creates the database from Coletor.sql (version 1) and brings it to version 6 as the
        /// Coletor does, with AtualizaVersaoBanco (past its expiry date it warns first).
        /// </summary>
        static void CriaBanco()
        {
            File.Delete(ConstantesApp.pathDB);
            using (var conn = new SQLiteConnection("Data Source=" + ConstantesApp.pathDB + ";Version=3;"))
            {
                conn.Open();
                conn.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Coletor.sql")));
            }
            // On its own UI thread, as the tests run it: past the expiry date AtualizarBanco calls
            // Application.Exit, which under Mono leaves a quit message to the first UI thread even
            // when no message loop runs (.NET then sends none), so the next dialog of that thread
            // would close at once.
            var atualizacao = new Thread(new AtualizaVersaoBanco().AtualizarBanco);
            atualizacao.SetApartmentState(ApartmentState.STA);
            atualizacao.Start();
            atualizacao.Join();
        }

        /// <summary>
        /// Adds a farm with its Parametro rows taken from the defaults of ParametroOrigem, and its
        /// animals.
        /// </summary>
        static void IncluiFazenda(string nome)
        {
            var fazenda = new Fazenda { Nome = nome };
            ApplicationBroker.Current.Create<IFazendaService>("fazenda.service").Save(fazenda, DataOperation.Insert);
            var parametroService = ApplicationBroker.Current.CreateParametroService();
            foreach (var origem in ApplicationBroker.Current.Create<IParametroOrigemService>("parametroorigem.service").FindAll())
                parametroService.Save(new Parametro { UIDFazenda = fazenda.UID, Chave = origem.Chave, Valor = origem.ValorDefault }, DataOperation.Insert);
            var animalService = ApplicationBroker.Current.CreateAnimalService();
            foreach (var (numeroAnimal, nomeAnimal, categoria) in new[] { ("101", "Mimosa", "Vaca"), ("102", "Estrela", "Vaca"), ("210", "Boneca", "Novilha") })
                animalService.Save(new Animal { UIDFazenda = fazenda.UID, Numero = numeroAnimal, Nome = nomeAnimal, Categoria = categoria, TipoAnimal = "A" }, DataOperation.Insert);
        }
    }
}
