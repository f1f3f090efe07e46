/*
 * Marker formatter for boolean values; DataAnnotationHelper assigns it by default to bool and
 * bool? properties.
 */
namespace Galrovik.DataAnnotations
{
    public class BooleanFormatterAttribute : FormatterAttribute
    {
        public BooleanFormatterAttribute()
        { }
    }
}
