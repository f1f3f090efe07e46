/*
 * Maps ParametroOrigem to the ParametroOrigem table for Entity Framework 6, keyed by UID in
 * cdParametroOrigem. It stores a chave and its valorDefault, with no farm column.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;

    public class ParametroOrigemMapper : EntityTypeConfiguration<ParametroOrigem>
    {
        public ParametroOrigemMapper()
        {
            this.ToTable("ParametroOrigem");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("cdParametroOrigem");
            this.Property(x => x.Chave).HasColumnName("chave");
            this.Property(x => x.ValorDefault).HasColumnName("valorDefault");
        }
    }
}
