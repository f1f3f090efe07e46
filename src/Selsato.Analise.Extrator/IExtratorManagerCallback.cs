/*
 * One-way callback through which the service pushes status changes to clients.
 */
using System.ServiceModel;

namespace Selsato.Analise.Extrator
{
    public interface IExtratorManagerCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnAtualizaStatus(ExtratorServiceStatus novoStatus);
    }
}
