/*
 * Publish hands the exception context to the subclass's DoPublish, which turns it into a
 * UserMessage.
 */
using Galrovik.Feedback;

namespace Galrovik
{
    abstract class ExceptionHandler
    {
        protected abstract UserMessage DoPublish(ExceptionContextInfo exInfo);

        public UserMessage Publish(ExceptionContextInfo exInfo)
        {
            return this.DoPublish(exInfo);
        }
    }
}
