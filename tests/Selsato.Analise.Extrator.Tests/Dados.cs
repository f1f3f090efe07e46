using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Galrovik;

namespace Selsato.Analise.Extrator.Tests
{
    /// <summary>
    /// The data directory of the tests (the DataDirectory setting), laid out as the installer
    /// leaves it, and farm files made from the Selsato Desktop stand-in.
    /// </summary>
    static class Dados
    {
        public static string Pasta { get { return ApplicationEnvironment.Current.GetDataDirectory(); } }

        public static void Reset()
        {
            if (Directory.Exists(Pasta))
                Directory.Delete(Pasta, true);
            Directory.CreateDirectory(Path.Combine(Pasta, "extrator"));
            Directory.CreateDirectory(Path.Combine(Pasta, "corrompidos"));
            foreach (var db in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates"), "*.db"))
                File.Copy(db, Path.Combine(Pasta, Path.GetFileName(db)));
        }

        /// <summary>
        /// A farm file in the data directory, built with isql-fb from stubs/selsato-desktop/fazenda.sql.
        /// </summary>
        public static string CriarFazenda(string nome)
        {
            var arquivo = Path.Combine(Pasta, nome);
            var isql = Process.Start(new ProcessStartInfo("isql-fb", "-q") { RedirectStandardInput = true, UseShellExecute = false });
            isql.StandardInput.Write($"CREATE DATABASE '{arquivo}' USER 'SYSDBA';\n{File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fazenda.sql"))}");
            isql.StandardInput.Close();
            isql.WaitForExit();
            if (isql.ExitCode != 0 || !File.Exists(arquivo))
                throw new Exception("isql-fb não criou " + arquivo);
            return arquivo;
        }

        /// <summary>
        /// Puts the manager's address at a free local port into the Extrator's config beside the
        /// tests and into a copy of the tests' config for the Analise side; returns the copy.
        /// </summary>
        public static string ConfigurarEndereco()
        {
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            var uri = $"net.tcp://127.0.0.1:{((IPEndPoint)livre.LocalEndpoint).Port}/";
            livre.Stop();
            var analise = Path.Combine(Pasta, "analise.config");
            var extrator = ApplicationEnvironment.Current.GetExtratorPath() + ".config";
            foreach (var (origem, destino) in new[] { (AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, analise), (extrator, extrator) })
            {
                var xml = new XmlDocument();
                xml.Load(origem);
                ((XmlElement)xml.SelectSingleNode("/configuration/appSettings/add[@key='UriExtratorServiceManager']")).SetAttribute("value", uri);
                xml.Save(destino);
            }
            return analise;
        }

        public static bool Esperar(Func<bool> condicao)
        {
            for (var i = 0; i < 120 && !condicao(); i++)
                Thread.Sleep(500);
            return condicao();
        }

        public static SQLiteConnection Sqlite(string nome)
        {
            var conexao = new SQLiteConnection("Data Source=" + Path.Combine(Pasta, nome));
            conexao.Open();
            return conexao;
        }

        public static DataRowCollection Select(IDbConnection conexao, string sql)
        {
            using (var cmd = conexao.CreateCommand())
            {
                cmd.CommandText = sql;
                var tabela = new DataTable();
                using (var reader = cmd.ExecuteReader())
                    tabela.Load(reader);
                return tabela.Rows;
            }
        }

        public static void Executar(IDbConnection conexao, string sql)
        {
            using (var cmd = conexao.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// The Analise app's side of the manager: an ExtratorManagerClient in an AppDomain of its own,
    /// whose config names the manager's address at a free port (a running domain's settings can't
    /// be changed).
    /// </summary>
    public class Analise : MarshalByRefObject, IExtratorManagerCallback
    {
        readonly ExtratorManagerClient _cliente;
        readonly List<ExtratorServiceStatus> _avisos = new List<ExtratorServiceStatus>();

        public static Analise Criar(string config, out AppDomain dominio)
        {
            dominio = AppDomain.CreateDomain("Analise", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            return (Analise)dominio.CreateInstanceAndUnwrap(typeof(Analise).Assembly.FullName, typeof(Analise).FullName);
        }

        public Analise()
        {
            _cliente = new ExtratorManagerClient(this);
        }

        public ExtratorServiceStatus GetStatus() { return _cliente.GetStatus(); }

        public ExtratorServiceStatus Toggle() { return _cliente.Toggle(); }

        public void InitCallback() { _cliente.InitCallback(); }

        public void OnAtualizaStatus(ExtratorServiceStatus novoStatus)
        {
            lock (_avisos)
                _avisos.Add(novoStatus);
        }

        public ExtratorServiceStatus[] Avisos
        {
            get { lock (_avisos) return _avisos.ToArray(); }
        }

        /// <summary>
        /// Runs the Extrator program ("Selsato.Analise.Extrator.WinService.exe app") in this domain.
        /// </summary>
        public void IniciarExtrator()
        {
            new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(ApplicationEnvironment.Current.GetExtratorPath(), new[] { "app" })) { IsBackground = true }.Start();
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
