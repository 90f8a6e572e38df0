/*
 * Serves admin reads of baby records. GetAsync loads one baby by its user ID, along with the users
 * linked to it. GetPageAsync returns a filtered, paged list joined with identity users so each row
 * can show a user name. Both methods only read through the injected repositories and keep no state
 * between calls.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Identity;

using QuaviNia.XTime.UserRelation.Baby.Admin;
using QuaviNia.XTime.UserRelation.Baby.Admin.Dtos;

namespace QuaviNia.XTime.UserRelation.Baby
{
    /// <summary>
    /// 宝宝管理服务类
    /// </summary>
    public class BabysAdminAppService : UserRelationAppService, IBabysAdminAppService
    {
        private readonly IBabysRepository _babysRepository;

        private readonly IBabyUsersRepository _babyUsersRepository;
        private readonly Site.User.IIdentityUserRepository _identityUserRepository;

        /// <summary>
        /// The repositories are supplied by dependency injection, and this service only reads from
        /// them.
        /// </summary>
        public BabysAdminAppService(IBabysRepository babysRepository, IBabyUsersRepository babyUsersRepository, Site.User.IIdentityUserRepository identityUserRepository)
        {
            _babysRepository = babysRepository;
            _babyUsersRepository = babyUsersRepository;
            _identityUserRepository = identityUserRepository;
        }

        /// <summary>
        /// 获取宝宝信息
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        /// <exception cref="Site.Exceptions.DataNotExistsErrorException"></exception>
        public virtual async Task<BabysDto> GetAsync(Guid userId)
        {
            // Takes the first baby record whose UserId matches. If several match, which one comes
            // first depends on the repository's list order.
            var model = (await _babysRepository.GetListAsync(x => x.UserId == userId)
                .ConfigureAwait(false)).FirstOrDefault();
            if (model == null)
            {
                // When no baby matches, the call ends with an error carrying the parameter name
                // instead of returning null.
                throw new Site.Exceptions.DataNotExistsErrorException(nameof(userId));
            }
            var dto = ObjectMapper.Map<Babys, BabysDto>(model);
            //宝宝关联的用户信息
            var babyUsers = await _babyUsersRepository.GetListAsync(x => x.BabyId == userId)
                .ConfigureAwait(false);
            // With no linked rows, the Users collection of the mapped DTO is left as the mapper
            // produced it.
            if (babyUsers != null && babyUsers.Any())
            {
                // Each linked row adds one entry that copies only its Type and UserId.
                babyUsers.ForEach(x =>
                {
                    dto.Users.Add(new BabysDtoUsers()
                    {
                        Type = x.Type,
                        UserId = x.UserId
                    });
                });
            }
            return dto;
        }

        /// <summary>
        /// 获取宝宝分页信息
        /// </summary>
        /// <param name="input">查询参数</param>
        /// <returns></returns>
        public virtual async Task<PagedResultDto<BabysPageDto>> GetPageAsync(BabysPageRequestDto input)
        {
            // Page size comes straight from the input, and the skip count is computed by the
            // request DTO.
            PagedAndSortedResultRequestDto pageIn = new PagedAndSortedResultRequestDto()
            {
                MaxResultCount = input.PageSize,
                SkipCount = input.GetSkipCount(),
            };
            IQueryable<Babys> qBabys = await _babysRepository.GetQueryableAsync().ConfigureAwait(false);
            IQueryable<IdentityUser> qUsers = await _identityUserRepository.GetQueryableAsync().ConfigureAwait(false);

            // The inner join keeps only babies whose UserId matches an identity user's Id, so
            // babies without an account are dropped. Each filter is added only when its input is
            // set, and set filters combine with AND. For example, CityId 0, Sex null and an empty
            // keyword leave city, sex and name unconstrained.
            var queryable = qBabys.Join(qUsers, babys => babys.UserId, users => users.Id, (babys, users) => new { babys, users })
                .WhereIf(input.CountyId > 0, x => x.babys.CountyId == input.CountyId)
                .WhereIf(input.CityId > 0, x => x.babys.CityId == input.CityId)
                .WhereIf(input.ProvinceId > 0, x => x.babys.ProvinceId == input.ProvinceId)
                .WhereIf(input.BabysCount > 0, x => x.babys.BabysCount == input.BabysCount)
                .WhereIf(input.IsBirth.HasValue, x => x.babys.IsBirth == input.IsBirth)
                .WhereIf(input.BirthType.HasValue, x => x.babys.BirthType == input.BirthType)
                .WhereIf(input.Sex.HasValue, x => x.babys.Sex == input.Sex)
                .WhereIf(!string.IsNullOrEmpty(input.Keyword), x => x.babys.Name.Contains(input.Keyword));
            // Counted before paging, so the total covers every filtered row and not just the
            // current page.
            long totalCount = queryable.Count();
            // ToList runs the paged query first, and the DTO projection then happens in memory. Id
            // carries the baby's UserId, not a separate baby key.
            var items = queryable.PageBy(pageIn).ToList().Select(x => new BabysPageDto()
            {
                Avator = x.babys.Avator,
                Birthday = x.babys.Birthday,
                City = x.babys.City,
                County = x.babys.County,
                Id = x.babys.UserId,
                IsBirth = x.babys.IsBirth,
                Name = x.babys.Name,
                Province = x.babys.Province,
                Sex = x.babys.Sex,
                Sort = x.babys.Sort,
                UserName = x.users.UserName
            }).ToList();
            return new PagedResultDto<BabysPageDto>(totalCount, items);
        }
    }
}
