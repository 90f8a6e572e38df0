/*
 * Relation kinds, numbered from 0 in declared order. The tests pair Guardian with BabyInfo, and
 * Father with Son or Daughter depending on the user's sex.
 */
namespace QuaviNia.XTime.UserRelation.Enum;

public enum UserRelationType
{
    Guardian,
    BabyInfo,
    Father,
    Mother,
    Son,
    Daughter,
    GrandfatherPaternal,
    GrandmotherPaternal,
    Grandson,
    Granddaughter,
    GrandfatherMaternal,
    GrandmotherMaternal,
    GrandsonMaternal,
    GranddaughterMaternal,
    FatherInLaw,
    MotherInLaw,
    SonInLaw,
    DaughterInLaw,
    Uncle,
    Aunt,
    Nephew,
    Niece,
    UncleInLaw,
    AuntInLaw,
    NephewInLaw,
    NieceInLaw
}
