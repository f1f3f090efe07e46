/*
 * Maps Protocolo to the Protocolo table for Entity Framework 6. CdProtocolo is the key, and each
 * property maps to its lower-camel-case column.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;

    public class ProtocoloMapper : EntityTypeConfiguration<Protocolo>
    {
        public ProtocoloMapper()
        {
            this.ToTable("Protocolo");
            this.HasKey(x => x.CdProtocolo );
            this.Property(x => x.CdProtocolo).HasColumnName("cdProtocolo");
            this.Property(x => x.CdFazenda).HasColumnName("cdFazenda");
            this.Property(x => x.Descricao).HasColumnName("descricao");
        }
    }
}
