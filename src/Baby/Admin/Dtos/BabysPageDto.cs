/*
 * One row of the admin profile page: location names rather than ids, plus UserName, which the
 * tests expect from the owner's identity user.
 */
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.UserRelation.Baby.Admin.Dtos;

public class BabysPageDto
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string Avator { get; set; }

    public Sex Sex { get; set; }

    public DateTime? Birthday { get; set; }

    public bool IsBirth { get; set; }

    public string Province { get; set; }

    public string City { get; set; }

    public string County { get; set; }

    public int Sort { get; set; }

    public string UserName { get; set; }
}
