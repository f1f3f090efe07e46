/*
 * Indicator with a code, a name and an optional data-source UID; Source loads that source from the
 * indicator service on first read and caches it.
 */
namespace Selsato.Analise
{
    public class IndicadorBase
    {
        FonteDados _source = null;

        public int UID { get; set; }

        public int? UIDSource { get; set; }

        public FonteDados Source 
        {
            get
            {
                if (_source == null)
                {
                    // Without UIDSource, Source stays null and is checked again on every read; a
                    // null from the service is also retried.
                    if (UIDSource.HasValue)
                    {
                        _source = Galrovik.ApplicationBroker.Current.CreateIndicadorService().GetSourceByUid(UIDSource.Value);
                    }
                }
                return _source;
            }
        }
        
        public string Codigo { get; set; }
        
        public string Nome { get; set; }
    }
}
