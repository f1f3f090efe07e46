/*
 * Maps Meta onto the Meta table. Each target has a validity start and lower and upper limits,
 * refers to its farm only by a plain uidFazenda column, and must belong to one Indicador through a
 * hidden uidIndicador foreign key.
 */
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;

namespace Selsato.Analise
{
    public class MetaMapper : EntityTypeConfiguration<Meta>
    {
        public MetaMapper()
        {
            this.ToTable("Meta");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("uidMeta");
            this.Property(x => x.InicioVigencia).HasColumnName("inicioVigencia");
            this.Property(x => x.LimiteInferior).HasColumnName("limiteInferior");
            this.Property(x => x.LimiteSuperior).HasColumnName("limiteSuperior");
            this.Property(x => x.UIDFazenda).HasColumnName("uidFazenda");
            this.HasRequired(x => x.Indicador)
                .WithMany(x => x.Metas)
                .Map(m => m.MapKey("uidIndicador"));
        }
    }
}
