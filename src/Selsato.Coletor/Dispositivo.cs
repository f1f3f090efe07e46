/*
 * One device entry: an optional equipment type code, model, port name, type and an integer status.
 */
namespace Selsato.Coletor
{
    public class Dispositivo
    {
        public int UID { get; set; }

        public int? CdTipoEquipamento { get; set; }

        public string ModeloEquipamento { get; set; }

        public string PortName { get; set; }

        public string Tipo { get; set; }

        public int Status { get; set; }
    }
}
