/*
 * Maps the Fazenda entity onto the FAZENDA table, with UID as its CDFAZENDA key.
 */
using System.Data.Entity.ModelConfiguration;

namespace Selsato.Analise
{

    public class FazendaMapper : EntityTypeConfiguration<Fazenda>
    {
        public FazendaMapper()
        {
            this.ToTable("FAZENDA");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("CDFAZENDA");
            this.Property(x => x.Nome).HasColumnName("NOME");
        }
    }
}
