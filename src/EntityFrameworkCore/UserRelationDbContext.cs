/*
 * EF Core context over profiles, profile users, relations and identity users; each repository
 * receives the scoped instance through its constructor.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.UserRelation.Baby;
using QuaviNia.XTime.UserRelation.User;
using Volo.Abp.Identity;

namespace QuaviNia.XTime.UserRelation.EntityFrameworkCore;

public class UserRelationDbContext : DbContext
{
    public UserRelationDbContext(DbContextOptions<UserRelationDbContext> options)
        : base(options)
    {
    }

    public DbSet<Babys> Babys { get; set; }

    public DbSet<BabyUsers> BabyUsers { get; set; }

    public DbSet<Relations> Relations { get; set; }

    public DbSet<IdentityUser> Users { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Maps IdentityUser to AbpUsers, the table name ABP's identity module uses; the other sets
        // take EF Core's default names.
        modelBuilder.Entity<IdentityUser>().ToTable("AbpUsers");
    }
}
