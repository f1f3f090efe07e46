/*
 * Typed factories for the collector's services, each resolving a fixed key through broker.Create.
 * InseminacaoService gets its settings service and AplicacaoService its product service through
 * these calls.
 */
namespace Selsato.Coletor
{
    /// <summary>
    /// Typed factories over the broker. Each key must match the name the component is registered
    /// under.
    /// </summary>
    public static class ApplicationBrokerExtension
    {
        public static IParametroService CreateParametroService(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<IParametroService>("parametro.service");
        }

        public static IAnimalService CreateAnimalService(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<IAnimalService>("animal.service");
        }

        public static IDispositivoService CreateDispositivoService(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<IDispositivoService>("dispositivo.service");
        }

        /// <summary>
        /// editaAplicacao resolves this service to reload the product by its UID before validation.
        /// </summary>
        public static IProdutoService CreateProdutoService(this Galrovik.ApplicationBroker broker)
        {
            return broker.Create<IProdutoService>("produto.service");
        }
    }
}
