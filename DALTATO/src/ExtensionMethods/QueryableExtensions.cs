using System;
using System.Linq;
using System.Linq.Expressions;

namespace DALTATO.ExtensionMethods
{
    public static class QueryableExtensions
    {
        /// <summary>
        /// Applies the filter only when the condition holds.
        /// </summary>
        public static IQueryable<T> WhereIf<T>(this IQueryable<T> source, bool condition, Expression<Func<T, bool>> predicate)
            => condition ? source.Where(predicate) : source;
    }
}
