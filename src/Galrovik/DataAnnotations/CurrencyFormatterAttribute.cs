/*
 * Numeric formatter for currency that keeps NumericFormatterAttribute's defaults and resets Prefix
 * and Suffix to empty strings.
 */
using System;

namespace Galrovik.DataAnnotations
{
    public class CurrencyFormatterAttribute : NumericFormatterAttribute
    {
        public CurrencyFormatterAttribute()
            : base()
        {
            this.Prefix = String.Empty;
            this.Suffix = String.Empty;
        }
    }
}
