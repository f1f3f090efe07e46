/*
 * Extension helpers for lists: in-place removal by predicate, appending a sequence, and a compiled
 * property getter used to order query results by a property named at run time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Galrovik {
    public static class ListExtensions {
        public static void RemoveWhere<T>(this IList<T> list, Predicate<T> match) {
            int i = 0;
            while (i < list.Count) {
                var item = list[i];
                // Removing an item shifts the next one into slot i, so i advances only when
                // nothing was removed. For example, removing evens from 2,4,5 tests index 0 three
                // times and leaves 5.
                if (match(item)) {
                    list.RemoveAt(i);
                } else i++;
            }
        }

        public static void AddRange<T>(this IList<T> list, IEnumerable<T> collection)
        {
          // A List<T> uses its own AddRange; any other IList gets the items added one at a time.
          if (list is List<T>)
            (list as List<T>).AddRange(collection);
          else
          {
            foreach (var item in collection)
            {
              list.Add(item);
            }
          }
        }

        /// <summary>
        /// Same body as AddRange above.
        /// </summary>
        public static void F<T>(this IList<T> list, IEnumerable<T> collection)
        {
          if (list is List<T>)
            (list as List<T>).AddRange(collection);
          else
          {
            foreach (var item in collection)
            {
              list.Add(item);
            }
          }
        }

        public static Func<object, object> CreateSortExpression(Type runtimeType, string propertyName)
        {
          // If no public property has that name, property is null and Expression.Property throws.
          PropertyInfo property = runtimeType.GetProperty(propertyName);
          ParameterExpression parameter = Expression.Parameter(typeof(object), "obj");
          UnaryExpression convertedParameter = Expression.TypeAs(parameter, runtimeType);
          // don't forget to set the appropriate BindingFlags if you use non-public properties
          MemberExpression field = Expression.Property(convertedParameter, property);
          // Value-type property values are boxed to object, so any property fits the Func<object,
          // object> shape.
          UnaryExpression body = Expression.TypeAs(field, typeof(object));
          LambdaExpression lambda = Expression.Lambda(body, parameter);
          return (Func<Object, Object>)lambda.Compile();
        }

        /// <summary>
        /// The sort delegate is compiled code, not an expression tree, so the ordering runs in
        /// memory, over the query's results.
        /// </summary>
        public static IEnumerable<T> Sort<T>(this IQueryable<T> list, string propertyName, bool asc)
        {
          var sort = CreateSortExpression(typeof(T), propertyName);
          // The delegate is built once per call and then applied to each element to get its key.
          if(!asc) return list.AsEnumerable().OrderByDescending(x => sort(x));
          return list.AsEnumerable().OrderBy(x => sort(x));
        }
    }
}
