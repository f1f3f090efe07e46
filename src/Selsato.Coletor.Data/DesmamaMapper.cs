/*
 * Maps Desmama to the Desmama table for Entity Framework 6, with UID as the key in cdDesmama.
 * UIDFazenda, Numero and Data map to cdFazenda, numeroAnimal and dataDesmama.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;
    public class DesmamaMapper : EntityTypeConfiguration<Desmama>
    {
        public DesmamaMapper()
        {
            this.ToTable("Desmama");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("cdDesmama");
            this.Property(x => x.UIDFazenda).HasColumnName("cdFazenda");
            this.Property(x => x.Numero).HasColumnName("numeroAnimal");
            this.Property(x => x.Data).HasColumnName("dataDesmama");
            this.Property(x => x.Observacao).HasColumnName("observacao");
            this.Property(x => x.EnviadoWEB).HasColumnName("enviadoWEB");
        }
    }
}
