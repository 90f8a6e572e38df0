/*
 * Profile fields that a client sends. BabysUpdateDto and both BabysDto classes inherit them, so a
 * field added here appears in all four.
 */
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.UserRelation.Baby.App.Dtos;

public class BabysCreateDto
{
    /// <summary>
    /// There is no owner field; BabysManager.CreateAsync receives the user id separately.
    /// </summary>
    public string Name { get; set; }

    public string NickName { get; set; }

    public Sex Sex { get; set; }

    public string Avator { get; set; }

    public DateTime? Birthday { get; set; }

    public string ParentName { get; set; }

    public string ParentMobile { get; set; }

    public decimal FatherHeight { get; set; }

    public decimal MotherHeight { get; set; }

    public decimal BabyBirthWeight { get; set; }

    public int BirthWeeks { get; set; }

    public int BirthDays { get; set; }

    public int BirthType { get; set; }

    public decimal MotherWeight { get; set; }

    public int BabysCount { get; set; }

    public DateTime? ExpectedDate { get; set; }

    public bool IsBirth { get; set; }

    public string CarePerson { get; set; }

    /// <summary>
    /// Location comes only as ids; the name columns on Babys are not part of this input.
    /// </summary>
    public int ProvinceId { get; set; }

    public int CityId { get; set; }

    public int CountyId { get; set; }

    public string Address { get; set; }

    public int Sort { get; set; }
}
