using System;
using System.Threading;

namespace Selsato.Analise.Extrator.Exemplo
{
    /// <summary>
    /// Talks to a running Extrator as Selsato Analise does: reads its status, asks for its
    /// status changes, toggles it and waits until its run is over.
    /// </summary>
    class Program : IExtratorManagerCallback
    {
        readonly ManualResetEvent _parado = new ManualResetEvent(false);

        public void OnAtualizaStatus(ExtratorServiceStatus novoStatus)
        {
            Console.WriteLine("{0:HH:mm:ss} Extrator: {1}", DateTime.Now, novoStatus);
            if (novoStatus == ExtratorServiceStatus.Parado)
                _parado.Set();
        }

        static int Main()
        {
            var programa = new Program();
            var cliente = new ExtratorManagerClient(programa);
            var status = cliente.GetStatus();
            Console.WriteLine("Status: {0}", status);
            if (status == ExtratorServiceStatus.Desconectado)
                return 1;
            cliente.InitCallback();
            Console.WriteLine("Toggle: {0}", cliente.Toggle());
            programa._parado.WaitOne(TimeSpan.FromMinutes(10));
            return 0;
        }
    }
}
