/*
 * Extends RequiredAttribute so that values listed in NullValues also count as missing, on top of
 * the base checks.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Galrovik.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class RequiredPlusAttribute : RequiredAttribute
    {
        #region NullValues
        public Object[] NullValues { get; set; }
        #endregion NullValues

        public RequiredPlusAttribute(String errorMessage, params Object[] nullValues)
        {
            NullValues = nullValues;
            this.ErrorMessage = errorMessage;
        }

        public RequiredPlusAttribute() 
        {
            this.NullValues = new Object[0];
        }

        /// <summary>
        /// The base rules reject null, and also empty or whitespace strings unless
        /// AllowEmptyStrings is set. Matching then compares string forms: with NullValues {0}, an
        /// int 0 and the string "0" both convert to "0" and fail.
        /// </summary>
        public override bool IsValid(object value)
        {
            bool result = base.IsValid(value);
            if (result)
            {
                result = !NullValues.Any(m => Convert.ToString(m) == Convert.ToString(value));
            }
            return result;
        }
    }
}
