// Stand-in for ABP's IdentityUser (Volo.Abp.Identity.Domain, not served): the columns of AbpUsers
// that the admin page joins.
namespace Volo.Abp.Identity;

public class IdentityUser
{
    public Guid Id { get; set; }

    public string UserName { get; set; }
}
