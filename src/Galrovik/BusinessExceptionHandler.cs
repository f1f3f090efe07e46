/*
 * Publishes a BusinessException by returning the UserMessage it already carries, with no new text.
 */
using Galrovik.Feedback;

namespace Galrovik
{
    class BusinessExceptionHandler : ExceptionHandler
    {
        protected override UserMessage DoPublish(ExceptionContextInfo exInfo)
        {
            // ExceptionManager picks this handler only for a BusinessException; another exception
            // type would throw InvalidCastException here.
            BusinessException byEx = (BusinessException)exInfo.Exception;
            return byEx.UserMessage;
        }
    }
}
