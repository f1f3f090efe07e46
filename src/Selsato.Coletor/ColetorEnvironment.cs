namespace Selsato.Coletor
{
    /// <summary>
    /// Process-wide singleton holding the farm the collector works on.
    /// </summary>
    public class ColetorEnvironment
    {
        private ColetorEnvironment()
        {
        }

        static ColetorEnvironment SCurrent = new ColetorEnvironment();

        public static ColetorEnvironment Current
        {
            get
            {
                return SCurrent;
            }
        }

        public Fazenda FazendaCorrente { get; set; }
    }
}
