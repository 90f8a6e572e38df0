// Stand-in for ABP's IRepository and EF Core repository (Volo.Abp.Ddd.Domain and
// Volo.Abp.EntityFrameworkCore, not served): EF Core does the work. With no unit of work here,
// InsertAsync and UpdateAsync save at once.
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Domain.Repositories
{
    /// <summary>
    /// Requires only a class here, while ABP also requires TEntity to implement
    /// IEntity&lt;TKey&gt;.
    /// </summary>
    public interface IRepository<TEntity, TKey> where TEntity : class
    {
        Task<IQueryable<TEntity>> GetQueryableAsync();

        Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate);

        Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate);

        Task<TEntity> InsertAsync(TEntity entity);

        Task<TEntity> UpdateAsync(TEntity entity);
    }
}

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore
{
    public class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>, ITransientDependency
        where TDbContext : DbContext
        where TEntity : class
    {
        protected TDbContext DbContext { get; }

        public EfCoreRepository(TDbContext dbContext)
        {
            DbContext = dbContext;
        }

        public Task<IQueryable<TEntity>> GetQueryableAsync()
        {
            // Returns the raw set, while ABP's version also applies its data filters, such as soft
            // delete and multi-tenancy.
            return Task.FromResult<IQueryable<TEntity>>(DbContext.Set<TEntity>());
        }

        public Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate)
        {
            return DbContext.Set<TEntity>().Where(predicate).ToListAsync();
        }

        public Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate)
        {
            return DbContext.Set<TEntity>().FirstOrDefaultAsync(predicate);
        }

        public async Task<TEntity> InsertAsync(TEntity entity)
        {
            DbContext.Add(entity);
            await DbContext.SaveChangesAsync();
            return entity;
        }

        public async Task<TEntity> UpdateAsync(TEntity entity)
        {
            DbContext.Update(entity);
            await DbContext.SaveChangesAsync();
            return entity;
        }
    }
}
