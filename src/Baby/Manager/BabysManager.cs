/*
 * Copies profile input onto a Babys entity without saving it. CreateAsync builds a new entity
 * owned by the given user and passes it to UpdateAsync, so both paths set the same fields. Both
 * methods return completed tasks, and persisting is left to a repository. ITransientDependency
 * lets ABP register the class for injection as transient.
 */
using QuaviNia.XTime.Enum;
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.UserRelation.Baby.Manager;

public class BabysManager : ITransientDependency
{
    public Task<Babys> CreateAsync(Guid userId, string name, string nickName, Sex sex, string avator, DateTime? birthday,
        string parentName, string parentMobile, decimal fatherHeight, decimal motherHeight, decimal babyBirthWeight,
        int birthWeeks, int birthDays, int birthType, decimal motherWeight, int babysCount, DateTime? expectedDate,
        bool isBirth, string carePerson, int provinceId, int cityId, int countyId, string address, int sort)
    {
        // Only UserId is set before the shared copy; Id stays empty until EF Core assigns one on
        // insert.
        return UpdateAsync(new Babys { UserId = userId }, name, nickName, sex, avator, birthday,
            parentName, parentMobile, fatherHeight, motherHeight, babyBirthWeight,
            birthWeeks, birthDays, birthType, motherWeight, babysCount, expectedDate,
            isBirth, carePerson, provinceId, cityId, countyId, address, sort);
    }

    /// <summary>
    /// Overwrites every listed field, so a field missing from the input falls back to its default
    /// (null, 0 or false) and does not keep its stored value. For example, a profile with CityId 6
    /// that is updated with only Name set ends up with CityId 0. Id, UserId and the location names
    /// are not touched.
    /// </summary>
    public Task<Babys> UpdateAsync(Babys model, string name, string nickName, Sex sex, string avator, DateTime? birthday,
        string parentName, string parentMobile, decimal fatherHeight, decimal motherHeight, decimal babyBirthWeight,
        int birthWeeks, int birthDays, int birthType, decimal motherWeight, int babysCount, DateTime? expectedDate,
        bool isBirth, string carePerson, int provinceId, int cityId, int countyId, string address, int sort)
    {
        model.Name = name;
        model.NickName = nickName;
        model.Sex = sex;
        model.Avator = avator;
        model.Birthday = birthday;
        model.ParentName = parentName;
        model.ParentMobile = parentMobile;
        model.FatherHeight = fatherHeight;
        model.MotherHeight = motherHeight;
        model.BabyBirthWeight = babyBirthWeight;
        model.BirthWeeks = birthWeeks;
        model.BirthDays = birthDays;
        model.BirthType = birthType;
        model.MotherWeight = motherWeight;
        model.BabysCount = babysCount;
        model.ExpectedDate = expectedDate;
        model.IsBirth = isBirth;
        model.CarePerson = carePerson;
        model.ProvinceId = provinceId;
        model.CityId = cityId;
        model.CountyId = countyId;
        model.Address = address;
        model.Sort = sort;
        // Returns the same instance it was given, so callers go on working with the entity they
        // passed in.
        return Task.FromResult(model);
    }
}
