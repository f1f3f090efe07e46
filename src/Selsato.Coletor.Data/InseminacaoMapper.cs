/*
 * Maps Inseminacao to the Inseminacao table for Entity Framework 6 and binds each property to a
 * named column. The row carries the farm, product batch, person, protocol, muco and raca codes
 * alongside the animal and reproducer numbers. It also holds the date, score, dose and estrus data
 * and the enviadoWEB flag. Renaming any column string here makes queries target a column of that
 * new name.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity.ModelConfiguration;
    public class InseminacaoMapper : EntityTypeConfiguration<Inseminacao>
    {
        public InseminacaoMapper()
        {
            this.ToTable("Inseminacao");
            this.HasKey(x => x.UID);
            // The key UID is stored in cdReproducao, not in a column named after the table.
            this.Property(x => x.UID).HasColumnName("cdReproducao");
            // TipoReproducao has its own column, so one table holds every reproduction type that
            // this entity records.
            this.Property(x => x.TipoReproducao).HasColumnName("tipoReproducao");
            this.Property(x => x.UIDFazenda).HasColumnName("cdFazenda");
            this.Property(x => x.UIDLoteProduto).HasColumnName("cdLoteProduto");
            this.Property(x => x.UIDPessoa).HasColumnName("cdPessoa");
            // UIDProtocoloIATF is stored in cdProtocolo, the same column name that ProtocoloMapper
            // uses for its key.
            this.Property(x => x.UIDProtocoloIATF).HasColumnName("cdProtocolo");
            this.Property(x => x.UIDMuco).HasColumnName("cdMuco");
            this.Property(x => x.UIDRaca).HasColumnName("cdRaca");
            this.Property(x => x.Numero).HasColumnName("numeroAnimal");
            this.Property(x => x.NumeroReprodutor).HasColumnName("numeroReprodutor");
            this.Property(x => x.BrincoEletronico).HasColumnName("brincoEletronico");
            this.Property(x => x.Data).HasColumnName("dataReproducao");
            this.Property(x => x.ECC).HasColumnName("escore");
            this.Property(x => x.Doses).HasColumnName("doses");
            this.Property(x => x.TentativaTE).HasColumnName("tentativaTE");
            this.Property(x => x.Cio).HasColumnName("cio");
            this.Property(x => x.DataCio).HasColumnName("dataCio");
            this.Property(x => x.CondicaoIA).HasColumnName("condicaoIA");
            this.Property(x => x.Observacao).HasColumnName("observacao");
            this.Property(x => x.EnviadoWEB).HasColumnName("enviadoWEB");
        }
    }
}
