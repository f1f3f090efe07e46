using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using Galrovik;

namespace Selsato.Analise.Extrator
{
    /// <summary>
    /// The manager the Extrator hosts: one instance for all clients. Toggle from Parado runs the
    /// pending jobs in the background (ExecutorCommand toggles back when its queue is done), unless
    /// a run is still going; from Executando it answers Parado. Each client that called
    /// InitCallback is told every change.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ExtratorManager : IExtratorManager
    {
        ExtratorServiceStatus _status = ExtratorServiceStatus.Parado;
        readonly List<IExtratorManagerCallback> _callbacks = new List<IExtratorManagerCallback>();
        Thread _execucao;

        public ExtratorServiceStatus GetStatus()
        {
            return _status;
        }

        public ExtratorServiceStatus Toggle()
        {
            lock (_callbacks)
            {
                if (_status == ExtratorServiceStatus.Parado)
                {
                    // A run stopped with Parar goes on to its end, whose Toggle leaves it Parado.
                    if (_execucao == null || !_execucao.IsAlive)
                    {
                        _status = ExtratorServiceStatus.Executando;
                        _execucao = new Thread(Executa) { IsBackground = true };
                        _execucao.Start();
                    }
                }
                else
                {
                    _status = ExtratorServiceStatus.Parado;
                }

                // A client that has gone away is dropped.
                foreach (var callback in _callbacks.ToArray())
                {
                    try
                    {
                        callback.OnAtualizaStatus(_status);
                    }
                    catch
                    {
                        _callbacks.Remove(callback);
                    }
                }
                return _status;
            }
        }

        public void InitCallback()
        {
            lock (_callbacks)
            {
                _callbacks.Add(OperationContext.Current.GetCallbackChannel<IExtratorManagerCallback>());
            }
        }

        /// <summary>
        /// A run that fails before its queue is done is published and the status goes back to
        /// Parado.
        /// </summary>
        void Executa()
        {
            try
            {
                ApplicationBroker.Current.CreateExecutorCommand().Execute(ApplicationEnvironment.Current.GetNumeroJobsParalelo());
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
                if (_status == ExtratorServiceStatus.Executando)
                    Toggle();
            }
        }
    }
}
