/*
 * An ApplicationException that carries a UserMessage for display; every constructor fills it, and
 * the added messages, error count and error list all come from it.
 */
using System;
using Galrovik.Feedback;

namespace Galrovik
{
    public class BusinessException : ApplicationException
    {
        public UserMessage UserMessage { get; private set; }

        /// <summary>
        /// The fixed exception message also becomes the UserMessage text, as an error.
        /// </summary>
        public BusinessException() : base("Erro de operação!") 
        {
            this.UserMessage = new UserMessage(this.Message, Kind.Error);
        }

        public BusinessException(UserMessage userMessage) : base(userMessage.Text)
        {
            this.UserMessage = userMessage;
        }

        /// <summary>
        /// message becomes the exception's Message and is also added to the UserMessage as an
        /// error.
        /// </summary>
        public BusinessException(string generalMessage, string message) : base(message)
        {
            this.UserMessage = new UserMessage(generalMessage, Kind.Error);
            this.UserMessage.Add(message, Kind.Error);
        }

        public void AddMessage(Message message)
        {
            this.UserMessage.Add(message);
        }

        /// <summary>
        /// The text is wrapped as an Error-kind Message.
        /// </summary>
        public void AddMessage(string message)
        {
            this.AddMessage(new Message(message, Kind.Error));
        }

        public string GeneralMessage
        {
            // The UserMessage's text, which in the two-argument constructor is the first argument.
            get { return this.UserMessage.Text; }
        }

        public int ErrorCount()
        {
            return this.UserMessage.ErrorCount;
        }

        public Message[] Erros
        {
            get { return UserMessage.Errors; }
        }
    }
}
