/*
 * Maps LoteProduto to the LoteProduto table for Entity Framework 6, keyed by UID in cdLoteProduto.
 * Each batch row carries its product, farm, batch number and three dates.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;
    public class LoteProdutoMapper : EntityTypeConfiguration<LoteProduto>
    {
        public LoteProdutoMapper()
        {
            this.ToTable("LoteProduto");
            this.HasKey(x => x.UID);
            this.Property(x => x.UID).HasColumnName("cdLoteProduto");
            this.Property(x => x.UIDProduto).HasColumnName("cdProduto");
            this.Property(x => x.UIDFazenda).HasColumnName("cdFazenda");
            this.Property(x => x.NumeroLoteProduto).HasColumnName("numeroLoteProduto");
            // There are three separate date columns: validity, entry and write-off.
            this.Property(x => x.DataValidade).HasColumnName("dataValidade");
            this.Property(x => x.DataEntrada).HasColumnName("dataEntrada");
            this.Property(x => x.DataBaixa).HasColumnName("dataBaixa");
        }
    }
}
