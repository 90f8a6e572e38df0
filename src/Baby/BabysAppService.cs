/*
 * Serves the current caller's single baby profile: reading it with its linked users, creating it
 * once, and updating it. Each method first looks up the profile by the caller's user id, so these
 * methods allow at most one profile per caller. Creation and update pass the input fields to the
 * manager, save the result through the baby repository, and map the saved entity to the response
 * DTO. Only the read path uses the baby-user repository.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.UserRelation.Baby.App.Dtos;
using QuaviNia.XTime.UserRelation.Baby.Manager;

namespace QuaviNia.XTime.UserRelation.Baby
{
    public class BabysAppService : UserRelationAppService, IBabysAppService
    {
        private readonly IBabysRepository _babysRepository;
        private readonly IBabyUsersRepository _babyUsersRepository;

        /// <summary>
        /// Each result from this manager is then passed to the baby repository to be inserted or
        /// updated.
        /// </summary>
        private readonly BabysManager _babysManager;

        public BabysAppService(IBabysRepository babysRepository,
            IBabyUsersRepository babyUsersRepository,
            BabysManager babysManager)
        {
            _babysRepository = babysRepository;
            _babyUsersRepository = babyUsersRepository;
            _babysManager = babysManager;
        }

        public virtual async Task<BabysDto> GetAsync()
        {
            // Stays null when the caller has no profile, so callers must handle a null result
            // rather than an exception.
            BabysDto dto = null;

            var model = await _babysRepository.FirstOrDefaultAsync(x => x.UserId == CurrentUser.Id).ConfigureAwait(false);
            if (model == null)
            {
                return dto;
            }

            // The loop below adds to the mapped Users collection, so the mapping must produce a
            // non-null list.
            dto = ObjectMapper.Map<Babys, BabysDto>(model);
            var babyUsers = await _babyUsersRepository.GetListAsync(x => x.BabyId == CurrentUser.Id).ConfigureAwait(false);
            if (babyUsers != null && babyUsers.Any())
            {
                // Each link becomes one entry with only the linked user's id and its type. With no
                // links, the list stays as mapped.
                babyUsers.ForEach(x =>
                {
                    dto.Users.Add(new BabysDtoUsers
                    {
                        Id = x.UserId,
                        Type = x.Type
                    });
                });

            }
            return dto;
        }
        public virtual async Task<BabysCreateResponseDto> InsertAsync(BabysCreateDto input)
        {
            //检查是否有baby信息
            var model = await _babysRepository.FirstOrDefaultAsync(x => x.UserId == CurrentUser.Id).ConfigureAwait(false);

            // A second create for the same caller fails here with an already-exists error naming
            // the Id field, so no duplicate is inserted.
            if (model != null)
            {
                throw new DataAlreadyExistsErrorException(nameof(model.Id));
            }

            // CurrentUser.Id.Value throws when the caller has no id, so this path needs an
            // authenticated user. The fields are passed by position, so their order must match the
            // manager's parameters.
            model = await _babysManager.CreateAsync(CurrentUser.Id.Value
                , input.Name
                , input.NickName
                , input.Sex
                , input.Avator
                , input.Birthday
                , input.ParentName
                , input.ParentMobile
                , input.FatherHeight
                , input.MotherHeight
                , input.BabyBirthWeight
                , input.BirthWeeks
                , input.BirthDays
                , input.BirthType
                , input.MotherWeight
                , input.BabysCount
                , input.ExpectedDate
                , input.IsBirth
                , input.CarePerson
                , input.ProvinceId
                , input.CityId
                , input.CountyId
                , input.Address
                , input.Sort
                ).ConfigureAwait(false);

            // The response is mapped from the entity the repository returns.
            model = await _babysRepository.InsertAsync(model).ConfigureAwait(false);

            return ObjectMapper.Map<Babys, BabysCreateResponseDto>(model);
        }
        public virtual async Task<BabysCreateResponseDto> UpdateAsync(BabysUpdateDto input)
        {
            //检查是否有baby信息
            var model = await _babysRepository.FirstOrDefaultAsync(x => x.UserId == CurrentUser.Id).ConfigureAwait(false);

            // Update never creates a profile. Without an existing one it throws a not-exists
            // error.
            if (model == null)
            {
                throw new DataNotExistsErrorException(nameof(model.Id));
            }


            // The manager gets the loaded entity and the same field list as creation, in the same
            // order, and returns the entity to save.
            model = await _babysManager.UpdateAsync(model
                , input.Name
                , input.NickName
                , input.Sex
                , input.Avator
                , input.Birthday
                , input.ParentName
                , input.ParentMobile
                , input.FatherHeight
                , input.MotherHeight
                , input.BabyBirthWeight
                , input.BirthWeeks
                , input.BirthDays
                , input.BirthType
                , input.MotherWeight
                , input.BabysCount
                , input.ExpectedDate
                , input.IsBirth
                , input.CarePerson
                , input.ProvinceId
                , input.CityId
                , input.CountyId
                , input.Address
                , input.Sort
                ).ConfigureAwait(false);

            model = await _babysRepository.UpdateAsync(model).ConfigureAwait(false);

            // Update reuses the create response DTO, so both write paths return the same shape.
            return ObjectMapper.Map<Babys, BabysCreateResponseDto>(model);
        }
    }
}
