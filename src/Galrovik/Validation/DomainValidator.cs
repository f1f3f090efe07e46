/*
 * Base for validators of one domain object. Validate gathers messages into a new UserMessage
 * passed through ValidatorArgs, and subclasses write the checks against the typed domain.
 */
using Galrovik.Feedback;

namespace Galrovik.Validation
{
    public abstract class DomainValidator<TDomain> : Validator
    {
        public TDomain Domain { get; set; }

        public DomainValidator(TDomain domain)
        {
            Domain = domain;
        }

        /// <summary>
        /// Routes the untyped overload to the typed one, using the stored Domain.
        /// </summary>
        protected override void DoValidate(ValidatorArgs args)
        {
            DoValidate(Domain, args);
        }

        protected abstract void DoValidate(TDomain domain, ValidatorArgs args);

        public override Galrovik.Feedback.UserMessage Validate()
        {
            var messages = new UserMessage();

            var args = new ValidatorArgs(messages);
            DoValidate(Domain, args);
  
            return messages;
        }
       
    }
}
