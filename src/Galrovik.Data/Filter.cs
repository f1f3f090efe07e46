/*
 * Builds a reusable query description for TDomain from predicates (expressions or Dynamic LINQ
 * strings), ordering keys, an optional paging window and include expressions. Apply runs
 * ApplyWhereClause, which combines the predicates and, when paging is on, orders and pages the
 * rows; ApplyOrderBy then sorts by a comma-joined ordering string. Includes are only stored and
 * exposed, never applied here.
 */
using Galrovik.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Linq.Dynamic.Core;
using System.Security;

namespace Galrovik.Data
{
	public enum OrderByDirection
	{
		Asc, Desc,
		Ascending = Asc
	}

	public class Filter<TDomain>
	{
		/// <summary>
		/// A negative StartIndex, the default, means no paging; from 0 up, rows are ordered and
		/// then Skip(StartIndex) and Take(Count) run.
		/// </summary>
		public int StartIndex { get; set; } = -1;
		public int Count { get; set; } = 50;

		private List<Expression<Func<TDomain, Boolean>>> WhereClauses { get; } = new List<Expression<Func<TDomain, bool>>>();
		private List<InternalOrderBy> OrderByList { get; } = new List<InternalOrderBy>();
		private List<Expression<Func<TDomain, object>>> IncludeList { get; set; } = new List<Expression<Func<TDomain, object>>>();

		public Filter(params Expression<Func<TDomain, Boolean>>[] whereClause)
		{
			AddWhereClause(whereClause);
		}

		public Filter()
		{

		}

		public Filter(params string[] whereClause)
		{
			AddWhereClause(whereClause);
		}


		public static Filter<TDomain> Create()
		{
			return new Filter<TDomain>();
		}

		public static Filter<TDomain> Create(params Expression<Func<TDomain, Boolean>>[] whereClause)
		{
			return new Filter<TDomain>(whereClause);
		}

		public static Filter<TDomain> Create(params string[] whereClause)
		{
			return new Filter<TDomain>(whereClause);
		}

		public void Clear()
		{
			// Includes and the paging window survive Clear.
			WhereClauses.Clear();
			OrderByList.Clear();
		}

		public Boolean IsEmpty
		{
			get
			{
				// Includes and paging are not considered, so a filter with only a page range still
				// counts as empty.
				return WhereClausesIsEmpty && OrderByIsEmpty;
			}
		}

		/// <summary>
		/// Filtering runs first; a page is taken from the ordered results.
		/// </summary>
		public IQueryable<TDomain> Apply(IQueryable<TDomain> source)
		{
			// With paging on, the page is already ordered; sorting it again by the same keys keeps
			// that order.
			return ApplyOrderBy(ApplyWhereClause(source));
		}

		public IEnumerable<TDomain> Apply(IEnumerable<TDomain> source)
		{
			return ApplyOrderBy(ApplyWhereClause(source));
		}

		public Filter<TDomain> AddWhereClause(params string[] expression)
		{
			foreach (string str in expression)
			{
				// Null or empty strings are skipped; others are parsed as a bool lambda over one
				// TDomain parameter named p, such as "p.Age > 30".
				if (!string.IsNullOrEmpty(str))
				{
					var param = Expression.Parameter(typeof(TDomain), "p");
					LambdaExpression lambdaExpression = DynamicExpressionParser.ParseLambda(new[] { param }, typeof(bool), str);
					WhereClauses.Add((Expression<Func<TDomain, Boolean>>)lambdaExpression);
				}
			}
			return this;
		}

		public Filter<TDomain> AddWhereClause(params Expression<Func<TDomain, bool>>[] whereClause)
		{
			WhereClauses.AddRange(whereClause);
			return this;
		}

		public Expression<Func<TDomain, bool>> BuildWhereClause()
		{
			Expression<Func<TDomain, bool>> wClause = null;
			// Clauses fold left to right, so A, B, C become AndAlso(AndAlso(A, B), C); with none,
			// the always-true predicate lets every row through.
			foreach (var clause in WhereClauses)
			{
				if (wClause == null)
				{
					wClause = clause;
				}
				else
				{
					wClause = wClause.AndAlso(clause);
				}
			}
			if (wClause == null)
				wClause = e => true;

			return wClause;
		}

