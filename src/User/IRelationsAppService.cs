/*
 * Creates relations for the signed-in caller and returns no data.
 */
using QuaviNia.XTime.UserRelation.User.App.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.UserRelation.User;

public interface IRelationsAppService : IApplicationService
{
    Task InsertAsync(RelationsCreateRequestDto input);
}
