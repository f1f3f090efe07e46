using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Galrovik;

namespace Selsato.Analise.Tests
{
    /// <summary>
    /// The Extrator tests' part of the data directory helpers (the rest: Selsato.Analise.Tests/Dados.cs).
    /// </summary>
    static partial class Dados
    {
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
    }
}

namespace Selsato.Analise.Extrator.Tests
{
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

        public void TryFinish() { _cliente.TryFinish(); }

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
