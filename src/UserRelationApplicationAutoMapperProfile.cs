/*
 * Registers AutoMapper maps from Babys to the app-side BabysDto and BabysCreateResponseDto, with
 * member checks based on source members.
 */
using AutoMapper;
using QuaviNia.XTime.UserRelation.Baby;
using QuaviNia.XTime.UserRelation.Baby.App.Dtos;


namespace QuaviNia.XTime.UserRelation;

public class UserRelationApplicationAutoMapperProfile : Profile
{
    public UserRelationApplicationAutoMapperProfile()
    {
        CreateMap<Babys, BabysDto>(MemberList.Source);
        CreateMap<Babys, BabysCreateResponseDto>(MemberList.Source);
    }
}
