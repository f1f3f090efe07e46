/*
 * Runs a set of validators against one shared message set. ValidationHandler.Validate wraps a new
 * UserMessage in a ValidatorArgs and hands that same args to each registered validator in turn.
 * Validator reduces both of its entry points to one DoValidate call, and ValidatorArgs is the way
 * a validator adds messages or reads counts, all forwarded to the wrapped UserMessage.
 */
using Galrovik.Feedback;
using System;
using System.Collections.Generic;

namespace Galrovik.Validation
{
    public class ValidationHandler
	{
        public string Text { get; set; }

        /// <summary>
        /// Registration order is run order; the same validator may be added twice and then runs
        /// twice.
        /// </summary>
        private List<IValidator> _validators = new List<IValidator>();

        public ValidationHandler()
        {
        }

        public void RegisterValidator(IValidator validator)
        {
            _validators.Add(validator);
        }

        public void RegisterValidator(IValidator[] validator)
        {
            // A null array makes List.AddRange throw ArgumentNullException.
            _validators.AddRange(validator);
        }

        /// <summary>
        /// Every registered validator writes into one shared message set, in registration order.
        /// ValidatorArgs.Continue is not read here, so no validator stops the others.
        /// </summary>
        public UserMessage Validate()
        {
            UserMessage message = new UserMessage();
            var args = new ValidatorArgs(message);
            foreach (var validator in _validators)
            {
                validator.Validate(args);
            }
            return message;
        }
	}

    public abstract class Validator : IValidator
    {
        protected abstract void DoValidate(ValidatorArgs args);

        /// <summary>
        /// Overriding the parameterless Validate does not change this path, which calls DoValidate
        /// on the caller's args so results pile up in that shared set.
        /// </summary>
        public void Validate(ValidatorArgs args) {
            DoValidate(args);
        }

        public virtual Galrovik.Feedback.UserMessage Validate()
        {
            var messages = new UserMessage();
            var args = new ValidatorArgs(messages);
            DoValidate(args);
            return messages;
        }
    }

    public class ValidatorArgs
    {
      private UserMessage _userMessage;

      /// <summary>
      /// Starts true; nothing in this file reads it.
      /// </summary>
      public bool Continue { get; set; }

      /// <summary>
      /// Internal, so code outside this assembly gets args only through the Validate methods here.
      /// </summary>
      internal ValidatorArgs(UserMessage userMessage)
      {
        _userMessage = userMessage;
        Continue = true;
      }

      /// <summary>
      /// Reads the shared UserMessage, so it includes messages from validators that ran earlier on
      /// the same args.
      /// </summary>
      public Message[] Messages
      {
        get { return _userMessage.Messages; }
      }


      public void AddMessage(string message, Kind messageKind, params object[] args)
      {
        // message is a format string. Literal braces must be doubled, or String.Format throws.
        _userMessage.Add(String.Format(message, args), messageKind);
      }

      /// <summary>
      /// Copies the other set's messages as they stand, with no formatting pass.
      /// </summary>
      public void AddMessages(UserMessage userMessage)
      {
        _userMessage.AddRange(userMessage.Messages);
      }

      public void AddErrorMessage(string message, params object[] args)
      {
        AddMessage(message, Kind.Error, args);
      }

      public void AddSuccessMessage(string message, params object[] args)
      {
        AddMessage(message, Kind.Success, args);
      }

      public void AddInformationMessage(string message, params object[] args)
      {
        AddMessage(message, Kind.Information, args);
      }

      public void AddWarningMessage(string message, params object[] args)
      {
        AddMessage(message, Kind.Warning, args);
      }

      /// <summary>
      /// Counts cover every validator that has run on this args, so a validator checking ErrorCount
      /// also sees earlier failures.
      /// </summary>
      public int ErrorCount
      {
        get { return _userMessage.ErrorCount; }
      }

      public int WarningCount
      {
        get { return _userMessage.WarningCount; }
      }

      public int SuccessCount
      {
        get { return _userMessage.SuccessCount; }
      }

      public int InformationCount
      {
        get { return _userMessage.InformationCount; }
      }
    }
}
