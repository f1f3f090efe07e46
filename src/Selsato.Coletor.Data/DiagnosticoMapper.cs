/*
 * Maps Diagnostico to the Diagnostico table for Entity Framework 6. UID is the key, stored in
 * cdDiagnostico, and each property is bound to a named column.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;

    public class DiagnosticoMapper : EntityTypeConfiguration<Diagnostico>
    {
        public DiagnosticoMapper()
        {
            this.ToTable("Diagnostico");
                this.HasKey(x => x.UID);
                this.Property(x => x.UID).HasColumnName("cdDiagnostico");
                this.Property(x => x.UIDFazenda).HasColumnName("cdFazenda");
                this.Property(x => x.Numero).HasColumnName("numeroAnimal");
                this.Property(x => x.BrincoEletronico).HasColumnName("brincoEletronico");
                // The date column here is dataDiag, which differs from the date column names used
                // by the other mappers.
                this.Property(x => x.Data).HasColumnName("dataDiag");
                this.Property(x => x.Resultado).HasColumnName("resultado");
                this.Property(x => x.Complemento).HasColumnName("complemento");
                this.Property(x => x.Observacao).HasColumnName("observacao");
                this.Property(x => x.EnviadoWEB).HasColumnName("enviadoWEB");
                // ECC is stored in a column named escore, not in one named after the property.
                this.Property(x => x.ECC).HasColumnName("escore");
        }
    }
}
