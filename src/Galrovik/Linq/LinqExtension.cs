/*
 * Combines two predicate lambdas into one that is true only when both are.
 */
using System;
using System.Linq.Expressions;

namespace Galrovik.Linq
{
  internal class ReplaceExpressionVisitor : ExpressionVisitor
  {
    private readonly Expression _oldValue;
    private readonly Expression _newValue;

    public ReplaceExpressionVisitor(Expression oldValue, Expression newValue)
    {
      _oldValue = oldValue;
      _newValue = newValue;
    }

    /// <summary>
    /// Swaps only the exact node instance given, compared by reference, and visits everything else
    /// normally.
    /// </summary>
    public override Expression Visit(Expression node)
    {
      if (node == _oldValue)
        return _newValue;
      return base.Visit(node);
    }
  }

  public static class LinqExtension
  {
    public static Expression<Func<T, bool>> AndAlso<T>
        (this Expression<Func<T, bool>> expr1,
         Expression<Func<T, bool>> expr2)
    {
      // Each input lambda has its own parameter, so both bodies are rewritten to use this one
      // shared parameter. Without that, the combined body would refer to parameters that the new
      // lambda does not declare.
      var parameter = Expression.Parameter(typeof(T));

      var leftVisitor = new ReplaceExpressionVisitor(expr1.Parameters[0], parameter);
      var left = leftVisitor.Visit(expr1.Body);

      var rightVisitor = new ReplaceExpressionVisitor(expr2.Parameters[0], parameter);
      var right = rightVisitor.Visit(expr2.Body);

      return Expression.Lambda<Func<T, bool>>(
          Expression.AndAlso(left, right), parameter);
    }
  }
}
