/*
 * Typed extension methods on Galrovik.ApplicationBroker, one per analysis controller, so callers
 * can write broker.CreateXController() instead of naming a key and a type. Each method passes a
 * fixed string key to broker.Create<T> and returns its result typed as T. Which object comes back
 * is decided by the broker's lookup of that key; these methods add only the key and the type.
 */
using Selsato.Analise.Controller;
using Selsato.Analise.Extrator.Controller;

namespace Selsato.Analise
{
    public static class ApplicationBrokerExtension
    {
        public static IndicadorController CreateIndicadorController(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<IndicadorController>("indicador.controller");
        }

        public static DashboardController CreateDashboardController(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<DashboardController>("dashboard.controller");
        }

        public static IndiceZootecnicoController CreateIndiceZootecnicoController(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<IndiceZootecnicoController>("indicezootecnico.controller");
        }

        public static QualidadeLeiteSaudeUbereController CreateQualidadeLeiteSaudeUbereController(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<QualidadeLeiteSaudeUbereController>("qualidadeleitesaudeubere.controller");
        }      

        public static AmbienteController CreateAmbienteController(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<AmbienteController>("ambiente.controller");
        }

        /// <summary>
        /// ExecucaoInfoController comes from the Extrator namespace imported above. Its key is
        /// mixed case, unlike the lowercase keys beside it, and is passed to Create exactly as
        /// written.
        /// </summary>
        public static ExecucaoInfoController CreateExecucaoInfoController(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<ExecucaoInfoController>("execucaoInfo.controller");
        }
        
        /// <summary>
        /// The returned instance keeps its main view in a field, so Show and then ShowDetalhe must
        /// be called on this same instance for the detail to open inside the panel.
        /// </summary>
        public static PainelDinamicoMatrizesController CreatePainelDinamicoMatrizesController(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<PainelDinamicoMatrizesController>("painelDinamicoMatrizes.controller");
        }
    }
}
