namespace Selsato.Coletor
{
    /// <summary>
    /// Process-wide singleton holding the farm the collector works on.
    /// </summary>
    public class ColetorEnviroment
    {
        private ColetorEnviroment()
        {
        }

        static ColetorEnviroment SCurrent = new ColetorEnviroment();

        public static ColetorEnviroment Current
        {
            get
            {
                return SCurrent;
            }
        }

        public Fazenda FazendaCorrente { get; set; }
    }
}
