/*
 * Keeps a connection to the extractor service and starts or stops the extractor process behind it.
 * All service calls go through one inner client that is created on first use. After a failed call
 * the inner client is dropped, so the next access builds a new one with the same callback.
 * TryReconnect and TryFinish each run a background thread, and each one interrupts the other's
 * thread before it starts.
 */
using Galrovik;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Selsato.Analise.Extrator
{
    public class ExtratorManagerClient
    {
        /// <summary>
        /// Created by the InnerExtratorManagerClient property and set to null by FinalizeClient.
        /// Nothing is ever disposed or unsubscribed here.
        /// </summary>
        InnerExtratorManagerClient _extratorManagerClient;
        IExtratorManagerCallback _callBack;
        /// <summary>
        /// Each thread field is non-null only while its loop runs. Each loop clears its own field
        /// when it exits, so a later call can start the loop again.
        /// </summary>
        Thread _threadReconnect;
        Thread _threadFinish;
        void FinalizeClient()
        {
            _extratorManagerClient = null;
        }
        InnerExtratorManagerClient InnerExtratorManagerClient
        {
            get
            {
                if (_extratorManagerClient == null)
                {
                    _extratorManagerClient = new InnerExtratorManagerClient(_callBack);
                    _extratorManagerClient.Faulted += _extratorManagerClient_Faulted;
                }
                return _extratorManagerClient;
            }
        }
        private void _extratorManagerClient_Faulted(object sender, EventArgs e)
        {
            if (Faulted != null)
                Faulted(sender, e);
        }

        public ExtratorManagerClient(IExtratorManagerCallback callBack)
        {
            _callBack = callBack;
        }
        public void TryInitChannel()
        {
            InnerExtratorManagerClient.TryInitChannel();
        }
        public event EventHandler Faulted;
        public event EventHandler Connected;

        public void InitCallback()
        {
            this.InnerExtratorManagerClient.InitCallback();
        }
        /// <summary>
        /// Any exception from the service is turned into Desconectado, and the client is dropped.
        /// That is why callers' loops can poll through failures.
        /// </summary>
        public ExtratorServiceStatus GetStatus()
        {
            try
            {
                return this.InnerExtratorManagerClient.GetStatus();
            }
            catch
            {
                FinalizeClient();
                return ExtratorServiceStatus.Desconectado;
            }
        }
        public ExtratorServiceStatus Toggle()
        {
            try
            {
                // When the service is disconnected, toggling starts the reconnect loop instead of
                // calling the service. The status returned is read at once, not after the
                // reconnect finishes.
                if (this.GetStatus() == ExtratorServiceStatus.Desconectado)
                {
                    TryReconnect();
                    return this.GetStatus();
                }

                return this.InnerExtratorManagerClient.Toggle();
            }
            catch (Exception ex)
            {
                // The client is dropped and the exception is rethrown. TryFinish's thread catches
                // it in its general handler.
                FinalizeClient();
                throw ex;
            }
        }

        static string GetExtratorProcessName()
        {
            return System.IO.Path.GetFileNameWithoutExtension(ApplicationEnvironment.Current.GetExtratorPath());
        }
        /// <summary>
        /// Matches by file name without extension. For example, a path ending in tool.exe searches
        /// for processes named tool.
        /// </summary>
        static bool ProcessExecuting()
        {
            return System.Diagnostics.Process.GetProcessesByName(GetExtratorProcessName()).Any();
        }
        static void TryCreateProcess()
        {
            // Checking first keeps the once-per-second reconnect loop from starting a second copy.
            if (!ProcessExecuting())
                Process.Start(ApplicationEnvironment.Current.GetExtratorPath(), "app");
        }
        static void TryFinishProcess()
        {
            if (ProcessExecuting())
                System.Diagnostics.Process.GetProcessesByName(ApplicationEnvironment.Current.GetExtratorProcessName()).FirstOrDefault()?.Kill();
        }
        private void TryReconnect()
        {
            // This stops a pending finish before it can kill the process that the reconnect wants.
            if (_threadFinish != null)
                _threadFinish.Interrupt();
            // Calls made while a reconnect thread exists do nothing.
            if (_threadReconnect == null)
            {
                _threadReconnect = new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            // Each pass makes sure the process exists, then polls. A failed poll
                            // reads as Desconectado, so the loop keeps retrying until it connects
                            // or is interrupted.
                            TryCreateProcess();
                            if (GetStatus() != ExtratorServiceStatus.Desconectado)
                            {
                                // Raised on the background thread, not on the caller's thread.
                                Connected?.Invoke(this, new EventArgs());
                                break;
                            }
                            Thread.Sleep(1000);
                        }
                    }
                    catch (ThreadInterruptedException)
                    {
                        // TryFinish ends the reconnect.
                    }
                    _threadReconnect = null;
                });
                _threadReconnect.Start();
            }
        }

        public void TryFinish()
        {
            if (_threadReconnect != null)
                _threadReconnect.Interrupt();
            if (_threadFinish == null)
            {
                // Toggles only when running, waits until the service leaves Executando, then kills
                // the first process with the extractor's name. A reconnect or a failed Toggle ends
                // it without killing.
                _threadFinish = new Thread(() =>
                {
                    try
                    {
                        ExtratorServiceStatus status = GetStatus();
                        if (status == ExtratorServiceStatus.Executando)
                            status = Toggle();
                        // The status is polled once per second. A failed poll reads as
                        // Desconectado, which also ends the wait and leads to the kill.
                        while (status == ExtratorServiceStatus.Executando)
                        {
                            Thread.Sleep(1000);
                            status = GetStatus();
                        }
                        TryFinishProcess();
                    }
                    catch (ThreadInterruptedException)
                    {
                    }
                    catch (Exception ex)
                    {
                        // Errors other than an interrupt are published, and the field is still
                        // cleared below.
                        ExceptionManager.Publish(ex);
                    }
                    _threadFinish = null;
                });
                _threadFinish.Start();
            }
        }
    }
}
