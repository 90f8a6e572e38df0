/*
 * Binds each repository interface to the EF Core base repository over this module's context; none
 * of them adds queries of its own.
 */
using QuaviNia.XTime.Site.User;
using QuaviNia.XTime.UserRelation.Baby;
using QuaviNia.XTime.UserRelation.User;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.Identity;

namespace QuaviNia.XTime.UserRelation.EntityFrameworkCore;

public class EfCoreBabysRepository : EfCoreRepository<UserRelationDbContext, Babys, Guid>, IBabysRepository
{
    public EfCoreBabysRepository(UserRelationDbContext dbContext) : base(dbContext) { }
}

public class EfCoreBabyUsersRepository : EfCoreRepository<UserRelationDbContext, BabyUsers, Guid>, IBabyUsersRepository
{
    public EfCoreBabyUsersRepository(UserRelationDbContext dbContext) : base(dbContext) { }
}

public class EfCoreRelationsRepository : EfCoreRepository<UserRelationDbContext, Relations, Guid>, IRelationsRepository
{
    public EfCoreRelationsRepository(UserRelationDbContext dbContext) : base(dbContext) { }
}

/// <summary>
/// The identity-user repository writes to AbpUsers through this same context, so identity users
/// that the tests seed share the SQLite file with the profiles.
/// </summary>
public class EfCoreIdentityUserRepository : EfCoreRepository<UserRelationDbContext, IdentityUser, Guid>, IIdentityUserRepository
{
    public EfCoreIdentityUserRepository(UserRelationDbContext dbContext) : base(dbContext) { }
}
