/*
 * Maps every Metric subtype to the single Metrica table. The tipo column selects the subtype: rows
 * with S load as MetricaBanco and rows with C load as MetricaCalculada. Each metric must belong to
 * one FonteDados through the hidden uidFonteDados column.
 */
using System.Data.Entity.ModelConfiguration;

namespace Selsato.Analise
{
    public class MetricMapper : EntityTypeConfiguration<Metric>
    {
        public MetricMapper()
        {
            this.ToTable("Metrica");

            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("uidMetrica");
            this.Property(x => x.Nome).HasColumnName("nome");
            this.Property(x => x.Codigo).HasColumnName("codigo");
            this.Property(x => x.Funcao).HasColumnName("funcao");
            this.Property(x => x.Where).HasColumnName("clausulaWhere");
            this.HasRequired(x => x.Source)
                .WithMany(x => x.Metrics)
                .Map(m => m.MapKey("uidFonteDados"));

            this.Map<MetricaBanco>(m => m.Requires("tipo").HasValue("S"));
            this.Map<MetricaCalculada>(m => m.Requires("tipo").HasValue("C"));
        }
    }
}
