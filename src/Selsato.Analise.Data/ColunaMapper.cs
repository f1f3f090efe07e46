/*
 * Maps the Coluna entity onto the Coluna table of the configuration database, naming each column.
 * Each Coluna must belong to one FonteDados, and it is listed in that source's Columns collection.
 */
using System.Data.Entity.ModelConfiguration;

namespace Selsato.Analise
{
    public class ColunaMapper : EntityTypeConfiguration<Coluna>
    {
        public ColunaMapper()
        {
            this.ToTable("Coluna");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("uidColuna");
            this.Property(x => x.Kind).HasColumnName("uidTipoColuna");
            this.Property(x => x.Name).HasColumnName("nome");
            this.Property(x => x.Code).HasColumnName("codigo");
            this.Property(x => x.Title).HasColumnName("descricao");
            this.Property(x => x.Visible).HasColumnName("visivel");
            this.Property(x => x.Width).HasColumnName("comprimento");
            this.Property(x => x.Precision).HasColumnName("precisao");
            this.Property(x => x.Size).HasColumnName("tamanho");
            this.Property(x => x.GroupOrder).HasColumnName("ordemAgrupamento");
            this.Property(x => x.DisplayFormat).HasColumnName("formato");

            // MapKey makes uidFonteDados a hidden foreign-key column. Coluna has no property for
            // the key, so the link can only be set through the FonteDados navigation.
            this.HasRequired(x => x.FonteDados)
                .WithMany(x => x.Columns)
                .Map(m => m.MapKey("uidFonteDados"));
        }
    }
}
