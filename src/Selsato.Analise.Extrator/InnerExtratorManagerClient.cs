using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Selsato.Analise.Extrator
{
    /// <summary>
    /// Duplex client for the manager service, over the binding of its address's scheme. The
    /// channel opens lazily and is dropped on fault so the next call reopens it.
    /// </summary>
    public class InnerExtratorManagerClient : DuplexClientBase<IExtratorManager>, IExtratorManager
    {
        public static string Address
        {
            get
            {
                return Galrovik.ApplicationEnvironment.Current.GetUriExtratorServiceManager() + Galrovik.ApplicationEnvironment.Current.GetAdressExtratorServiceManager();
            }
        }

        /// <summary>
        /// The binding of the address's scheme, for the client and the host alike: net.tcp gives
        /// a NetTcpBinding without security, anything else a NetNamedPipeBinding.
        /// </summary>
        public static Binding CreateBinding()
        {
            if (new Uri(Address).Scheme == Uri.UriSchemeNetTcp)
                return new NetTcpBinding(SecurityMode.None);
            return new NetNamedPipeBinding();
        }

        private IExtratorManager _currentChannel;
        private IExtratorManager CurrentChannel
        {
            get
            {
                TryInitChannel();
                return _currentChannel;
            }
        }

        public InnerExtratorManagerClient(IExtratorManagerCallback callBack)
                : base(callBack, CreateBinding(), new EndpointAddress(Address))
        {
        }

        public void TryInitChannel()
        {
            if (_currentChannel == null)
            {
                try
                {
                    // Each reinit opens a new channel, with its handlers, since each fault
                    // aborts the channel.
                    _currentChannel = this.CreateChannel();
                    var channel = (ICommunicationObject)_currentChannel;
                    channel.Faulted += InnerDuplexChannel_Faulted;
                    channel.Opened += InnerChannel_Opened;
                    channel.Open();
                }
                finally
                {
                    // Mono's duplex client leaves an ambient transaction on the thread that makes
                    // and opens it, also when that fails, which the SQLite connections opened
                    // after it would join and keep locked; the programs use no ambient transaction.
                    System.Transactions.Transaction.Current = null;
                }
            }
        }

        private void FinalizeChannel()
        {
            (_currentChannel as ICommunicationObject)?.Abort();
            _currentChannel = null;
        }

        public event EventHandler Faulted;

        void InnerChannel_Opened(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Abort, not Close, because a faulted channel cannot close gracefully.
        /// </summary>
        void InnerDuplexChannel_Faulted(object sender, EventArgs e)
        {
            FinalizeChannel();
            if (Faulted != null)
            {
                Faulted(sender, e);
            }
        }

        public void InitCallback()
        {
            CurrentChannel.InitCallback();
        }

        public ExtratorServiceStatus GetStatus()
        {
            return CurrentChannel.GetStatus();
        }

        public ExtratorServiceStatus Toggle()
        {
            return CurrentChannel.Toggle();
        }
    }
}
