/*
 * Formatter for integer properties that DataAnnotationHelper assigns to int, short and long;
 * DefaultValue starts at int.MinValue and UseThousandSeparator starts false.
 */
using System;

namespace Galrovik.DataAnnotations
{
    public class IntegerFormatterAttribute : FormatterAttribute
    {
        #region DefaultValue
        public int DefaultValue { get; set; }
        #endregion DefaultValue

        #region UseThousandSeparator
        public Boolean UseThousandSeparator { get; set; }
        #endregion UseThousandSeparator

        public IntegerFormatterAttribute()
            : base()
        {
            DefaultValue = int.MinValue;
            UseThousandSeparator = false;
        }
    }
}
