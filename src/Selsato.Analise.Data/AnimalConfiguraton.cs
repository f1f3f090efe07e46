using System.Data.Entity.ModelConfiguration;

namespace Selsato.Analise
{
    public class AnimalConfiguraton : EntityTypeConfiguration<Animal>
    {
        /// <summary>
        /// UID is the key; every other column follows the default conventions.
        /// </summary>
        public AnimalConfiguraton()
        {
            this.HasKey(a => a.UID);
        }
    }
}
