/*
 * Maps the Setor and Indicador entities onto their database tables for Entity Framework, giving
 * each property a column name and a key. Indicador also keeps its meta type in a string column and
 * has a required link to its group through a foreign-key column.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration;
using FirebirdSql.Data.FirebirdClient;
using Selsato.Analise;

namespace Selsato.Analise
{
    public class SetorMapper : EntityTypeConfiguration<Setor>
    {
        public SetorMapper()
        {
            // Mapping properties
            this.ToTable("SETOR");
            // UID is the primary key and is stored in the CDSETOR column.
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("CDSETOR");
            this.Property(x => x.Nome).HasColumnName("NOME");
        }
    }

    public class IndicadorMapper : EntityTypeConfiguration<Indicador>
    {
        public IndicadorMapper()
        {
            this.ToTable("Indicador");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("uidIndicador");
            this.Property(x => x.Nome).HasColumnName("nome");
            this.Property(x => x.Descricao).HasColumnName("descricao");
            this.Property(x => x.Codigo).HasColumnName("codigo");
            // The meta type is persisted in the "tipo" column through its string form.
            this.Property(x => x.TipoMetaAsString).HasColumnName("tipo");
            this.Property(x => x.LimiteInferiorPadrao).HasColumnName("limiteInferiorPadrao");
            this.Property(x => x.LimiteSuperiorPadrao).HasColumnName("limiteSuperiorPadrao");
            this.Property(x => x.UIDSource).HasColumnName("uidFonteDados");
            this.Property(x => x.Unidade).HasColumnName("unidade");

            // TipoMeta gets no column of its own, so only TipoMetaAsString is read from and
            // written to the database.
            this.Ignore(x => x.TipoMeta);

            // Mapping relations
            this
                .HasRequired(x => x.Grupo)
                .WithMany()
                .Map(x =>
                {
                    // The group link is kept only in this column. Indicador has no foreign-key
                    // property for it, and WithMany() leaves Grupo without a collection pointing
                    // back.
                    x.MapKey("uidGrupoIndicador");
                });
        }
    }
}
