/*
 * Chooses date-only or date-and-time output for DateTimeFormatterAttribute, which defaults to
 * Date.
 */
namespace Galrovik.DataAnnotations
{
    public enum DateTimeFormatterMode
    {
        Date,
        DateTime
    }
}
