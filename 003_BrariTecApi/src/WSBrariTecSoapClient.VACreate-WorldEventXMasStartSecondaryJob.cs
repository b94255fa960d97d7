/*
 * Exposes the VA and WorldEvent operations of a remote service as typed methods. Each method
 * copies its arguments into an anonymous object and hands that object, together with an operation
 * name string, to Call<T>, or to CallAsync<T> in the Async twin, both inherited from RestShimBase.
 * Every operation comes as a blocking and an awaitable pair that send the same name and the same
 * payload members, so a change to one must be repeated in the other. Every method except
 * VAGetMembers and VAGetShareHolders puts an AccessParams value first in the payload. No method
 * here checks its arguments or keeps state of its own, and each returns whatever WSBrariTecResult
 * or WSBrariTecResult<T> the base call gives back.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BrariTec.Api.Auth;

namespace BrariTec.Api
{
    public partial class WSBrariTecSoapClient : RestShimBase
    {
        /// <summary>
        /// Sends VACreate with the creating company, the new VA's name and code, a decimal starting
        /// equity, and an optional image given as raw bytes plus a file name. None of these values
        /// is validated here, and a null imageData or imageName goes into the payload as null. The
        /// result is the non-generic WSBrariTecResult, so no typed data comes back with it.
        /// </summary>
        public WSBrariTecResult VACreate(AccessParams access, Guid companyId, string name, string code, decimal initialOwnerEquity, Byte[] imageData, string imageName)
        {
            // The payload members are named explicitly, so renaming a method parameter leaves the
            // sent names unchanged. Renaming a member here or editing the operation string does
            // change what is sent, and VACreateAsync must then be edited to match.
            return Call<WSBrariTecResult>("VACreate", new
            {
                access = access,
                companyId = companyId,
                name = name,
                code = code,
                initialOwnerEquity = initialOwnerEquity,
                imageData = imageData,
                imageName = imageName,
            });
        }
        /// <summary>
        /// Awaitable twin of VACreate. It uses the same operation name and payload members, and
        /// awaits CallAsync where the blocking form calls Call.
        /// </summary>
        public async Task<WSBrariTecResult> VACreateAsync(AccessParams access, Guid companyId, string name, string code, decimal initialOwnerEquity, Byte[] imageData, string imageName)
        {
            return await CallAsync<WSBrariTecResult>("VACreate", new
            {
                access = access,
                companyId = companyId,
                name = name,
                code = code,
                initialOwnerEquity = initialOwnerEquity,
                imageData = imageData,
                imageName = imageName,
            });
        }
        /// <summary>
        /// Sends VADistributeDividends for the VA in vaId on behalf of companyId. Both ids are sent
        /// as given, including Guid.Empty, because nothing checks them before the call.
        /// </summary>
        public WSBrariTecResult VADistributeDividends(AccessParams access, Guid vaId, Guid companyId)
        {
            return Call<WSBrariTecResult>("VADistributeDividends", new
            {
                access = access,
                vaId = vaId,
                companyId = companyId,
            });
        }
        /// <summary>
        /// Same request as VADistributeDividends, awaited. Keep the operation string and the three
        /// payload members identical to the blocking version.
        /// </summary>
        public async Task<WSBrariTecResult> VADistributeDividendsAsync(AccessParams access, Guid vaId, Guid companyId)
        {
            return await CallAsync<WSBrariTecResult>("VADistributeDividends", new
            {
                access = access,
                vaId = vaId,
                companyId = companyId,
            });
        }
        /// <summary>
        /// Sends VAFireMember with the acting company and the memberId to remove. Unlike
        /// VADistributeDividends it carries no vaId, so the payload holds only access, companyId
        /// and memberId.
        /// </summary>
        public WSBrariTecResult VAFireMember(AccessParams access, Guid companyId, Guid memberId)
        {
            return Call<WSBrariTecResult>("VAFireMember", new
            {
                access = access,
                companyId = companyId,
                memberId = memberId,
            });
        }
        public async Task<WSBrariTecResult> VAFireMemberAsync(AccessParams access, Guid companyId, Guid memberId)
        {
            return await CallAsync<WSBrariTecResult>("VAFireMember", new
            {
                access = access,
                companyId = companyId,
                memberId = memberId,
            });
        }
        /// <summary>
        /// Asks VAGetAircraftPermissions for one aircraft within a VA and a company. The result
        /// wraps a List&lt;Guid&gt;, so callers read the ids from the generic result rather than
        /// from the plain WSBrariTecResult returned by the command-style calls above.
        /// </summary>
        public WSBrariTecResult<List<Guid>> VAGetAircraftPermissions(AccessParams access, Guid vaId, Guid companyId, Guid aircraftId)
        {
            return Call<WSBrariTecResult<List<Guid>>>("VAGetAircraftPermissions", new
            {
                access = access,
                vaId = vaId,
                companyId = companyId,
                aircraftId = aircraftId,
            });
        }
        /// <summary>
        /// Awaitable form of VAGetAircraftPermissions. Its type argument
        /// WSBrariTecResult&lt;List&lt;Guid&gt;&gt; must stay the same as in the blocking version
        /// so both return the same shape.
        /// </summary>
        public async Task<WSBrariTecResult<List<Guid>>> VAGetAircraftPermissionsAsync(AccessParams access, Guid vaId, Guid companyId, Guid aircraftId)
        {
            return await CallAsync<WSBrariTecResult<List<Guid>>>("VAGetAircraftPermissions", new
            {
                access = access,
                vaId = vaId,
                companyId = companyId,
                aircraftId = aircraftId,
            });
        }
        /// <summary>
        /// Returns a single VAMember found by companyId alone. Compare VAGetMembers, which takes a
        /// vaId instead and returns a list.
        /// </summary>
        public WSBrariTecResult<VAMember> VAGetMember(AccessParams access, Guid companyId)
        {
            return Call<WSBrariTecResult<VAMember>>("VAGetMember", new
            {
                access = access,
                companyId = companyId,
            });
        }
        public async Task<WSBrariTecResult<VAMember>> VAGetMemberAsync(AccessParams access, Guid companyId)
        {
            return await CallAsync<WSBrariTecResult<VAMember>>("VAGetMember", new
            {
                access = access,
                companyId = companyId,
            });
        }
        /// <summary>
        /// One of the two calls in this class that send no AccessParams. The payload holds only
        /// vaId, and the result is a list of VAMember.
        /// </summary>
        public WSBrariTecResult<List<VAMember>> VAGetMembers(Guid vaId)
        {
            return Call<WSBrariTecResult<List<VAMember>>>("VAGetMembers", new
            {
                vaId = vaId,
            });
        }
        /// <summary>
        /// Awaitable VAGetMembers. Like the blocking form it sends vaId alone, so adding
        /// credentials would mean adding an access member to both payloads.
        /// </summary>
        public async Task<WSBrariTecResult<List<VAMember>>> VAGetMembersAsync(Guid vaId)
        {
            return await CallAsync<WSBrariTecResult<List<VAMember>>>("VAGetMembers", new
            {
                vaId = vaId,
            });
        }
        /// <summary>
        /// Returns People records for the VA in vaId, not VAMember records. Besides the operation
        /// name, the List&lt;People&gt; type argument and the extra access member are what set this
        /// call apart from VAGetMembers.
        /// </summary>
        public WSBrariTecResult<List<People>> VAGetMembersPeoples(AccessParams access, Guid vaId)
        {
            return Call<WSBrariTecResult<List<People>>>("VAGetMembersPeoples", new
            {
                access = access,
                vaId = vaId,
            });
        }
        public async Task<WSBrariTecResult<List<People>>> VAGetMembersPeoplesAsync(AccessParams access, Guid vaId)
        {
            return await CallAsync<WSBrariTecResult<List<People>>>("VAGetMembersPeoples", new
            {
                access = access,
                vaId = vaId,
            });
        }
        /// <summary>
        /// Returns a list of VAMember for the company in companyId. The operation name is singular
        /// although the result is a list, so the string must be kept exactly as written.
        /// </summary>
        public WSBrariTecResult<List<VAMember>> VAGetPendingMembershipProposal(AccessParams access, Guid companyId)
        {
            return Call<WSBrariTecResult<List<VAMember>>>("VAGetPendingMembershipProposal", new
            {
                access = access,
                companyId = companyId,
            });
        }
        public async Task<WSBrariTecResult<List<VAMember>>> VAGetPendingMembershipProposalAsync(AccessParams access, Guid companyId)
        {
            return await CallAsync<WSBrariTecResult<List<VAMember>>>("VAGetPendingMembershipProposal", new
            {
                access = access,
                companyId = companyId,
            });
        }
        /// <summary>
        /// Mirrors VAGetAircraftPermissions with peopleId in place of aircraftId. The payload order
        /// and the List&lt;Guid&gt; result are the same, so the two calls differ only in their last
        /// member name and their operation string.
        /// </summary>
        public WSBrariTecResult<List<Guid>> VAGetPeoplePermissions(AccessParams access, Guid vaId, Guid companyId, Guid peopleId)
        {
            return Call<WSBrariTecResult<List<Guid>>>("VAGetPeoplePermissions", new
            {
                access = access,
                vaId = vaId,
                companyId = companyId,
                peopleId = peopleId,
            });
        }
        public async Task<WSBrariTecResult<List<Guid>>> VAGetPeoplePermissionsAsync(AccessParams access, Guid vaId, Guid companyId, Guid peopleId)
        {
            return await CallAsync<WSBrariTecResult<List<Guid>>>("VAGetPeoplePermissions", new
            {
                access = access,
                vaId = vaId,
                companyId = companyId,
                peopleId = peopleId,
            });
        }
        /// <summary>
        /// The second call without AccessParams. It sends vaId only and returns a list of
        /// VAShareHolder entries.
        /// </summary>
        public WSBrariTecResult<List<VAShareHolder>> VAGetShareHolders(Guid vaId)
        {
            return Call<WSBrariTecResult<List<VAShareHolder>>>("VAGetShareHolders", new
            {
                vaId = vaId,
            });
        }
        public async Task<WSBrariTecResult<List<VAShareHolder>>> VAGetShareHoldersAsync(Guid vaId)
        {
            return await CallAsync<WSBrariTecResult<List<VAShareHolder>>>("VAGetShareHolders", new
            {
                vaId = vaId,
            });
        }
        /// <summary>
        /// Looks up a VA by companyId only, with no vaId, and returns it inside
        /// WSBrariTecResult&lt;VA&gt;.
        /// </summary>
        public WSBrariTecResult<VA> VAGetVA(AccessParams access, Guid companyId)
        {
            return Call<WSBrariTecResult<VA>>("VAGetVA", new
            {
                access = access,
                companyId = companyId,
            });
        }
        public async Task<WSBrariTecResult<VA>> VAGetVAAsync(AccessParams access, Guid companyId)
        {
            return await CallAsync<WSBrariTecResult<VA>>("VAGetVA", new
            {
                access = access,
                companyId = companyId,
            });
        }
        /// <summary>
        /// Returns VAMember entries for companyId, the same payload and result shape as
        /// VAGetPendingMembershipProposal. Only the operation name tells the two apart, so swapping
        /// the strings would still compile.
        /// </summary>
        public WSBrariTecResult<List<VAMember>> VAGetVAInvitations(AccessParams access, Guid companyId)
        {
            return Call<WSBrariTecResult<List<VAMember>>>("VAGetVAInvitations", new
            {
                access = access,
                companyId = companyId,
            });
        }
        public async Task<WSBrariTecResult<List<VAMember>>> VAGetVAInvitationsAsync(AccessParams access, Guid companyId)
        {
            return await CallAsync<WSBrariTecResult<List<VAMember>>>("VAGetVAInvitations", new
            {
                access = access,
                companyId = companyId,
            });
        }
        /// <summary>
        /// Lists VA entries for a worldId rather than for a company. The payload is access plus
        /// worldId.
        /// </summary>
        public WSBrariTecResult<List<VA>> VAGetVAs(AccessParams access, Guid worldId)
        {
            return Call<WSBrariTecResult<List<VA>>>("VAGetVAs", new
            {
                access = access,
                worldId = worldId,
            });
        }
        public async Task<WSBrariTecResult<List<VA>>> VAGetVAsAsync(AccessParams access, Guid worldId)
        {
            return await CallAsync<WSBrariTecResult<List<VA>>>("VAGetVAs", new
            {
                access = access,
                worldId = worldId,
            });
        }
        /// <summary>
        /// Invites by an airline code string rather than by a Guid. invitedAirlineCode is sent
        /// unchanged, with no trimming, case change or null check here.
        /// </summary>
        public WSBrariTecResult VAInviteMember(AccessParams access, Guid companyId, Guid vaId, string invitedAirlineCode)
        {
            return Call<WSBrariTecResult>("VAInviteMember", new
            {
                access = access,
                companyId = companyId,
                vaId = vaId,
                invitedAirlineCode = invitedAirlineCode,
            });
        }
        public async Task<WSBrariTecResult> VAInviteMemberAsync(AccessParams access, Guid companyId, Guid vaId, string invitedAirlineCode)
        {
            return await CallAsync<WSBrariTecResult>("VAInviteMember", new
            {
                access = access,
                companyId = companyId,
                vaId = vaId,
                invitedAirlineCode = invitedAirlineCode,
            });
        }
        /// <summary>
        /// Accepting and declining share this one operation, and the accept flag decides which. For
        /// example, accept = false sends the same access, companyId and vaId with accept set to
        /// false.
        /// </summary>
        public WSBrariTecResult VAMemberAcceptInvitation(AccessParams access, Guid companyId, Guid vaId, Boolean accept)
        {
            return Call<WSBrariTecResult>("VAMemberAcceptInvitation", new
            {
                access = access,
                companyId = companyId,
                vaId = vaId,
                accept = accept,
            });
        }
        public async Task<WSBrariTecResult> VAMemberAcceptInvitationAsync(AccessParams access, Guid companyId, Guid vaId, Boolean accept)
        {
            return await CallAsync<WSBrariTecResult>("VAMemberAcceptInvitation", new
            {
                access = access,
                companyId = companyId,
                vaId = vaId,
                accept = accept,
            });
        }
        /// <summary>
        /// Sends the acceptMigration flag for companyId. It returns
        /// WSBrariTecResult&lt;Boolean&gt;, whereas VAMemberAcceptInvitation returns the plain
        /// result.
        /// </summary>
        public WSBrariTecResult<Boolean> VAMemberSaveAccepts(AccessParams access, Guid companyId, Boolean acceptMigration)
        {
            return Call<WSBrariTecResult<Boolean>>("VAMemberSaveAccepts", new
            {
                access = access,
                companyId = companyId,
                acceptMigration = acceptMigration,
            });
        }
        public async Task<WSBrariTecResult<Boolean>> VAMemberSaveAcceptsAsync(AccessParams access, Guid companyId, Boolean acceptMigration)
        {
            return await CallAsync<WSBrariTecResult<Boolean>>("VAMemberSaveAccepts", new
            {
                access = access,
                companyId = companyId,
                acceptMigration = acceptMigration,
            });
        }
        /// <summary>
        /// Sends VAProposeMembership with the proposing company and the target vaId. The plain
        /// WSBrariTecResult return carries no typed data.
        /// </summary>
        public WSBrariTecResult VAProposeMembership(AccessParams access, Guid companyId, Guid vaId)
        {
            return Call<WSBrariTecResult>("VAProposeMembership", new
            {
                access = access,
                companyId = companyId,
                vaId = vaId,
            });
        }
        public async Task<WSBrariTecResult> VAProposeMembershipAsync(AccessParams access, Guid companyId, Guid vaId)
        {
            return await CallAsync<WSBrariTecResult>("VAProposeMembership", new
            {
                access = access,
                companyId = companyId,
                vaId = vaId,
            });
        }
        /// <summary>
        /// ownerEquity is a decimal, like initialOwnerEquity in VACreate, so the amount keeps its
        /// exact decimal digits up to this call. No range or sign check is made here.
        /// </summary>
        public WSBrariTecResult VAProposeOwnerEquity(AccessParams access, Guid companyId, Guid vaId, decimal ownerEquity)
        {
            return Call<WSBrariTecResult>("VAProposeOwnerEquity", new
            {
                access = access,
                companyId = companyId,
                vaId = vaId,
                ownerEquity = ownerEquity,
            });
        }
        public async Task<WSBrariTecResult> VAProposeOwnerEquityAsync(AccessParams access, Guid companyId, Guid vaId, decimal ownerEquity)
        {
            return await CallAsync<WSBrariTecResult>("VAProposeOwnerEquity", new
            {
                access = access,
                companyId = companyId,
                vaId = vaId,
                ownerEquity = ownerEquity,
            });
        }
        /// <summary>
        /// Sends VAQuitVA with the leaving company and the vaId it leaves. The payload is the same
        /// three-member shape as VAProposeMembership, and only the operation string differs.
        /// </summary>
        public WSBrariTecResult VAQuitVA(AccessParams access, Guid companyId, Guid vaId)
        {
            return Call<WSBrariTecResult>("VAQuitVA", new
            {
                access = access,
                companyId = companyId,
                vaId = vaId,
            });
        }
        public async Task<WSBrariTecResult> VAQuitVAAsync(AccessParams access, Guid companyId, Guid vaId)
        {
            return await CallAsync<WSBrariTecResult>("VAQuitVA", new
            {
                access = access,
                companyId = companyId,
                vaId = vaId,
            });
        }
        /// <summary>
        /// Sends a whole VAMember object under the member key, exactly as the caller holds it, with
        /// no null check.
        /// </summary>
        public WSBrariTecResult VASaveMember(AccessParams access, Guid companyId, VAMember member)
        {
            return Call<WSBrariTecResult>("VASaveMember", new
            {
                access = access,
                companyId = companyId,
                member = member,
            });
        }
        public async Task<WSBrariTecResult> VASaveMemberAsync(AccessParams access, Guid companyId, VAMember member)
        {
            return await CallAsync<WSBrariTecResult>("VASaveMember", new
            {
                access = access,
                companyId = companyId,
                member = member,
            });
        }
        /// <summary>
        /// Sends field changes in updateVA together with an optional image in imageData and
        /// imageName, as VACreate does. Unlike VACreate, it returns the VA inside
        /// WSBrariTecResult&lt;VA&gt;.
        /// </summary>
        public WSBrariTecResult<VA> VAUpdate(AccessParams access, Guid companyId, Guid vaId, VA updateVA, Byte[] imageData, string imageName)
        {
            return Call<WSBrariTecResult<VA>>("VAUpdate", new
            {
                access = access,
                companyId = companyId,
                vaId = vaId,
                updateVA = updateVA,
                imageData = imageData,
                imageName = imageName,
            });
        }
        public async Task<WSBrariTecResult<VA>> VAUpdateAsync(AccessParams access, Guid companyId, Guid vaId, VA updateVA, Byte[] imageData, string imageName)
        {
            return await CallAsync<WSBrariTecResult<VA>>("VAUpdate", new
            {
                access = access,
                companyId = companyId,
                vaId = vaId,
                updateVA = updateVA,
                imageData = imageData,
                imageName = imageName,
            });
        }
        /// <summary>
        /// Sets the members linked to one aircraft. VAUpdateMemberAircrafts works the other way,
        /// setting the aircraft linked to one member. memberIds is sent as given, with no check for
        /// null, empty or repeated ids.
        /// </summary>
        public WSBrariTecResult VAUpdateAircraftMembers(AccessParams access, Guid companyId, Guid aircraftId, List<Guid> memberIds)
        {
            return Call<WSBrariTecResult>("VAUpdateAircraftMembers", new
            {
                access = access,
                companyId = companyId,
                aircraftId = aircraftId,
                memberIds = memberIds,
            });
        }
        public async Task<WSBrariTecResult> VAUpdateAircraftMembersAsync(AccessParams access, Guid companyId, Guid aircraftId, List<Guid> memberIds)
        {
            return await CallAsync<WSBrariTecResult>("VAUpdateAircraftMembers", new
            {
                access = access,
                companyId = companyId,
                aircraftId = aircraftId,
                memberIds = memberIds,
            });
        }
        /// <summary>
        /// Reverse of VAUpdateAircraftMembers: one memberId with a list of aircraftIds. The list
        /// goes into the payload as given.
        /// </summary>
        public WSBrariTecResult VAUpdateMemberAircrafts(AccessParams access, Guid companyId, Guid memberId, List<Guid> aircraftIds)
        {
            return Call<WSBrariTecResult>("VAUpdateMemberAircrafts", new
            {
                access = access,
                companyId = companyId,
                memberId = memberId,
                aircraftIds = aircraftIds,
            });
        }
        public async Task<WSBrariTecResult> VAUpdateMemberAircraftsAsync(AccessParams access, Guid companyId, Guid memberId, List<Guid> aircraftIds)
        {
            return await CallAsync<WSBrariTecResult>("VAUpdateMemberAircrafts", new
            {
                access = access,
                companyId = companyId,
                memberId = memberId,
                aircraftIds = aircraftIds,
            });
        }
        /// <summary>
        /// Links one peopleId to a list of memberIds and returns WSBrariTecResult&lt;Boolean&gt;.
        /// VAUpdatePeopleMembers is the reverse direction with the same result type.
        /// </summary>
        public WSBrariTecResult<Boolean> VAUpdateMemberPeoples(AccessParams access, Guid companyId, Guid peopleId, List<Guid> memberIds)
        {
            return Call<WSBrariTecResult<Boolean>>("VAUpdateMemberPeoples", new
            {
                access = access,
                companyId = companyId,
                peopleId = peopleId,
                memberIds = memberIds,
            });
        }
        public async Task<WSBrariTecResult<Boolean>> VAUpdateMemberPeoplesAsync(AccessParams access, Guid companyId, Guid peopleId, List<Guid> memberIds)
        {
            return await CallAsync<WSBrariTecResult<Boolean>>("VAUpdateMemberPeoples", new
            {
                access = access,
                companyId = companyId,
                peopleId = peopleId,
                memberIds = memberIds,
            });
        }
        /// <summary>
        /// Sends VAUpdateMemberRole, assigning roleId to memberId within companyId. All ids are
        /// Guids passed through unchanged.
        /// </summary>
        public WSBrariTecResult VAUpdateMemberRole(AccessParams access, Guid companyId, Guid memberId, Guid roleId)
        {
            return Call<WSBrariTecResult>("VAUpdateMemberRole", new
            {
                access = access,
                companyId = companyId,
                memberId = memberId,
                roleId = roleId,
            });
        }
        public async Task<WSBrariTecResult> VAUpdateMemberRoleAsync(AccessParams access, Guid companyId, Guid memberId, Guid roleId)
        {
            return await CallAsync<WSBrariTecResult>("VAUpdateMemberRole", new
            {
                access = access,
                companyId = companyId,
                memberId = memberId,
                roleId = roleId,
            });
        }
        /// <summary>
        /// Links one memberId to a list of peopleIds, the mirror of VAUpdateMemberPeoples. Note the
        /// swapped member names, memberId with peopleIds, when editing either payload.
        /// </summary>
        public WSBrariTecResult<Boolean> VAUpdatePeopleMembers(AccessParams access, Guid companyId, Guid memberId, List<Guid> peopleIds)
        {
            return Call<WSBrariTecResult<Boolean>>("VAUpdatePeopleMembers", new
            {
                access = access,
                companyId = companyId,
                memberId = memberId,
                peopleIds = peopleIds,
            });
        }
        public async Task<WSBrariTecResult<Boolean>> VAUpdatePeopleMembersAsync(AccessParams access, Guid companyId, Guid memberId, List<Guid> peopleIds)
        {
            return await CallAsync<WSBrariTecResult<Boolean>>("VAUpdatePeopleMembers", new
            {
                access = access,
                companyId = companyId,
                memberId = memberId,
                peopleIds = peopleIds,
            });
        }
        /// <summary>
        /// Returns one WorldEventLeaderboardEntry for companyId. The payload has no event or world
        /// id, only access and companyId.
        /// </summary>
        public WSBrariTecResult<WorldEventLeaderboardEntry> WorldEventGetMyLeaderboardEntry(AccessParams access, Guid companyId)
        {
            return Call<WSBrariTecResult<WorldEventLeaderboardEntry>>("WorldEventGetMyLeaderboardEntry", new
            {
                access = access,
                companyId = companyId,
            });
        }
        public async Task<WSBrariTecResult<WorldEventLeaderboardEntry>> WorldEventGetMyLeaderboardEntryAsync(AccessParams access, Guid companyId)
        {
            return await CallAsync<WSBrariTecResult<WorldEventLeaderboardEntry>>("WorldEventGetMyLeaderboardEntry", new
            {
                access = access,
                companyId = companyId,
            });
        }
        /// <summary>
        /// This and the next two WorldEventXMas operations send identical payloads of access,
        /// companyId and aircraftTypeId, and each returns an Aircraft. The operation string is the
        /// only thing that tells them apart, and the compiler cannot catch a mistyped or swapped
        /// string.
        /// </summary>
        public WSBrariTecResult<Aircraft> WorldEventXMasRestartCurrentMainMissionWithAnotherAircraft(AccessParams access, Guid companyId, Guid aircraftTypeId)
        {
            return Call<WSBrariTecResult<Aircraft>>("WorldEventXMasRestartCurrentMainMissionWithAnotherAircraft", new
            {
                access = access,
                companyId = companyId,
                aircraftTypeId = aircraftTypeId,
            });
        }
        public async Task<WSBrariTecResult<Aircraft>> WorldEventXMasRestartCurrentMainMissionWithAnotherAircraftAsync(AccessParams access, Guid companyId, Guid aircraftTypeId)
        {
            return await CallAsync<WSBrariTecResult<Aircraft>>("WorldEventXMasRestartCurrentMainMissionWithAnotherAircraft", new
            {
                access = access,
                companyId = companyId,
                aircraftTypeId = aircraftTypeId,
            });
        }
        /// <summary>
        /// Same payload and result type as the operation above. Only the operation name
        /// WorldEventXMasRestartMainMission differs.
        /// </summary>
        public WSBrariTecResult<Aircraft> WorldEventXMasRestartMainMission(AccessParams access, Guid companyId, Guid aircraftTypeId)
        {
            return Call<WSBrariTecResult<Aircraft>>("WorldEventXMasRestartMainMission", new
            {
                access = access,
                companyId = companyId,
                aircraftTypeId = aircraftTypeId,
            });
        }
        public async Task<WSBrariTecResult<Aircraft>> WorldEventXMasRestartMainMissionAsync(AccessParams access, Guid companyId, Guid aircraftTypeId)
        {
            return await CallAsync<WSBrariTecResult<Aircraft>>("WorldEventXMasRestartMainMission", new
            {
                access = access,
                companyId = companyId,
                aircraftTypeId = aircraftTypeId,
            });
        }
        /// <summary>
        /// The third of the identically shaped WorldEventXMas calls. It returns the Aircraft inside
        /// WSBrariTecResult&lt;Aircraft&gt;, like the other two.
        /// </summary>
        public WSBrariTecResult<Aircraft> WorldEventXMasStartNextMainJob(AccessParams access, Guid companyId, Guid aircraftTypeId)
        {
            return Call<WSBrariTecResult<Aircraft>>("WorldEventXMasStartNextMainJob", new
            {
                access = access,
                companyId = companyId,
                aircraftTypeId = aircraftTypeId,
            });
        }
        public async Task<WSBrariTecResult<Aircraft>> WorldEventXMasStartNextMainJobAsync(AccessParams access, Guid companyId, Guid aircraftTypeId)
        {
            return await CallAsync<WSBrariTecResult<Aircraft>>("WorldEventXMasStartNextMainJob", new
            {
                access = access,
                companyId = companyId,
                aircraftTypeId = aircraftTypeId,
            });
        }
        /// <summary>
        /// Adds departureICAO to the usual three members. The string is sent as given, with no
        /// format, length or case check here.
        /// </summary>
        public WSBrariTecResult<Aircraft> WorldEventXMasStartSecondaryJob(AccessParams access, Guid companyId, Guid aircraftTypeId, string departureICAO)
        {
            return Call<WSBrariTecResult<Aircraft>>("WorldEventXMasStartSecondaryJob", new
            {
                access = access,
                companyId = companyId,
                aircraftTypeId = aircraftTypeId,
                departureICAO = departureICAO,
            });
        }
        /// <summary>
        /// Awaitable twin of WorldEventXMasStartSecondaryJob. Its four payload members and
        /// operation string must match the blocking form.
        /// </summary>
        public async Task<WSBrariTecResult<Aircraft>> WorldEventXMasStartSecondaryJobAsync(AccessParams access, Guid companyId, Guid aircraftTypeId, string departureICAO)
        {
            return await CallAsync<WSBrariTecResult<Aircraft>>("WorldEventXMasStartSecondaryJob", new
            {
                access = access,
                companyId = companyId,
                aircraftTypeId = aircraftTypeId,
                departureICAO = departureICAO,
            });
        }
    }
}
