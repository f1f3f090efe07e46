/*
 * Service states; the English names alias the three Portuguese values.
 */
namespace Selsato.Analise.Extrator
{
    public enum ExtratorServiceStatus
    {
        Parado,
        Executando,
        Desconectado,
        Ready = Executando,
        Stopped = Parado,
        Faulted = Desconectado
    }
}
