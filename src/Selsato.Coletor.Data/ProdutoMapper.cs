/*
 * Maps Produto to the Produto table for Entity Framework 6, keyed by UID in cdProduto. It stores
 * the farm, the name and a cdProdutoIW code.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;

    public class ProdutoMapper : EntityTypeConfiguration<Produto>
    {
        public ProdutoMapper()
        {
            this.ToTable("Produto");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("cdProduto");
            this.Property(x => x.UIDFazenda).HasColumnName("cdFazenda");
            this.Property(x => x.Nome).HasColumnName("nome");
            this.Property(x => x.UIDProdutoIW).HasColumnName("cdProdutoIW");
        }
    }
}
