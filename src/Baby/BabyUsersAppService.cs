/*
 * Holds the injected baby-user repository for an application service that defines no methods of
 * its own in this class.
 */
using QuaviNia.XTime.UserRelation.Baby.Manager;

namespace QuaviNia.XTime.UserRelation.Baby
{
    public class BabyUsersAppService : UserRelationAppService, IBabyUsersAppService
    {
        private readonly IBabyUsersRepository _babyUsersRepository;

        public BabyUsersAppService(IBabyUsersRepository babyUsersRepository)
        {
            _babyUsersRepository = babyUsersRepository;
        }
    }
}
