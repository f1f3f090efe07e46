/*
 * Runs pending jobs with a given parallelism and resets job logs.
 */
namespace Selsato.Analise.Extrator {
    public interface IExecutorCommand {
        void Execute(int numeroProcessosParalelos);
        void ResetJob(JobExecucao jobExecucao);
        void ResetJob(int uidJobLog);
    }
}
