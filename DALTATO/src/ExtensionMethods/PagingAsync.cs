using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace DALTATO.ExtensionMethods.Paging
{
    public partial class PagingResult<T>
    {
        /// <summary>The rows of the page (Items); not serialized twice.</summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public System.Collections.Generic.List<T> Data => Items;

        public bool Any() => Items != null && Items.Count > 0;
    }

    public static class PagingAsyncExtensions
    {
        /// <summary>The rows after skip, take of them (all when take is 0 or less), and the count of all.</summary>
        public static Task<PagingResult<T>> GetPagedAsync<T>(this IQueryable<T> source, int skip, int take)
        {
            var result = new PagingResult<T> { Count = source.Count() };
            var rows = source.Skip(Math.Max(skip, 0));
            result.Items = (take > 0 ? rows.Take(take) : rows).ToList();
            return Task.FromResult(result);
        }
    }
}

namespace DALTATO.ExtensionMethods
{
    public static class EnumExtensions
    {
        /// <summary>The member's [Description], else its name.</summary>
        public static string GetDescription(this Enum value)
            => value == null ? null : value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
    }
}
