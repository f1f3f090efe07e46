namespace Selsato.Analise.Extrator {
    /// <summary>
    /// Runs pending jobs with the given parallelism and resets logs.
    /// </summary>
    public interface IExecutorCommand {
        void Execute(int numeroProcessosParalelos);
        void ResetJobs(JobExecucao jobExecucao);
        void ResetJob(int uidJobLog);
    }
}
