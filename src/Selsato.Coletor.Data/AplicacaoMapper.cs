/*
 * Maps the Aplicacao entity onto the Aplicacao table for Entity Framework 6 and binds each listed
 * property to a column whose name differs from the property's, such as Numero to numeroAnimal.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;

    public class AplicacaoMapper : EntityTypeConfiguration<Aplicacao>
    {
        public AplicacaoMapper()
        {
            this.ToTable("Aplicacao");
            // UID is the primary key and is stored in cdAplicacao.
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("cdAplicacao");
            this.Property(x => x.UIDFazenda).HasColumnName("cdFazenda");
            this.Property(x => x.UIDProduto).HasColumnName("cdProduto");
            // Data is read from and written to dataAplicacao.
            this.Property(x => x.Data).HasColumnName("dataAplicacao");
            this.Property(x => x.Numero).HasColumnName("numeroAnimal");
            this.Property(x => x.BrincoEletronico).HasColumnName("brincoEletronico");
            this.Property(x => x.Dose).HasColumnName("dose");            
            this.Property(x => x.Observacao).HasColumnName("observacao");
            this.Property(x => x.EnviadoWEB).HasColumnName("enviadoWEB");
        }
    }
}
