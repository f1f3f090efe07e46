/*
 * Maps Parto to the Parto table for Entity Framework 6 and binds each property to a named column.
 * UID is the key in cdParto. Each row holds the animal, the date, the birth type and degree, the
 * dam's weight and score, and number, weight and sex columns for up to two calves.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;
    public class PartoMapper : EntityTypeConfiguration<Parto>
    {
        public PartoMapper()
        {
            this.ToTable("Parto");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("cdParto");
            this.Property(x => x.UIDFazenda).HasColumnName("cdFazenda");
            // The animal number column here is numAnimal, while most other mappers use
            // numeroAnimal.
            this.Property(x => x.Numero).HasColumnName("numAnimal");
            this.Property(x => x.Data).HasColumnName("data");
            this.Property(x => x.BrincoEletronico).HasColumnName("brincoEletronico");
            // Birth type and degree each keep both a code column and a text column.
            this.Property(x => x.CdTipoParto).HasColumnName("cdTipoParto");
            this.Property(x => x.TipoParto).HasColumnName("tipoParto");
            this.Property(x => x.CdGrauParto).HasColumnName("cdGrauParto");
            this.Property(x => x.GrauParto).HasColumnName("grauParto");
            this.Property(x => x.PesoMatriz).HasColumnName("pesoMatriz");
            // The Ecc property is stored in escore.
            this.Property(x => x.Ecc).HasColumnName("escore");
            this.Property(x => x.Observacao).HasColumnName("observacao");
            this.Property(x => x.NumCria1).HasColumnName("numCria1");
            this.Property(x => x.PesoCria1).HasColumnName("pesoCria1");
            this.Property(x => x.SexoCria1).HasColumnName("sexoCria1");
            this.Property(x => x.SexoCria2).HasColumnName("sexoCria2");
            this.Property(x => x.PesoCria2).HasColumnName("pesoCria2");
            this.Property(x => x.NumCria2).HasColumnName("numCria2");
            // Here the column name is spelled enviadoWeb, while the other mappers use enviadoWEB.
            this.Property(x => x.EnviadoWEB).HasColumnName("enviadoWeb");
        }
    }
}
