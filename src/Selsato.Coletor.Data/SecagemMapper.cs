/*
 * Maps Secagem to the Secagem table for Entity Framework 6, keyed by UID in cdSecagem. Apart from
 * cdFazenda, every column name here is written in lower case.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;

    public class SecagemMapper : EntityTypeConfiguration<Secagem>
    {
        public SecagemMapper()
        {
            this.ToTable("Secagem");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("cdSecagem");
            this.Property(x => x.Numero).HasColumnName("numAnimal");
            this.Property(x => x.UIDFazenda).HasColumnName("cdFazenda");            
            this.Property(x => x.BrincoEletronico).HasColumnName("brincoeletronico");
            // The drying reason and the product each keep both a code column and a text column.
            this.Property(x => x.CdMotivoSecagem).HasColumnName("cdmotivosecagem");
            this.Property(x => x.MotivoSecagem).HasColumnName("motivosecagem");
            this.Property(x => x.CdProduto).HasColumnName("cdproduto");
            this.Property(x => x.Produto).HasColumnName("produto");
            this.Property(x => x.Data).HasColumnName("data");            
            // ECC is stored in escore.
            this.Property(x => x.ECC).HasColumnName("escore");                          
            this.Property(x => x.EnviadoWEB).HasColumnName("enviadoweb");
            this.Property(x => x.Observacao).HasColumnName("observacao");
            // pesomatriz holds the dam's weight, as pesoMatriz does in the Parto table.
            this.Property(x => x.PesoMatriz).HasColumnName("pesomatriz");
        }
    }
}
