/*
 * Turns an exception into an error UserMessage: an ApplicationException's own message goes to the
 * user, while any other exception gets a fixed message, its original message attached as details,
 * and a formatted report written to Trace.TraceError.
 */
using System;
using System.Diagnostics;
using Galrovik.Feedback;
using System.Text;

namespace Galrovik
{
    class GenericExceptionHandler : ExceptionHandler
    {
        protected override UserMessage DoPublish(ExceptionContextInfo exInfo)
        {
            Exception ex = exInfo.Exception;

            Object details = null;

            //Caso for uma exceção de aplicação, assume que a mensagem deve ser amigável e repassada ao usuário.
            if (!(ex is ApplicationException))
            {
                details = new ExceptionDetail<string>(ex.Message);
                StringBuilder traceMessage = new StringBuilder();

                traceMessage.AppendLine("Ocorreu um erro inesperado no sistema.");
                traceMessage.AppendLine(exInfo.FormatMessage());

                Trace.TraceError(traceMessage.ToString());
            }

            // Every exception, whichever branch it took, also writes its full ToString to the
            // trace listeners.
            Trace.Write(ex.ToString());

            return new UserMessage( (ex is ApplicationException) ? ex.Message:
                                    "Ocorreu um erro inesperado no sistema. Contacte o administrador do sistema para maiores detalhes.", 
                                    Kind.Error,
                                    details);
        }
    }
}
