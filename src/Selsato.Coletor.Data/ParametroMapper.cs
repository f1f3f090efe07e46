/*
 * Maps Parametro to the Parametro table for Entity Framework 6, keyed by UID in cdParametro. It
 * stores a chave and valor pair per farm in cdFazenda.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;

    public class ParametroMapper : EntityTypeConfiguration<Parametro>
    {
        public ParametroMapper()
        {
            this.ToTable("Parametro");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("cdParametro");
            this.Property(x => x.UIDFazenda).HasColumnName("cdFazenda");
            this.Property(x => x.Chave).HasColumnName("chave");
            this.Property(x => x.Valor).HasColumnName("valor");
        }
    }
}
