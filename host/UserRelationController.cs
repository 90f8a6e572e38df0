/*
 * Maps each HTTP route under api/app to one application-service call. The service is injected per
 * action with [FromServices], and its task is returned as is, so its exceptions reach the error
 * handler in Program.cs.
 */
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.UserRelation.Baby;
using QuaviNia.XTime.UserRelation.Baby.Admin;
using QuaviNia.XTime.UserRelation.Baby.Admin.Dtos;
using QuaviNia.XTime.UserRelation.Baby.App.Dtos;
using QuaviNia.XTime.UserRelation.User;
using QuaviNia.XTime.UserRelation.User.App.Dtos;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.UserRelation;

// Serves the application services on the routes that ABP's conventional controllers give them.
[ApiController]
[Route("api/app")]
public class UserRelationController : ControllerBase
{
    /// <summary>
    /// When the service gives a null result, ASP.NET Core answers 204 No Content.
    /// </summary>
    [HttpGet("babys")]
    public Task<Baby.App.Dtos.BabysDto> GetBabysAsync([FromServices] IBabysAppService service)
        => service.GetAsync();

    /// <summary>
    /// With [ApiController], this complex input binds from the JSON request body.
    /// </summary>
    [HttpPost("babys")]
    public Task<BabysCreateResponseDto> InsertBabysAsync([FromServices] IBabysAppService service, BabysCreateDto input)
        => service.InsertAsync(input);

    [HttpPut("babys")]
    public Task<BabysCreateResponseDto> UpdateBabysAsync([FromServices] IBabysAppService service, BabysUpdateDto input)
        => service.UpdateAsync(input);

    [HttpGet("babys-admin")]
    public Task<Baby.Admin.Dtos.BabysDto> GetBabysAdminAsync([FromServices] IBabysAdminAppService service, Guid userId)
        => service.GetAsync(userId);

    /// <summary>
    /// [FromQuery] binds the DTO's properties from query parameters of the same name, for example
    /// pageIndex=3&amp;pageSize=10.
    /// </summary>
    [HttpGet("babys-admin/page")]
    public Task<PagedResultDto<BabysPageDto>> GetBabysAdminPageAsync([FromServices] IBabysAdminAppService service, [FromQuery] BabysPageRequestDto input)
        => service.GetPageAsync(input);

    [HttpPost("relations")]
    public Task InsertRelationsAsync([FromServices] IRelationsAppService service, RelationsCreateRequestDto input)
        => service.InsertAsync(input);
}
