/*
 * Business exception for indicator errors. Its factory covers an indicator code missing from the
 * database, using "Indicador" as the general message and putting the code into the detail message.
 */
using Galrovik;

namespace Selsato.Analise
{
    public class IndicadorException : BusinessException
    {
        public IndicadorException(string generalMessage, string message)
            : base(generalMessage, message)
        {
        }

        public static IndicadorException CreateCodigoIndicadorNotFoundException(string codigo)
        {
            return 
                new IndicadorException("Indicador", $"O indicador de código {codigo} não foi encontrado na base");
        }
    }
}
