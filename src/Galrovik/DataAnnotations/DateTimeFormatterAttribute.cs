/*
 * Formatter for date values that DataAnnotationHelper assigns to DateTime and DateTime?; its mode
 * starts as Date.
 */
namespace Galrovik.DataAnnotations
{
    public class DateTimeFormatterAttribute : FormatterAttribute
    {
        public DateTimeFormatterMode Formatter { get; set; }
        public DateTimeFormatterAttribute()
            : base()
        {
            Formatter = DateTimeFormatterMode.Date;
        }
    }
}
