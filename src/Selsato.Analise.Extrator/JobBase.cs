/*
 * Builds jobs from templates and runs them. JobTemplate resolves its JobFactoryClassId through
 * ApplicationBroker to a JobAbstractFactory; CreateFromTemplate lets the subclass build the
 * concrete job, then fills the fields every job shares. JobBase.Execute chains three hooks, and
 * JobExecutionArgs carries the connections, farm and reference date into them.
 */
using Galrovik;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Selsato.Analise.Extrator
{
    public class JobAmostragemMesFactory : JobAbstractFactory
    {
        /// <summary>
        /// Reads the same keys as GenericJobFactory plus camposMedia, the comma list of columns to
        /// average.
        /// </summary>
        protected override JobBase DoCreateFromTemplate(JobTemplate template)
        {
            var job = new JobAmostragemMes();
            job.PeriodoExecucao = new Periodo
            {
                Tipo = (TipoPeriodo)ConvertHelper.ToString(template.Parameters["periodoExecucaoTipo"], "A")[0],
                Intervalo = ConvertHelper.ToInt(template.Parameters["periodoExecuaoIntervalo"], 2)
            };
            job.CamposMedia = ConvertHelper.ToString(template.Parameters["camposMedia"]);
            job.SelectOrigem = ConvertHelper.ToString(template.Parameters["selectOrigem"]);
            job.TabelaDestino = ConvertHelper.ToString(template.Parameters["tabelaDestino"]);
            job.BeforeExecuteCommand = ConvertHelper.ToString(template.Parameters["preComando"]);
            return job;
        }
    }

    public abstract class JobBase
    {
        /// <summary>
        /// Identificação do Job
        /// </summary>
        public int UID { get; set; }

        /// <summary>
        /// Nome do Job
        /// </summary>
        public string Nome { get; set; }
        public string Descricao { get; set; }

        public string Codigo { get; set; }
        public Dictionary<string, object> Parametros { get; set; }

        public string ParametrosFormatado
        {
            get
            {
                // One key: value line per parameter; throws while Parametros is null.
                return string.Join(Environment.NewLine, Parametros.Select(p => $"{p.Key}: {ConvertHelper.ToString(p.Value)}"));
            }
        }

        /// <summary>
        /// Executa o Job
        /// </summary>
        public void Execute(JobExecutionArgs args)
        {
            // A false DoBeforeExecute skips both other hooks; an exception in DoExecute propagates
            // and skips DoAfterExecute.
            if (DoBeforeExecute(args))
            {
                DoExecute(args);
                DoAfterExecute(args);
            }
        }

        protected virtual bool DoBeforeExecute(JobExecutionArgs args)
        {
            return true;
        }

        protected abstract void DoExecute(JobExecutionArgs args);

        protected virtual void DoAfterExecute(JobExecutionArgs args)
        {
        }
    }


    public class JobExecutionArgs
    {
        public IDbConnection ConexaoOrigem { get; }
        public IDbConnection ConexaoDestino { get; }
        public Fazenda Fazenda { get; }
        public DateTime DataReferencia { get; }

        /// <summary>
        /// 0 when no farm is set.
        /// </summary>
        public int UIDFazenda { get { return Fazenda != null ? Fazenda.UID : 0; } }
        public JobExecutionArgs(IDbConnection conexaoOrigem, IDbConnection conexaoDestino, Fazenda fazenda, DateTime dataReferencia)
        {
            ConexaoOrigem = conexaoOrigem;
            ConexaoDestino = conexaoDestino;
            Fazenda = fazenda;
            DataReferencia = dataReferencia;
        }
    }

    public abstract class JobAbstractFactory
    {

        protected abstract JobBase DoCreateFromTemplate(JobTemplate template);
        public JobBase CreateFromTemplate(JobTemplate template)
        {
            // The subclass runs first, so these shared fields override anything it set. A null
            // uidJob converts to 0; a missing key throws. Parametros gets its own dictionary, so
            // later additions to the template's don't reach the job.
            JobBase job = DoCreateFromTemplate(template);
            job.UID = Convert.ToInt32(template.Parameters["uidJob"]);
            job.Nome = ConvertHelper.ToString(template.Parameters["nome"]);
            job.Descricao = ConvertHelper.ToString(template.Parameters["descricao"]);
            job.Parametros = new Dictionary<string, object>(template.Parameters);
            job.Codigo = template.CodigoJob;
            return job;
        }
    }

    public class JobTemplate
    {
        /// <summary>
        /// Código que identifica o tipo Job
        /// </summary>
        public string CodigoJob { get; set; }
        /// <summary>
        /// Identificador da classe usada na criação do job
        /// </summary>
        public string JobFactoryClassId { get; set; }
        public Dictionary<string, object> Parameters { get; set; }

        public JobAbstractFactory CreateJobFactory()
        {
            // The registration must produce a JobAbstractFactory, or the cast throws
            // InvalidCastException.
            return (JobAbstractFactory)ApplicationBroker.Current.Create(JobFactoryClassId);
        }

        public JobBase CreateJob()
        {
            return CreateJobFactory().CreateFromTemplate(this);
        }

    }

}
