/*
 * Returns the UserMessage detail of a FaultException<UserMessage> as it is; any other fault is
 * passed to GenericExceptionHandler to build a general message.
 */
using Galrovik.Feedback;
using System;
using System.ServiceModel;

namespace Galrovik
{
    class FaultExceptionHandler : ExceptionHandler
    {
        protected override UserMessage DoPublish(ExceptionContextInfo exInfo)
        {
            Exception ex = exInfo.Exception;

            if (ex is FaultException<UserMessage>)
                return (ex as FaultException<UserMessage>).Detail;

            return new GenericExceptionHandler().Publish(exInfo);
        }
    }
}
