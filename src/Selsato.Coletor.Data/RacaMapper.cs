/*
 * Maps Raca to the Raca table for Entity Framework 6, keyed by UID in cdRaca. It stores descricao,
 * sigla, especie and europeu, with no farm column.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;

    public class RacaMapper : EntityTypeConfiguration<Raca>
    {
        public RacaMapper()
        {
            this.ToTable("Raca");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("cdRaca");
            this.Property(x => x.Descricao).HasColumnName("descricao");
            this.Property(x => x.Sigla).HasColumnName("sigla");
            this.Property(x => x.Especie).HasColumnName("especie");
            this.Property(x => x.Europeu).HasColumnName("europeu");
        }
    }
}
