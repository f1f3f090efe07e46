/*
 * Column data kinds numbered from one. Numeric and Decimal are aliases that share the values of
 * Integer and Number.
 */
namespace Selsato.Analise
{
    public enum ColumnKind
    {
        Integer = 1,
        Number = 2,
        String = 3,
        Boolean = 4,
        DateTime = 5,
        Date = 6,
        Time = 7,
        Numeric = Integer,
        Decimal = Number
    }
}
