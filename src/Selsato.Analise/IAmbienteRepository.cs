/*
 * Storage contract for environments: listing them from a data folder with a read option, restoring
 * a database backup onto a data file, and finding one environment by its data file path.
 */
namespace Selsato.Analise
{
    public interface IAmbienteRepository
    {
        Ambiente[] GetAmbientes(string pastaDados, OpcaoLeituraAmbiente opcao);
        void RestoreDataBase(string backupFileName, string dataFilePath);
        Ambiente GetAmbienteFromDataFilePath(string dataFilePath);
    }
}
