using System.Linq;
using System.ServiceModel;
using System.Threading;

namespace Selsato.Analise.Extrator
{
    static class Program
    {
        /// <summary>
        /// With the argument "app" (as the installer and ExtratorManagerClient start it), hosts the
        /// manager at the configured address (UriExtratorServiceManager +
        /// AdressExtratorServiceManager) until the process is ended.
        /// </summary>
        static void Main(string[] args)
        {
            if (args.Contains("app"))
            {
                using (var host = new ServiceHost(new ExtratorManager()))
                {
                    host.AddServiceEndpoint(typeof(IExtratorManager), InnerExtratorManagerClient.CreateBinding(), InnerExtratorManagerClient.Address);
                    host.Open();
                    Thread.Sleep(Timeout.Infinite);
                }
            }
        }
    }
}
