using Galrovik.UI.MVC;
using System.Collections.Generic;
using System.Threading;

namespace Selsato.Analise.Extrator.Controller
{
    /// <summary>
    /// Shows the detailed execution status and pushes a summary of the status of the current
    /// environment to observers every 30 seconds.
    /// </summary>
    public class ExecucaoInfoController : Galrovik.UI.MVC.Controller
    {
        private Timer _timer;

        /// <summary>
        /// Starts empty, so the view name must be set from outside before ShowInfoDetalhada is
        /// called.
        /// </summary>
        private string ShowInfoDetalhadaViewName = "";
        private List<IUpdateExecucaoInfoObserver> _observers = new List<IUpdateExecucaoInfoObserver>();
        
        public ExecucaoInfoController()
        {
        }

        public IView ShowInfoDetalhada()
        {
            Ambiente ambiente = AnaliseEnvironmentManager.Current.AmbienteCorrente;
            ExecucaoInfoDetalhada model = Galrovik.ApplicationBroker.Current.CreateExecucaoInfoService().GetExecucaoInfoDetalhada(ambiente);

            return base.Show(ShowInfoDetalhadaViewName, model,ViewStyle.Dialog);
        }
                          


        /// <summary>
        /// Reloads the detailed status for whatever environment is current now and restarts the
        /// given view with it.
        /// </summary>
        public void RefreshModel(IView view)
        {
            Ambiente ambiente = AnaliseEnvironmentManager.Current.AmbienteCorrente;
            ExecucaoInfoDetalhada model = Galrovik.ApplicationBroker.Current.CreateExecucaoInfoService().GetExecucaoInfoDetalhada(ambiente);

            view.Start(this, model);
        }
        public void RegisterUpdateExecucaoInfoObserver(IUpdateExecucaoInfoObserver observer)
        {
            // TickTimer reads the list on a pool thread, so both take its lock.
            lock (_observers)
                _observers.Add(observer);

            //executando uma única vez o serviço para monitorar o status da execução
            if (_timer == null)
            {
                // Due time 0 runs the first check at once; period 30*1000 milliseconds repeats it
                // every 30 seconds. The timer is created only once, for the first observer.
                _timer = new Timer(TickTimer, null, 0, 30*1000);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, not the UI thread, so observers must marshal any UI work
        /// themselves. It reads the current environment on every tick, so switching environments
        /// takes effect on the next poll.
        /// </summary>
        private void TickTimer(object state)
        {
            var execucaoInfoService = Galrovik.ApplicationBroker.Current.CreateExecucaoInfoService();
            var ambiente = AnaliseEnvironmentManager.Current.AmbienteCorrente;

            ExecucaoInfo execucaoInfo = execucaoInfoService.GetExecucaoInfoResumida(ambiente); 
                
            // Observers are only ever added, never removed, so every registered observer keeps
            // receiving updates. They are called on a copy, so one may register meanwhile.
            IUpdateExecucaoInfoObserver[] observers;
            lock (_observers)
                observers = _observers.ToArray();
            foreach (var observer in observers)
            {
                observer.Update(execucaoInfo);
            }
        }




    }
}
