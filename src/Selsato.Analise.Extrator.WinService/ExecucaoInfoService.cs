using System;
using System.Collections.Generic;
using System.Linq;
using Galrovik;
using Selsato.Analise;
using System.Data;
using System.Data.Common;
using Selsato.Analise.Extrator.Properties;
#if (Desktop || Extrator)
using FirebirdSql.Data.FirebirdClient;
#elif Windows
    using System.Data.SqlClient;
#endif



namespace Selsato.Analise.Extrator
{    
    public class ExecucaoInfoService : IExecucaoInfoService
    {
        #region Properties

        IExecucaoInfoRepository ExecucaoInfoRepository { get; set; }

        IExtratorRepository ExtratorRepository { get; set; }

        #endregion

        #region Public Methods

        public JobExecucao GetExecucaoEmAndamento(Ambiente ambiente, Indicador indicador)
        {
            return GetExecucaoInfoDetalhada(ambiente).Execucoes.Where(e => e.Job.Codigo == indicador.Codigo && e.UidFazenda == ambiente.Fazenda.UID && e.LogUltimaExecucao.Status == JobStatus.Concluido).FirstOrDefault();
        }

        public ExecucaoInfoDetalhada GetExecucaoInfoDetalhada(Selsato.Analise.Ambiente ambiente)
        {
            if (ambiente != null)
            {
                var dto = (ExecucaoInfoDetalhada)ExecucaoInfoRepository.AssignExecucaoInfo(ambiente.Fazenda.UID, new ExecucaoInfoDetalhada());

                var logs = ExecucaoInfoRepository.GetLogs();                                
                var jobsTemplates = ExtratorRepository.FindJobsTemplates().Select(t => t.CreateJob());
                var execucoes = new List<JobExecucao>();

                var horaDataServidor = DateTime.Now;
                var dataUltimaAlteracao = ambiente.GetDataUltimaAlteracao();

                var countJobsTemplates = jobsTemplates.Count();
                var countLogs = logs.Count();

                foreach (var log in logs)
                {                    
                    var status = (JobStatus)log.Status[0];
                    var sStatus = log.Status[0];

                    var pendenteExecucao = log.DataExecucao == null || log.DataExecucao < dataUltimaAlteracao || status != JobStatus.Concluido;

                    execucoes.Add
                    (
                        new JobExecucao
                        {
                            UidJobLog = log.UID,
                            UidFazenda = log.UIDFazenda,
                            Job = jobsTemplates.Where(j => j.UID == log.UIDJob).FirstOrDefault(),
                            Ambiente = ambiente,                            
                            PendenteExecucao = pendenteExecucao,
                            LogUltimaExecucao = new LogExecucao
                            {
                                DataExecucao = log.DataExecucao,
                                DataInicioExecucao = log.DataInicioExecucao,
                                Status = status,
                                Mensagem = log.Mensagem
                            }
                        }
                    );
                }

                dto.Execucoes = execucoes;

                return dto;
            }

            return new ExecucaoInfoDetalhada();
        }

        public ExecucaoInfo GetExecucaoInfoResumida(Selsato.Analise.Ambiente ambiente)
        {
            if (ambiente != null)                
                return ExecucaoInfoRepository.AssignExecucaoInfo(ambiente.Fazenda.UID, new ExecucaoInfo());

            return new ExecucaoInfo();            
        }
        #endregion
    }
}
