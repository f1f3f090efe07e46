/*
 * Configures the Animal entity so that UID is its primary key.
 */
using System.Data.Entity.ModelConfiguration;

namespace Selsato.Analise
{
    public class AnimalConfiguration : EntityTypeConfiguration<Animal>
    {
        public AnimalConfiguration()
        {
            this.HasKey(a => a.UID);
        }
    }
}
