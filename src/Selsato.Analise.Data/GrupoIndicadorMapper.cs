/*
 * Maps GrupoIndicador onto the GrupoIndicador table. Its data source is a plain integer column
 * uidFonteDados, not a navigation property.
 */
using System.Data.Entity.ModelConfiguration;

namespace Selsato.Analise
{
    public class GrupoIndicadorMapper : EntityTypeConfiguration<GrupoIndicador>
    {
        public GrupoIndicadorMapper()
        {
            this.ToTable("GrupoIndicador");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("uidGrupoIndicador");
            this.Property(x => x.Nome).HasColumnName("nome");
            this.Property(x => x.Codigo).HasColumnName("codigo");
            this.Property(x => x.UIDSource).HasColumnName("uidFonteDados");
        }
    }
}
