/*
 * Maps LogExecucaoDAL onto the JobLog table, with uidJobLog as the key and an explicit column name
 * for each property. DataContextConfig registers this mapping in OnModelCreating.
 */
using System.Data.Entity.ModelConfiguration;

namespace Selsato.Analise.Extrator
{
    public class LogExecucaoMapper : EntityTypeConfiguration<LogExecucaoDAL>
    {
        public LogExecucaoMapper()
        {
            ToTable("JobLog");
            HasKey(x => x.UID);

            Property(x => x.UID).HasColumnName("uidJobLog");
            Property(x => x.UIDJob).HasColumnName("uidJob");
            Property(x => x.UIDFazenda).HasColumnName("uidFazenda");
            Property(x => x.DataInicioExecucao).HasColumnName("dataInicioExecucao");
            Property(x => x.DataExecucao).HasColumnName("dataExecucao");
            // This column holds the status codes that ExecucaoInfoRepository counts, such as "S"
            // and "E".
            Property(x => x.Status).HasColumnName("statusExecucao");
            Property(x => x.Mensagem).HasColumnName("logExecucao");
        }
    }
}
