/*
 * Exception for a database file that can't be used; its fixed Portuguese message tells the user
 * the database is unavailable and ends with the file path.
 */
using System;
namespace Selsato.Analise
{
    public class BancoDadosCorrompidoException : ApplicationException
    {
        public BancoDadosCorrompidoException(string dbFilePath, Exception innerException) : base(
            $"Banco de dados indisponível. Verifique se ele está aberto no Selsato Desktop. {dbFilePath}",
            innerException)
        {
        }

        /// <summary>
        /// Passes a null inner exception to the other constructor, so the message comes out the
        /// same.
        /// </summary>
        public BancoDadosCorrompidoException(string dbFilePath) : this(dbFilePath, null)
        {
        }
    }
}
