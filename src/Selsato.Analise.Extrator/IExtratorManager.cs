/*
 * WCF duplex contract: a status query, a toggle returning a status, and a one-way InitCallback
 * answered through IExtratorManagerCallback.
 */
using System.ServiceModel;

namespace Selsato.Analise.Extrator
{
    [ServiceContract(
            CallbackContract = typeof(IExtratorManagerCallback)
        )]
    public interface IExtratorManager
    {
        [OperationContract()]
        ExtratorServiceStatus GetStatus();

        [OperationContract()]
        ExtratorServiceStatus Toggle();

        [OperationContract(IsOneWay = true)]
        void InitCallback();
    }
}
