/*
 * Profile operations for the caller. None of them takes a user id, and create and update return
 * the profile id.
 */
using QuaviNia.XTime.UserRelation.Baby.App.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.UserRelation.Baby;

public interface IBabysAppService : IApplicationService
{
    Task<BabysDto> GetAsync();

    Task<BabysCreateResponseDto> InsertAsync(BabysCreateDto input);

    Task<BabysCreateResponseDto> UpdateAsync(BabysUpdateDto input);
}
