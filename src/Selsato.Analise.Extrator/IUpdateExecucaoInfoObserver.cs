/*
 * Observer notified with an updated ExecucaoInfo summary.
 */
namespace Selsato.Analise.Extrator
{
    public interface IUpdateExecucaoInfoObserver
    {
        void Update(ExecucaoInfo execucaoInfo);
    }
}
