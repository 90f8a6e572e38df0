/*
 * Records a relationship between the signed-in user and another user as two rows, one seen from
 * each side. InsertAsync first builds and stores the caller's row through RelationsManager and
 * IRelationsRepository, using the requested type and manager flag. It then picks the reverse type
 * for the other user's row from a switch on the relation type. For pairs that come in a male and a
 * female form, UserSex chooses which form is used. The mirrored row is always built with the
 * manager flag false and is stored by a second repository insert.
 */
using Volo.Abp.Application.Services;
using QuaviNia.XTime.UserRelation.Enum;
using QuaviNia.XTime.UserRelation.User.Manager;
using System;
using System.Threading.Tasks;

namespace QuaviNia.XTime.UserRelation.User
{
    /// <summary>
    /// Application service that writes paired relation rows; its base class sets the localization
    /// resource and object-mapper context.
    /// </summary>
    public class RelationsAppService : UserRelationAppService, IRelationsAppService
    {
        /// <summary>
        /// Both rows go through this repository, with InsertAsync called once per row.
        /// </summary>
        private readonly IRelationsRepository _relationsRepository;
        /// <summary>
        /// Builds each Relations entity; InsertAsync passes it the two user ids in opposite order
        /// for the two rows.
        /// </summary>
        private readonly RelationsManager _relationsManager;

        public RelationsAppService(IRelationsRepository relationsRepository, RelationsManager relationsManager) 
        {
            this._relationsRepository = relationsRepository;
            this._relationsManager = relationsManager;
        }

