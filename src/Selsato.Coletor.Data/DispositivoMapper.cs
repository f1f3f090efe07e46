/*
 * Maps Dispositivo to the Dispositivo table for Entity Framework 6. UID is the key in
 * cdDispositivo, and the remaining properties keep their own names as column names.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;

    public class DispositivoMapper : EntityTypeConfiguration<Dispositivo>
    {
        public DispositivoMapper()
        {
            this.ToTable("Dispositivo");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("cdDispositivo");
            this.Property(x => x.CdTipoEquipamento).HasColumnName("CdTipoEquipamento");
            // ModeloEquipamento is stored in the TipoEquipamento column, separate from
            // CdTipoEquipamento and Tipo.
            this.Property(x => x.ModeloEquipamento).HasColumnName("TipoEquipamento"); 
            this.Property(x => x.PortName).HasColumnName("PortName");
            this.Property(x => x.Tipo).HasColumnName("Tipo");
            this.Property(x => x.Status).HasColumnName("Status");

        }
    }
}
