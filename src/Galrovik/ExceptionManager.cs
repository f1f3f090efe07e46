/*
 * Chooses an ExceptionHandler from the exception's runtime type and returns the UserMessage it
 * builds; CreateFaultException wraps that message as the detail of a WCF fault.
 */
using System;
using System.ServiceModel;
using Galrovik.Feedback;

namespace Galrovik
{
    public static class ExceptionManager
    {
        static ExceptionHandler CreateHandler(Exception ex)
        {
            // BusinessException is tested first; the FaultException test also catches typed
            // FaultException<T> faults, and everything else falls to the generic handler.
            if (ex is BusinessException)
                return new BusinessExceptionHandler();
            else
            if (ex is FaultException)
                return new FaultExceptionHandler();
            else
                return new GenericExceptionHandler();
        }

        /// <summary>
        /// Publica uma exceção sem realizar nenhum handler de log
        /// </summary>
        public static UserMessage Publish(Exception ex)
        {
            return CreateHandler(ex).Publish(new ExceptionContextInfo(ex));
        }

        public static UserMessage Publish(ExceptionContextInfo exInfo)
        {
            return CreateHandler(exInfo.Exception).Publish(exInfo);
        }

        public static FaultException CreateFaultException(Exception ex)
        {
            return new FaultException<Galrovik.Feedback.UserMessage>(Publish(ex), ex.Message);
        }
    }
}
