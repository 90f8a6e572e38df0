/*
 * Registers AutoMapper maps from the Babys entity to the admin page and detail DTOs, with member
 * checks based on source members.
 */
using AutoMapper;
using QuaviNia.XTime.UserRelation.Baby;
using QuaviNia.XTime.UserRelation.Baby.Admin.Dtos;

namespace QuaviNia.XTime.UserRelation;

public class UserRelationAdminApplicationAutoMapperProfile : Profile
{
    public UserRelationAdminApplicationAutoMapperProfile()
    {
        CreateMap<Babys, BabysPageDto>(MemberList.Source);
        CreateMap<Babys, BabysDto>(MemberList.Source);
    }
}
