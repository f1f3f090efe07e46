/*
 * Maps Reprodutor to the Reprodutor table for Entity Framework 6, keyed by cdReprodutor. Each row
 * links to an animal through cdAnimal and to a farm, and holds a numero and a nome.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;
    public class ReprodutorMapper : EntityTypeConfiguration<Reprodutor>
    {
        public ReprodutorMapper()
        {
            this.ToTable("Reprodutor");
            this.HasKey(x => x.cdReprodutor);
            this.Property(x => x.cdReprodutor).HasColumnName("cdReprodutor");
            this.Property(x => x.cdAnimal).HasColumnName("cdAnimal");
            this.Property(x => x.cdFazenda).HasColumnName("cdFazenda");
            this.Property(x => x.Numero).HasColumnName("numero");
            this.Property(x => x.Nome).HasColumnName("nome");
        }
    }
}
