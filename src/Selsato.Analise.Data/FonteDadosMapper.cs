/*
 * Maps FonteDados onto the FonteDados table. The source's query text, WHERE clause, GROUP BY and
 * service name are stored as separate columns, and the data-source code puts them together later.
 */
using System.Data.Entity.ModelConfiguration;

namespace Selsato.Analise
{
    public class FonteDadosMapper : EntityTypeConfiguration<FonteDados>
    {

        public FonteDadosMapper()
        {
            this.ToTable("FonteDados");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("uidFonteDados");
            this.Property(x => x.Nome).HasColumnName("nome");
            this.Property(x => x.Codigo).HasColumnName("codigo");
            this.Property(x => x.Query).HasColumnName("commandText");
            this.Property(x => x.Where).HasColumnName("clausulaWhere");
            this.Property(x => x.GroupBy).HasColumnName("groupBy");
            this.Property(x => x.SourceServiceName).HasColumnName("sourceServiceName");
        }
    }
}
