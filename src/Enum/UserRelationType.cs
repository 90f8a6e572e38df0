namespace QuaviNia.XTime.UserRelation.Enum;

public enum UserRelationType
{
    Guardian,
    BabyInfo,
    Father,
    Mother,
    Son,
    daughter,
    GrandfatherPaternal,
    GrandmotherPaternal,
    Grandson,
    Granddaughter,
    GrandfatherMaternal,
    GrandmatMaternal,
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
    NephewLive,
    NieceLive
}
