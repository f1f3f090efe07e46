/*
 * Formatter that DataAnnotationHelper assigns to decimal, double and float, and the base of
 * CurrencyFormatterAttribute. Length, Precision and DefaultValue start at 18, -1 and
 * Decimal.MinValue unless set where it is applied.
 */
using System;

namespace Galrovik.DataAnnotations
{
    public class NumericFormatterAttribute : FormatterAttribute
    {

        #region Length
        public int Length { get; set; }
        #endregion Length

        #region Precision
        public int Precision { get; set; }
        #endregion Precision

        #region DefaultValue
        public Decimal DefaultValue { get; set; }
        #endregion DefaultValue

        public NumericFormatterAttribute()
            : base()
        {
            Length = 18;
            Precision = -1;
            DefaultValue = Decimal.MinValue;
        }
    }
}
