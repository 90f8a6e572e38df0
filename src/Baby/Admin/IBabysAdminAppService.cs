/*
 * Admin reads of profiles: one user's profile by user id, and a filtered page with the total
 * count.
 */
using QuaviNia.XTime.UserRelation.Baby.Admin.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.UserRelation.Baby.Admin;

public interface IBabysAdminAppService : IApplicationService
{
    Task<BabysDto> GetAsync(Guid userId);

    Task<PagedResultDto<BabysPageDto>> GetPageAsync(BabysPageRequestDto input);
}
