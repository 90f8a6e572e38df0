/*
 * Query parameters of the admin profile page: a page position counted from 1, and filters.
 */
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.UserRelation.Baby.Admin.Dtos;

public class BabysPageRequestDto
{
    public int PageIndex { get; set; }

    public int PageSize { get; set; }

    public string Keyword { get; set; }

    public Sex? Sex { get; set; }

    public bool? IsBirth { get; set; }

    public int? BirthType { get; set; }

    public int BabysCount { get; set; }

    public int ProvinceId { get; set; }

    public int CityId { get; set; }

    public int CountyId { get; set; }

    public int GetSkipCount()
    {
        // For example, pageIndex 3 with pageSize 10 gives (3 - 1) * 10 = 20 rows skipped.
        return (PageIndex - 1) * PageSize;
    }
}