		public Func<TDomain, Boolean> BuildWhereClauseInMemory()
		{
			return BuildWhereClause().Compile();
		}

		public IQueryable<TDomain> ApplyWhereClause(IQueryable<TDomain> source)
		{
			var result = source.Where(BuildWhereClause());
			// The page is taken from the ordered rows: StartIndex 100 with Count 50 returns rows
			// 100 to 149.
			if (StartIndex >= 0)
			{
				result = ApplyOrderBy(result).Skip(StartIndex).Take(Count);
			}
			return result;
		}

		public IEnumerable<TDomain> ApplyWhereClause(IEnumerable<TDomain> source)
		{
			// Same paging as the queryable overload, but the predicate runs as a compiled
			// delegate.
			var result = source.Where(BuildWhereClauseInMemory());
			if (StartIndex >= 0)
			{
				result = ApplyOrderBy(result).Skip(StartIndex).Take(Count);
			}
			return result;
		}

		public Boolean WhereClausesIsEmpty
		{
			get
			{
				return WhereClauses.Count == 0;
			}
		}

		/// <summary>
		/// Sets the paging window rather than adding to a list; a negative start turns paging off
		/// again.
		/// </summary>
		public Filter<TDomain> AddRange(int startIndex, int count)
		{
			StartIndex = startIndex;
			Count = count;
			return this;
		}


		private String GetOrderByString()
		{
			// Two keys, Name ascending and Age descending, join to "Name asc,Age desc", the form
			// Dynamic LINQ's string OrderBy parses.
			return string.Join(",", OrderByList.Select((o) => o.GetOrderByString()));
		}

		public IQueryable<TDomain> ApplyOrderBy(IQueryable<TDomain> source)
		{
			var orderByString = GetOrderByString();
			// No ordering keys give an empty string, so the source comes back in its own order.
			if(!String.IsNullOrEmpty(orderByString))
			{
				return source.OrderBy(orderByString);
			}

			return source;
		}

		public IEnumerable<TDomain> ApplyOrderBy(IEnumerable<TDomain> source)
		{
			var orderByString = GetOrderByString();
			if (!String.IsNullOrEmpty(orderByString))
			{
				return source.AsQueryable().OrderBy(orderByString);
			}

			return source;
		}

		public Filter<TDomain> AddOrderBy<TKey>(Expression<Func<TDomain, TKey>> orderBy, OrderByDirection sortDirection = OrderByDirection.Asc)
		{
			Func<LambdaExpression, String> getMemberName = (e) =>
			{
				// The lambda body must be a member access; for p => p.Address.City only "City" is
				// recorded.
				return (e.Body as MemberExpression).Member.Name;
			};

			OrderByList.Add(new InternalOrderBy(getMemberName(orderBy), sortDirection));

			return this;
		}

		public Filter<TDomain> AddOrderBy(String propertyName, OrderByDirection sortDirection = OrderByDirection.Asc)
		{
			// The name goes into the ordering string unchecked; it is checked only when Dynamic
			// LINQ parses it.
			OrderByList.Add(new InternalOrderBy(propertyName, sortDirection));
			return this;
		}

		public Boolean OrderByIsEmpty
		{
			get
			{
				return OrderByList.Count == 0;
			}
		}

		public Expression<Func<TDomain, object>>[] Includes
		{
			get
			{
				// Returns a copy, so changing the array leaves the filter's includes unchanged.
				return IncludeList.ToArray();
			}
		}

		public Filter<TDomain> AddInclude(params Expression<Func<TDomain, object>>[] include)
		{
			IncludeList.AddRange(include);
			return this;
		}

		private class InternalOrderBy
		{
			public String PropertyName { get; private set; }
			public OrderByDirection SortDirection { get; set; }

			public InternalOrderBy(String propertyName, OrderByDirection sortDirection)
			{
				PropertyName = propertyName;
				SortDirection = sortDirection;
			}

			internal string GetOrderByString()
			{
				// Lower-casing the enum name gives the direction keyword that follows the property
				// name.
				return PropertyName + " " + SortDirection.ToString().ToLower();
			}
		}
	}
}
