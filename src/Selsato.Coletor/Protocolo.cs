/*
 * Plain record of three integer codes and Descricao; ToString returns Descricao, so anything
 * formatting the object shows just that text.
 */
namespace Selsato.Coletor
{
    public class Protocolo
    {
        public int CdProtocolo { get; set; }

        public int CdFazenda { get; set; }

        public string Descricao { get; set; }

        public int CdProtocoloIatf { get; set; }

        public override string ToString()
        {
            return Descricao;
        }
    }
}
