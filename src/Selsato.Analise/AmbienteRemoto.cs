/*
 * Maps a fazenda XML element onto four properties through XmlSerializer attributes; element names
 * must match exactly, e.g. cdfazenda fills CodigoFazenda, and elements that are absent leave their
 * properties at default values.
 */
using System.Xml.Serialization;

namespace Selsato.Analise
{
    [XmlType(TypeName = "fazenda")]
    public class AmbienteRemoto
    {
        [XmlElement(ElementName = "cdfazenda")]
        public int CodigoFazenda { get; set; }
        
        [XmlElement(ElementName = "codigoBanco")]
        public int CodigoBanco { get; set; }
        
        [XmlElement(ElementName = "codigoWeb")]
        public int CodigoWeb { get; set; }

        [XmlElement(ElementName = "nome")]
        public string Nome { get; set; }
    }
}
