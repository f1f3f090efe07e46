/*
 * Maps Pessoa to the Pessoa table for Entity Framework 6. Its key property cdPessoa already
 * carries the column's name.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;

    public class PessoaMapper : EntityTypeConfiguration<Pessoa>
    {
        public PessoaMapper()
        {
            this.ToTable("Pessoa");
            this.HasKey(x => x.cdPessoa); 
            this.Property(x => x.cdPessoa).HasColumnName("cdPessoa"); 
            // cdPessoaWeb is a separate column from the local key cdPessoa.
            this.Property(x => x.cdPessoaWeb).HasColumnName("cdPessoaWeb"); 
            this.Property(x => x.cdFazenda).HasColumnName("cdFazenda");
            this.Property(x => x.Nome).HasColumnName("nome"); 
            // inseminador is stored as its own column on each person row.
            this.Property(x => x.Inseminador).HasColumnName("inseminador"); 
        }
    }
}
