/*
 * Extension methods on the broker give typed factories for the analysis services and repositories,
 * each passing a fixed string key to broker.Create with the interface as type argument. Callers
 * such as AnaliseEnvironmentManager.GetAmbientes and IndicadorBase.Source get their services
 * through these methods instead of naming keys themselves.
 */
namespace Selsato.Analise
{
    /// <summary>
    /// Typed factories over the broker. Each key must match the name the component is registered
    /// under.
    /// </summary>
    public static class ApplicationBrokerExtension
    {
        /// <summary>
        /// This method keeps no instance of its own and asks the broker on every call, so
        /// AnaliseEnvironmentManager caches the environment list itself.
        /// </summary>
        public static IAmbienteService CreateAmbienteService(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<IAmbienteService>("ambiente.service");
        }

        public static IIndicadorService CreateIndicadorService(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<IIndicadorService>("indicador.service");
        }

        public static IGrupoIndicadorService CreateGrupoIndicadorService(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<IGrupoIndicadorService>("grupoindicador.service");
        }

        public static IAmbienteRepository CreateAmbienteRepository(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<IAmbienteRepository>("ambiente.repository");
        }
        
        public static IIndicadorRepository CreateIndicadorRepository(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<IIndicadorRepository>("indicador.repository");
        }

        /// <summary>
        /// Default source service. FonteDados.CreateService resolves its own service by
        /// SourceServiceName instead.
        /// </summary>
        public static ISourceService CreateSourceService(this Galrovik.ApplicationBroker broker)
        {
            // The source keys share the "source.indicador" prefix, and the matrix service below
            // adds ".matriz" to it.
            return broker.Create<ISourceService>("source.indicador.service");
        }

        public static IMatrizSourceService CreateMatrizSourceService(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<IMatrizSourceService>("source.indicador.matriz.service");
        }
    }
}
