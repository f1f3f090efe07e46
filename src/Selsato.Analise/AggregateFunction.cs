/*
 * Names the aggregate operations, numbered from one so the default zero value matches no member.
 */
namespace Selsato.Analise
{
    public enum AggregateFunction
    {
        Count = 1,
        Sum = 2,
        First = 3,
        Last = 4,
        Average = 5,
        Max = 6,
        Min = 7,
        Exists = 8
    }
}
