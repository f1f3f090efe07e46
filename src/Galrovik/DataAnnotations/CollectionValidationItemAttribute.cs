/*
 * Describes one check applied to each element of a collection: the property to read, the
 * ValidationAttribute type to run and the message to report. CreateValidation builds a new
 * validator on each call. It hands length bounds to StringLengthAttribute and NullValues to
 * RequiredPlusAttribute. FormatMessage puts the 1-based element number into the message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Galrovik.DataAnnotations;

namespace Galrovik.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class CollectionValidationItemAttribute : Attribute
    {
        public String ErrorMessage { get; set; }

        public String CheckProperty { get; set; }

        public Object[] NullValues { get; set; }

        public Type ValidatorType { get; set; }

        public int MinimumLength { get; set; }

        public int MaximumLength { get; set; }

        internal ValidationAttribute CreateValidation()
        {
            // StringLengthAttribute is constructed directly because its constructor requires the
            // maximum length; MaximumLength is 0 unless set where the attribute is applied.
            ValidationAttribute attr = ValidatorType == typeof(StringLengthAttribute) ?
                        new StringLengthAttribute(MaximumLength) : (ValidationAttribute)ReflectionHelper.Create(ValidatorType);
            // MinimumLength is copied whenever it is 0 or more, and it is 0 by default, so it is
            // skipped only when set negative.
            if (attr is RequiredPlusAttribute)
            {
                ((RequiredPlusAttribute)attr).NullValues = NullValues;
            }
            else if ((attr is StringLengthAttribute) && MinimumLength >= 0)
            {
                ((StringLengthAttribute)attr).MinimumLength = MinimumLength;
            }
            return attr;
        }

        public String FormatMessage(int lineNumber)
        {
            String msg = ErrorMessage;
            if (!ErrorMessage.Contains("{0}"))
            {
                msg = "Linha {0} " + msg;
            }
            return String.Format(msg, lineNumber);
        }

        /// <summary>
        /// With no extra arguments, nullValues is an empty array, not null.
        /// </summary>
        public CollectionValidationItemAttribute(Type validatorType, string checkProperty, string errorMessage, params Object[] nullValues)
        {
            NullValues = nullValues;
            CheckProperty = checkProperty;
            ErrorMessage = errorMessage;
            ValidatorType = validatorType;
        }
    }
}
