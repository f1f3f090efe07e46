/*
 * Without Where, the expression is "Funcao as Codigo"; with Where, it becomes a subquery on the
 * source table filtered by Where and tied to the outer row.
 */
using System;
using System.Linq;

namespace Selsato.Analise
{
    public class MetricaBanco : Metric
    {
        protected override string DoMakeCommandFunction()
        {
            if (!string.IsNullOrEmpty(this.Where))
            {
                var groupBy = string.Empty;
                if(!string.IsNullOrEmpty(this.Source.GroupBy))
                {
                    // GroupBy "a, b" gives AND (a = T.a)AND(b = T.b), matching each grouped column
                    // to the outer row aliased T.
                    groupBy = "AND " + string.Join("AND", this.Source.GroupBy.Split(new char[]{ ',' }, StringSplitOptions.RemoveEmptyEntries).Select(g => { return "(" + g.Trim() + " = T." + g.Trim() + ")"; }));
                }
                return "(SELECT " + this.Funcao + " FROM " + Source.SourceTableName + " WHERE " + this.Where + " " + groupBy + ") AS " + this.Codigo;
            }
            return this.Funcao + " as " + this.Codigo;
        }
    }
}
