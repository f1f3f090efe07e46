/*
 * Extension methods on ApplicationBroker that resolve the extractor service, the execution-info
 * service and the executor command by fixed registration keys through broker.Create<T>, typed to
 * their interfaces.
 */
using Galrovik;

namespace Selsato.Analise.Extrator {
    public static class ApplicationBrokerExtension {

        public static IExtratorService CreateExtratorService(this ApplicationBroker broker) {
            return broker.Create<IExtratorService>("extrator.service");
        }

        public static IExecucaoInfoService CreateExecucaoInfoService(this ApplicationBroker broker) {
            return broker.Create<IExecucaoInfoService>("execucaoInfo.service");
        }

        public static IExecutorCommand CreateExecutorCommand(this ApplicationBroker broker) {
            return broker.Create<IExecutorCommand>("executor.command");
        }

    }
}
