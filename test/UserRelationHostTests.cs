/*
 * End-to-end tests that start the whole host in memory and send HTTP requests as a chosen user
 * through the bearer sign-in. Results are checked through the responses, or through repositories
 * resolved from the host's own services. xUnit creates one instance per test, so each test gets
 * its own SQLite file and fresh user ids, and Dispose removes the file.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.User;
using QuaviNia.XTime.UserRelation.Baby;
using QuaviNia.XTime.UserRelation.Baby.Admin.Dtos;
using QuaviNia.XTime.UserRelation.Baby.App.Dtos;
using QuaviNia.XTime.UserRelation.Enum;
using QuaviNia.XTime.UserRelation.User;
using QuaviNia.XTime.UserRelation.User.App.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Identity;
using Xunit;

namespace QuaviNia.XTime.UserRelation.Tests;

public class UserRelationHostTests : IDisposable
{
    private readonly string _database = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid()}.db");
    private readonly WebApplicationFactory<Program> _factory;
    private readonly Guid _userA = Guid.NewGuid();
    private readonly Guid _userB = Guid.NewGuid();

    public UserRelationHostTests()
    {
        // UseSetting replaces ConnectionStrings:Default before the host starts, and EnsureCreated
        // at module start-up builds the schema in this file.
        _factory = new WebApplicationFactory<Program>()
            .WithWebHostBuilder(builder => builder.UseSetting("ConnectionStrings:Default", $"Data Source={_database}"));
    }

    public void Dispose()
    {
        // The host, which opens the file, is disposed before the file is deleted.
        _factory.Dispose();
        File.Delete(_database);
    }

    private HttpClient Client(Guid userId)
    {
        var client = _factory.CreateClient();
        // The bearer token is the user id itself, which UseBearerUserIdSignIn turns into the
        // signed-in user.
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", userId.ToString());
        return client;
    }

    /// <summary>
    /// Resolves the service in a new scope, so it gets its own DbContext and reads what was saved;
    /// the scope ends once the action completes.
    /// </summary>
    private async Task<TResult> WithAsync<TRepository, TResult>(Func<TRepository, Task<TResult>> action)
    {
        using var scope = _factory.Services.CreateScope();
        return await action(scope.ServiceProvider.GetRequiredService<TRepository>());
    }

    /// <summary>
    /// Every business error is expected as 403, with its code under error.code, the shape that
    /// Program.cs writes.
    /// </summary>
    private async Task<string> ErrorCodeAsync(Task<HttpResponseMessage> request)
    {
        var response = await request;
        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<ErrorResponse>()).Error.Code;
    }

    /// <summary>
    /// ReadFromJsonAsync uses web defaults, so the lowercase error, code and message fields bind to
    /// these properties case-insensitively.
    /// </summary>
    private record ErrorResponse(ErrorInfo Error);

    private record ErrorInfo(string Code, string Message);

    [Fact]
    public async Task GetBabys_ReturnsMyProfileWithItsUsers()
    {
        await Client(_userA).PostAsJsonAsync("/api/app/babys", new BabysCreateDto { Name = "Tom", Sex = Sex.Female });
        // The link row goes straight into the repository, with BabyId holding _userA's user id
        // rather than the profile id.
        await WithAsync<IBabyUsersRepository, BabyUsers>(r => r.InsertAsync(new BabyUsers { BabyId = _userA, UserId = _userB, Type = UserRelationType.Father }));

        var dto = await Client(_userA).GetFromJsonAsync<Baby.App.Dtos.BabysDto>("/api/app/babys");

        Assert.Equal(("Tom", Sex.Female, _userA), (dto.Name, dto.Sex, dto.UserId));
        var user = Assert.Single(dto.Users);
        Assert.Equal((_userB, UserRelationType.Father), (user.Id, user.Type));
        // A user with no profile gets 204 No Content, the response to a null result.
        Assert.Equal(HttpStatusCode.NoContent, (await Client(_userB).GetAsync("/api/app/babys")).StatusCode);
    }

    [Fact]
    public async Task InsertBabys_StoresMyProfileAndReturnsItsId()
    {
        // The decimal and int values are checked after a round trip through SQLite.
        var response = await Client(_userA).PostAsJsonAsync("/api/app/babys", new BabysCreateDto { Name = "Tom", FatherHeight = 180.5m, BirthWeeks = 39 });

        var created = await response.Content.ReadFromJsonAsync<BabysCreateResponseDto>();
        var stored = await WithAsync<IBabysRepository, Babys>(r => r.FirstOrDefaultAsync(x => x.Id == created.Id));
        Assert.Equal((_userA, "Tom", 180.5m, 39), (stored.UserId, stored.Name, stored.FatherHeight, stored.BirthWeeks));
    }

    [Fact]
    public async Task UpdateBabys_ChangesTheFieldsThatGetShows()
    {
        var created = await (await Client(_userA).PostAsJsonAsync("/api/app/babys", new BabysCreateDto { Name = "Tom" }))
            .Content.ReadFromJsonAsync<BabysCreateResponseDto>();

        // The update carries no id; it is expected to change the caller's existing profile and
        // return the same id.
        var updated = await (await Client(_userA).PutAsJsonAsync("/api/app/babys", new BabysUpdateDto { Name = "Tommy", IsBirth = true, CityId = 6, Sort = 3 }))
            .Content.ReadFromJsonAsync<BabysCreateResponseDto>();

        var dto = await Client(_userA).GetFromJsonAsync<Baby.App.Dtos.BabysDto>("/api/app/babys");
        Assert.Equal(created.Id, updated.Id);
        Assert.Equal(("Tommy", true, 6, 3), (dto.Name, dto.IsBirth, dto.CityId, dto.Sort));
    }

    [Fact]
    public async Task Babys_RefuseASecondCreateAnUpdateBeforeCreateAndAnAdminReadOfAUserWithNoProfile()
    {
        // Runs before any create, so the update finds no profile and fails with DataNotExists.
        Assert.Equal("XTime:DataNotExists", await ErrorCodeAsync(Client(_userA).PutAsJsonAsync("/api/app/babys", new BabysUpdateDto { Name = "Tom" })));
        await Client(_userA).PostAsJsonAsync("/api/app/babys", new BabysCreateDto { Name = "Tom" });

        // A second create by the same user fails, so each user holds at most one profile.
        Assert.Equal("XTime:DataAlreadyExists", await ErrorCodeAsync(Client(_userA).PostAsJsonAsync("/api/app/babys", new BabysCreateDto { Name = "Tim" })));
        // _userB never created a profile, so the admin read of it fails too.
        Assert.Equal("XTime:DataNotExists", await ErrorCodeAsync(Client(_userA).GetAsync($"/api/app/babys-admin?userId={_userB}")));
    }

    [Fact]
    public async Task AdminGet_ReturnsTheProfileOfAUserWithItsUsers()
    {
        await Client(_userA).PostAsJsonAsync("/api/app/babys", new BabysCreateDto { Name = "Tom" });
        await WithAsync<IBabyUsersRepository, BabyUsers>(r => r.InsertAsync(new BabyUsers { BabyId = _userA, UserId = _userB, Type = UserRelationType.Mother }));

        // The target user comes from the userId query parameter, not from the signed-in caller.
        var dto = await Client(_userB).GetFromJsonAsync<Baby.Admin.Dtos.BabysDto>($"/api/app/babys-admin?userId={_userA}");

        Assert.Equal(("Tom", _userA), (dto.Name, dto.UserId));
        var user = Assert.Single(dto.Users);
        // The admin DTO names the linked user UserId, while the caller's DTO names it Id.
        Assert.Equal((_userB, UserRelationType.Mother), (user.UserId, user.Type));
    }

    /// <summary>
    /// Seeds a profile under a fresh user id, and optionally an identity user with that same id
    /// named user-&lt;profile name&gt; for the admin page to join.
    /// </summary>
    private async Task SeedBabyAsync(Babys baby, bool withIdentityUser = true)
    {
        baby.UserId = Guid.NewGuid();
        if (withIdentityUser)
        {
            await WithAsync<IIdentityUserRepository, IdentityUser>(r => r.InsertAsync(new IdentityUser { Id = baby.UserId, UserName = $"user-{baby.Name}" }));
        }
        await WithAsync<IBabysRepository, Babys>(r => r.InsertAsync(baby));
    }

    [Fact]
    public async Task AdminPage_ReturnsTheRequestedPageOfBabiesWithAUserAndTheirTotal()
    {
        // This profile has no identity user, and a total of 35 expects it to be left out.
        await SeedBabyAsync(new Babys { Name = "no-user" }, withIdentityUser: false);
        for (var i = 1; i <= 35; i++)
        {
            await SeedBabyAsync(new Babys { Name = $"b{i:00}" });
        }

        // pageIndex 3 with pageSize 10 skips (3 - 1) * 10 = 20 rows, so b21 to b30 are expected.
        var page = await Client(_userA).GetFromJsonAsync<PagedResultDto<BabysPageDto>>("/api/app/babys-admin/page?pageIndex=3&pageSize=10");

        // TotalCount counts all matching profiles, not only the ten on this page.
        Assert.Equal(35, page.TotalCount);
        Assert.Equal(Enumerable.Range(21, 10).Select(i => $"b{i:00}"), page.Items.Select(x => x.Name));
        Assert.Equal("user-b21", page.Items[0].UserName);
    }

    [Fact]
    public async Task AdminPage_EachFilterNarrowsTheResult()
    {
        await SeedBabyAsync(new Babys { Name = "Other" });
        await SeedBabyAsync(new Babys { Name = "Lucky", CountyId = 7, CityId = 6, ProvinceId = 5, BabysCount = 2, IsBirth = true, BirthType = 1, Sex = Sex.Female });

        // Other keeps default values (ids 0, BabysCount 0, IsBirth false, BirthType 0, Male), so
        // each filter on its own should leave only Lucky; keyword=uck checks a substring match on
        // the name.
        foreach (var filter in new[] { "countyId=7", "cityId=6", "provinceId=5", "babysCount=2", "isBirth=true", "birthType=1", "sex=Female", "keyword=uck" })
        {
            var page = await Client(_userA).GetFromJsonAsync<PagedResultDto<BabysPageDto>>($"/api/app/babys-admin/page?pageIndex=1&pageSize=10&{filter}");
            Assert.Equal((1, "Lucky"), (page.TotalCount, Assert.Single(page.Items).Name));
        }
    }

    /// <summary>
    /// Reads every relation row whose UserId is the given user, through a fresh scope.
    /// </summary>
    private async Task<List<Relations>> RelationsOfAsync(Guid userId)
    {
        return await WithAsync<IRelationsRepository, List<Relations>>(r => r.GetListAsync(x => x.UserId == userId));
    }

    [Fact]
    public async Task InsertRelations_SavesBothSides()
    {
        // The caller's row should keep the request as sent, while the other side gets Daughter,
        // since UserSex is Female, and IsManager false.
        var response = await Client(_userA).PostAsJsonAsync("/api/app/relations",
            new RelationsCreateRequestDto { AssociationUserId = _userB, RelationType = UserRelationType.Father, IsManager = true, UserSex = Sex.Female });

        response.EnsureSuccessStatusCode();
        var mine = Assert.Single(await RelationsOfAsync(_userA));
        Assert.Equal((_userB, UserRelationType.Father, true), (mine.AssociationUserId, mine.RelationType, mine.IsManager));
        var theirs = Assert.Single(await RelationsOfAsync(_userB));
        Assert.Equal((_userA, UserRelationType.Daughter, false), (theirs.AssociationUserId, theirs.RelationType, theirs.IsManager));
    }

    /// <summary>
    /// 99 has no named value; the test expects an unknown type to come back unchanged on the other
    /// side, and Guardian to give BabyInfo.
    /// </summary>
    [Theory]
    [InlineData(UserRelationType.Guardian, Sex.Female, UserRelationType.BabyInfo)]
    [InlineData(UserRelationType.Father, Sex.Male, UserRelationType.Son)]
    [InlineData((UserRelationType)99, Sex.Female, (UserRelationType)99)]
    public async Task InsertRelations_GivesTheOtherSideItsType(UserRelationType relationType, Sex userSex, UserRelationType expected)
    {
        await Client(_userA).PostAsJsonAsync("/api/app/relations",
            new RelationsCreateRequestDto { AssociationUserId = _userB, RelationType = relationType, UserSex = userSex });

        // Only _userB's row is read, the reverse side of the link.
        Assert.Equal(expected, Assert.Single(await RelationsOfAsync(_userB)).RelationType);
    }
}
