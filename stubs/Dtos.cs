// Stand-in for ABP's Volo.Abp.Application.Dtos (Volo.Abp.Ddd.Application.Contracts, not served):
// the paging types this module calls.
using Volo.Abp.Application.Dtos;

namespace Volo.Abp.Application.Dtos
{
    public class PagedResultDto<T>
    {
        public PagedResultDto(long totalCount, IReadOnlyList<T> items)
        {
            TotalCount = totalCount;
            Items = items;
        }

        public long TotalCount { get; set; }

        public IReadOnlyList<T> Items { get; set; }
    }

    public class PagedAndSortedResultRequestDto
    {
        /// <summary>
        /// This stub defaults it to 0, while ABP starts it at 10.
        /// </summary>
        public int MaxResultCount { get; set; }

        public int SkipCount { get; set; }
    }
}

namespace System.Linq
{
    public static class PagedResultRequestQueryableExtensions
    {
        public static IQueryable<T> PageBy<T>(this IQueryable<T> query, PagedAndSortedResultRequestDto request)
        {
            return query.PageBy(request.SkipCount, request.MaxResultCount);
        }
    }
}
