using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using Galrovik;
using Galrovik.Data;
using Selsato.Coletor.Constantes;
using Selsato.Coletor.Controller;

namespace Selsato.Coletor.Exemplo
{
    /// <summary>
    /// Uses the Coletor's services as its screens do: makes the database, chooses a farm, records
    /// a weighing (arguments: animal number and weight) and lists the farm's unsent weighings.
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
            ColetorEnviroment.Current.FazendaCorrente = fazendas.First();
            var fazenda = ColetorEnviroment.Current.FazendaCorrente;
            Console.WriteLine("Fazenda corrente: {0} (peso máximo {1} kg)", fazenda.Nome, parametroService.getParametroValueByChaveAndFazendaID("maxPeso", fazenda.UID));

            string numero = args.Length > 0 ? args[0] : "101";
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
        /// Creates the database from Coletor.sql (version 1) and upgrades it to version 6 with the
        /// steps of VersoesBanco, each in its own transaction with the new version number, as the
        /// Coletor's AtualizaVersaoBanco does.
        /// </summary>
        static void CriaBanco()
        {
            File.Delete(ConstantesApp.pathDB);
            using (var conn = new SQLiteConnection("Data Source=" + ConstantesApp.pathDB + ";Version=3;"))
            {
                conn.Open();
                conn.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Coletor.sql")));
                for (int versao = 2; versao <= 6; versao++)
                {
                    using (var transaction = conn.BeginTransaction())
                    {
                        var command = conn.CreateCommand();
                        typeof(VersoesBanco).GetMethod("atualizaVersao" + versao).Invoke(new VersoesBanco(), new object[] { command });
                        command.CommandText = "UPDATE Parametro SET valor = @valor WHERE chave = 'versao'";
                        command.Parameters.AddWithValue("@valor", versao.ToString());
                        command.ExecuteNonQuery();
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Adds a farm with its Parametro rows taken from the defaults of ParametroOrigem.
        /// </summary>
        static void IncluiFazenda(string nome)
        {
            var fazenda = new Fazenda { Nome = nome };
            ApplicationBroker.Current.Create<IFazendaService>("fazenda.service").Save(fazenda, DataOperation.Insert);
            var parametroService = ApplicationBroker.Current.CreateParametroService();
            foreach (var origem in ApplicationBroker.Current.Create<IParametroOrigemService>("parametroorigem.service").FindAll())
                parametroService.Save(new Parametro { UIDFazenda = fazenda.UID, Chave = origem.Chave, Valor = origem.ValorDefault }, DataOperation.Insert);
        }
    }
}