        /// <summary>
        /// Returns nothing; its effect is the two stored rows. Example: the caller sends
        /// RelationType Father with UserSex Female, which gives the caller's row (caller, other,
        /// Father, IsManager) and the other user's row (other, caller, Daughter, false).
        /// CurrentUser.Id must have a value, otherwise Nullable.Value throws
        /// InvalidOperationException before anything is built or stored.
        /// </summary>
        public async Task InsertAsync(App.Dtos.RelationsCreateRequestDto input)
        {
            // 1 添加自己的关系
            var model = await this._relationsManager.CreateAsync(CurrentUser.Id!.Value, input.AssociationUserId, input.RelationType, input.IsManager).ConfigureAwait(false);

            // The caller's row is inserted before the reverse type is worked out; the two inserts
            // are separate calls on the same repository.
            await this._relationsRepository.InsertAsync(model).ConfigureAwait(false);

            // 2 添加对方的关系
            Relations bRelations;
            // Each case maps the stated type to its reverse and swaps the user ids, so the other
            // user owns the second row. Both members of a gendered pair, such as Father and
            // Mother, share one case because the reverse depends only on UserSex, not on which
            // member was sent.
            switch (input.RelationType)
            {
                // Guardian and BabyInfo are each other's reverse and have no gendered form, so
                // UserSex is not read here.
                case UserRelationType.Guardian:
                    {
                        bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.BabyInfo, false).ConfigureAwait(false);
                    }
                    break;
                case UserRelationType.BabyInfo:
                    {
                        bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.Guardian, false).ConfigureAwait(false);
                    }
                    break;
                case UserRelationType.Father:
                case UserRelationType.Mother:
                    {
                        // Any UserSex other than Female, including values with no case of their
                        // own, falls into Male/default and yields the male form.
                        switch (input.UserSex)
                        {
                            case XTime.Enum.Sex.Male:
                            default:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.Son, false).ConfigureAwait(false);
                                }
                                break;
                            // Only Female selects the female form of the reverse type.
                            case XTime.Enum.Sex.Female:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.Daughter, false).ConfigureAwait(false);
                                }
                                break;
                        }
                    }
                    break;
                case UserRelationType.Son:
                case UserRelationType.Daughter:
                    {
                        // Same gender rule: Female gives Mother, and every other value gives
                        // Father.
                        switch (input.UserSex)
                        {
                            case XTime.Enum.Sex.Male:
                            default:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.Father, false).ConfigureAwait(false);
                                }
                                break;
                            case XTime.Enum.Sex.Female:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.Mother, false).ConfigureAwait(false);
                                }
                                break;
                        }
                    }
                    break;
                // Paternal grandparents reverse to the plain Grandson and Granddaughter types, not
                // to the Maternal grandchild types.
                case UserRelationType.GrandfatherPaternal:
                case UserRelationType.GrandmotherPaternal:
                    {
                        switch (input.UserSex)
                        {
                            case XTime.Enum.Sex.Male:
                            default:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.Grandson, false).ConfigureAwait(false);
                                }
                                break;
                            case XTime.Enum.Sex.Female:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.Granddaughter, false).ConfigureAwait(false);
                                }
                                break;
                        }
                    }
                    break;
                // Plain grandchild types reverse to the paternal grandparents, so the paternal
                // pair round-trips. For example, Grandson with UserSex Female gives
                // GrandmotherPaternal.
                case UserRelationType.Grandson:
                case UserRelationType.Granddaughter:
                    {
                        switch (input.UserSex)
                        {
                            case XTime.Enum.Sex.Male:
                            default:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.GrandfatherPaternal, false).ConfigureAwait(false);
                                }
                                break;
                            case XTime.Enum.Sex.Female:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.GrandmotherPaternal, false).ConfigureAwait(false);
                                }
                                break;
                        }
                    }
                    break;
                // Maternal grandparents reverse to GrandsonMaternal or GranddaughterMaternal,
                // which keeps the maternal side separate from the paternal one.
                case UserRelationType.GrandfatherMaternal:
                case UserRelationType.GrandmotherMaternal:
                    {
                        switch (input.UserSex)
                        {
                            case XTime.Enum.Sex.Male:
                            default:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.GrandsonMaternal, false).ConfigureAwait(false);
                                }
                                break;
                            case XTime.Enum.Sex.Female:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.GranddaughterMaternal, false).ConfigureAwait(false);
                                }
                                break;
                        }
                    }
                    break;
                // Maternal grandchild types reverse back to the maternal grandparents.
                case UserRelationType.GrandsonMaternal:
                case UserRelationType.GranddaughterMaternal:
                    {
                        switch (input.UserSex)
                        {
                            case XTime.Enum.Sex.Male:
                            default:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.GrandfatherMaternal, false).ConfigureAwait(false);
                                }
                                break;
                            case XTime.Enum.Sex.Female:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.GrandmotherMaternal, false).ConfigureAwait(false);
                                }
                                break;
                        }
                    }
                    break;
                // In-law parents reverse to SonInLaw or DaughterInLaw, depending on UserSex.
                case UserRelationType.FatherInLaw:
                case UserRelationType.MotherInLaw:
                    {
                        switch (input.UserSex)
                        {
                            case XTime.Enum.Sex.Male:
                            default:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.SonInLaw, false).ConfigureAwait(false);
                                }
                                break;
                            case XTime.Enum.Sex.Female:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.DaughterInLaw, false).ConfigureAwait(false);
                                }
                                break;
                        }
                    }
                    break;
                // SonInLaw and DaughterInLaw reverse to FatherInLaw or MotherInLaw.
                case UserRelationType.SonInLaw:
                case UserRelationType.DaughterInLaw:
                    {
                        switch (input.UserSex)
                        {
                            case XTime.Enum.Sex.Male:
                            default:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.FatherInLaw, false).ConfigureAwait(false);
                                }
                                break;
                            case XTime.Enum.Sex.Female:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.MotherInLaw, false).ConfigureAwait(false);
                                }
                                break;
                        }
                    }
                    break;
                // Uncle and Aunt reverse to Nephew or Niece.
                case UserRelationType.Uncle:
                case UserRelationType.Aunt:
                    {
                        switch (input.UserSex)
                        {
                            case XTime.Enum.Sex.Male:
                            default:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.Nephew, false).ConfigureAwait(false);
                                }
                                break;
                            case XTime.Enum.Sex.Female:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.Niece, false).ConfigureAwait(false);
                                }
                                break;
                        }
                    }
                    break;
                // Nephew and Niece reverse to Uncle or Aunt.
                case UserRelationType.Nephew:
                case UserRelationType.Niece:
                    {
                        switch (input.UserSex)
                        {
                            case XTime.Enum.Sex.Male:
                            default:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.Uncle, false).ConfigureAwait(false);
                                }
                                break;
                            case XTime.Enum.Sex.Female:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.Aunt, false).ConfigureAwait(false);
                                }
                                break;
                        }
                    }
                    break;
                // The in-law uncle and aunt types reverse to NephewInLaw or NieceInLaw.
                case UserRelationType.UncleInLaw:
                case UserRelationType.AuntInLaw:
                    {
                        switch (input.UserSex)
                        {
                            case XTime.Enum.Sex.Male:
                            default:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.NephewInLaw, false).ConfigureAwait(false);
                                }
                                break;
                            case XTime.Enum.Sex.Female:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.NieceInLaw, false).ConfigureAwait(false);
                                }
                                break;
                        }
                    }
                    break;
                // NephewInLaw and NieceInLaw reverse to UncleInLaw or AuntInLaw.
                case UserRelationType.NephewInLaw:
                case UserRelationType.NieceInLaw:
                    {
                        switch (input.UserSex)
                        {
                            case XTime.Enum.Sex.Male:
                            default:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.UncleInLaw, false).ConfigureAwait(false);
                                }
                                break;
                            case XTime.Enum.Sex.Female:
                                {
                                    bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, UserRelationType.AuntInLaw, false).ConfigureAwait(false);
                                }
                                break;
                        }
                    }
                    break;

                // Any other enum value is mirrored with the same type. A type X stored as (caller,
                // other, X) gets the reverse row (other, caller, X).
                default: 
                    {
                        // 3 处理成立特殊情况
                        bRelations = await this._relationsManager.CreateAsync(input.AssociationUserId, CurrentUser.Id!.Value, input.RelationType, false).ConfigureAwait(false);
                    }
                    break;

            }
            // Every branch, nested defaults included, assigns bRelations, so it is definitely
            // assigned here; it is stored as the second row.
            await this._relationsRepository.InsertAsync(bRelations).ConfigureAwait(false);
        }
    }
}
