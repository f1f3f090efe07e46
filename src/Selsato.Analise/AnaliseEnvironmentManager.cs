/*
 * Process-wide singleton that holds the current environment and loads the environment list from
 * the ambiente service on first request. It keeps that list until ResetAmbientes clears both the
 * list and the current choice.
 */
namespace Selsato.Analise
{
    public class AnaliseEnvironmentManager
    {
        private Ambiente _ambienteCorrente;
        private Ambiente[] _ambientes;

        private AnaliseEnvironmentManager()
        {
        }

        static AnaliseEnvironmentManager SCurrent = new AnaliseEnvironmentManager();

        public static AnaliseEnvironmentManager Current
        {
            get
            {
                return SCurrent;
            }
        }

        /// <summary>
        /// Requires a current environment with a farm; after ResetAmbientes AmbienteCorrente is
        /// null, so reading this throws.
        /// </summary>
        public static int UIDFazendaCorrente
        {
            get
            {
                return Current.AmbienteCorrente.Fazenda.UID;
            }
        }

        public Ambiente AmbienteCorrente
        {
            get
            {
                return _ambienteCorrente;
            }

            set
            {
                _ambienteCorrente = value;
            }
        }

        public Ambiente[] GetAmbientes()
        {
            // The first call fetches the list, and later calls return the same array, so anything
            // new from the service appears only after ResetAmbientes.
            if (_ambientes == null)
            {
                _ambientes = Galrovik.ApplicationBroker.Current.CreateAmbienteService().GetAmbientes();
            }
            return _ambientes;
        }

        public void ResetAmbientes()
        {
            _ambientes = null;
            _ambienteCorrente = null;
        }
    }
}
