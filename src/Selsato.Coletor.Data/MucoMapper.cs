/*
 * Maps Muco to the Muco table for Entity Framework 6, keyed by UID in cdMuco, with a descricao
 * column.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;

    public class MucoMapper : EntityTypeConfiguration<Muco>
    {
        public MucoMapper()
        {
            this.ToTable("Muco");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("cdMuco");
            this.Property(x => x.Descricao).HasColumnName("descricao");
        }
    }
}
