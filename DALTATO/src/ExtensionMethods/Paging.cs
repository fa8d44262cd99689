using System.Collections.Generic;
using System.Linq;

namespace DALTATO.ExtensionMethods.Paging
{
    /// <summary>
    /// Page wanted by a search: PageNumber counts from 1; a PageSize of 0 or less returns every row.
    /// </summary>
    public class PagingRequest
    {
        public int PageNumber { get; set; } = 1;
        public int PageSize { get; set; } = 10;
    }

    /// <summary>
    /// One page of rows and the count of all rows that matched.
    /// </summary>
    public partial class PagingResult<T>
    {
        public List<T> Items { get; set; }
        public int Count { get; set; }
    }

    public static class PagingExtensions
    {
        public static PagingResult<T> ToPagingResult<T>(this IEnumerable<T> source, PagingRequest paging)
        {
            var query = source as IQueryable<T> ?? source.AsQueryable();
            return new PagingResult<T> { Count = query.Count(), Items = query.Page(paging).ToList() };
        }

        /// <summary>The rows of the page asked for; every row when no page size is given.</summary>
        public static IQueryable<T> Page<T>(this IQueryable<T> query, PagingRequest paging)
            => paging != null && paging.PageSize > 0
                ? query.Skip((System.Math.Max(paging.PageNumber, 1) - 1) * paging.PageSize).Take(paging.PageSize)
                : query;
    }
}
