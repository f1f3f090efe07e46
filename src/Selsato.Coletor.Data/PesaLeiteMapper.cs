/*
 * Maps PesaLeite to a table named PesagemLeite for Entity Framework 6, keyed by UID in cdPesagem.
 * Each row holds one animal's milk weighing on a date, with up to three partial weights and a
 * total.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;

    public class PesaLeiteMapper : EntityTypeConfiguration<PesaLeite>
    {
        public PesaLeiteMapper()
        {
            this.ToTable("PesagemLeite");
                this.HasKey(x => x.UID);
                this.Property(x => x.UID).HasColumnName("cdPesagem");
                this.Property(x => x.UIDFazenda).HasColumnName("cdFazenda");
                this.Property(x => x.Numero).HasColumnName("numeroAnimal");
                this.Property(x => x.BrincoEletronico).HasColumnName("brincoEletronico");
                this.Property(x => x.Data).HasColumnName("dataPesagem");
                this.Property(x => x.Peso1).HasColumnName("peso1");
                this.Property(x => x.Peso2).HasColumnName("peso2");
                this.Property(x => x.Peso3).HasColumnName("peso3");
                // PesoTotal has its own column, and nothing in this mapper derives it from peso1
                // to peso3.
                this.Property(x => x.PesoTotal).HasColumnName("pesoTotal");
                this.Property(x => x.Observacao).HasColumnName("observacao");
                // ECC is stored in escore.
                this.Property(x => x.ECC).HasColumnName("escore");
                this.Property(x => x.EnviadoWEB).HasColumnName("enviadoWEB");
        }
    }
}
