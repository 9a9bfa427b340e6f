/*
 * Builds LINQ ordering calls from a property path given as a string, so a query can be sorted by a
 * name chosen at run time. The four public methods differ only in the Queryable method name they
 * pass to ApplyOrder. ApplyOrder builds a key-selector lambda and invokes that generic method on
 * the source. The ThenBy forms accept only an already ordered query.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Requestor.Application.Core.Tickets
{
    public static class SortingExtensions
    {
        public static IOrderedQueryable<T> OrderBy<T>(this IQueryable<T> source, string property)
        {
            return ApplyOrder<T>(source, property, "OrderBy");
        }

        public static IOrderedQueryable<T> OrderByDescending<T>(this IQueryable<T> source, string property)
        {
            return ApplyOrder<T>(source, property, "OrderByDescending");
        }

        public static IOrderedQueryable<T> ThenBy<T>(this IOrderedQueryable<T> source, string property)
        {
            return ApplyOrder<T>(source, property, "ThenBy");
        }

        public static IOrderedQueryable<T> ThenByDescending<T>(this IOrderedQueryable<T> source, string property)
        {
            return ApplyOrder<T>(source, property, "ThenByDescending");
        }

        /// <summary>
        /// Walks the dot-separated path one property at a time, so "Customer.Name" on T becomes x
        /// =&gt; x.Customer.Name with key type string. A segment that GetProperty cannot find
        /// yields null, and Expression.Property then throws.
        /// </summary>
        static IOrderedQueryable<T> ApplyOrder<T>(IQueryable<T> source, string property, string methodName)
        {
            string[] props = property.Split('.');
            Type type = typeof(T);
            ParameterExpression arg = Expression.Parameter(type, "x");
            Expression expr = arg;
            foreach (string prop in props)
            {
                // use reflection (not ComponentModel) to mirror LINQ
                System.Reflection.PropertyInfo pi = type.GetProperty(prop);
                expr = Expression.Property(expr, pi);
                type = pi.PropertyType;
            }
            Type delegateType = typeof(Func<,>).MakeGenericType(typeof(T), type);
            LambdaExpression lambda = Expression.Lambda(delegateType, expr, arg);

            // Picks the two-parameter overload (source, keySelector) of the named Queryable method
            // rather than the one taking a comparer, and closes it over T and the final property
            // type.
            object result = typeof(Queryable).GetMethods().Single(
                    method => method.Name == methodName
                            && method.IsGenericMethodDefinition
                            && method.GetGenericArguments().Length == 2
                            && method.GetParameters().Length == 2)
                    .MakeGenericMethod(typeof(T), type)
                    .Invoke(null, new object[] { source, lambda });
            return (IOrderedQueryable<T>)result;
        }
    }
}
