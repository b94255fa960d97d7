/*
 * Holds virtual-airline checks and display helpers, all read from the current VA member and
 * current VA in GlobalData. The two permission checks allow assignment only when a current member
 * exists whose role permission is Dispatcher or lower in the enum ordering. The colour, label and
 * ownership helpers each compare a company id with the current VA's id and fall back to the non-VA
 * result when no VA is loaded.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace BrariTec.Client
{
    public static class VABusiness
    {
        public static bool ComputeCanAssignToVAMember()
        {
            // Lower enum values rank higher here: any role whose permission value is Dispatcher or
            // smaller may assign.
            return GlobalData.Instance.CurrentVAMember != null && GlobalData.Instance.CurrentVAMember.VARole.Permission <= VAMemberPermission.Dispatcher;
        }

        public static bool ComputeCanAssignToVAMember(Mission mission)
        {
            if (GlobalData.Instance.CurrentVAMember == null || GlobalData.Instance.CurrentVAMember.VARole.Permission > VAMemberPermission.Dispatcher)
            {
                return false;
            }

            // Beyond the role check, the mission must belong to the member's own VA.
            return mission.CompanyId == GlobalData.Instance.CurrentVAMember.VAId;
        }

        public static void SelectAssignToVAMember(IEnumerable<VMMissionLeg> parentVMs, Guid? missionId, List<Guid> cargoIds, List<Guid> charterIds, Guid? assignedWorkId)
        {
            Navigation.NavigateToAssignToVAMember(
                parentVMs,
                missionId,
                cargoIds,
                charterIds,
                assignedWorkId
                );
        }

        /// <summary>
        /// Returns the VA background colour for the current VA's own company and Transparent
        /// otherwise, including when no VA is loaded or the id is null.
        /// </summary>
        public static string GetColor(Guid? companyId)
        {
            string color = "Transparent";
            if (GlobalData.Instance.CurrentVA != null && companyId == GlobalData.Instance.CurrentVA.Id)
            {
                color = GetVABackgroundGreenColor();
            }

            return color;
        }

        public static string GetColorDisplay(Guid? companyId)
        {
            string display = "Non-VA employee";
            if (GlobalData.Instance.CurrentVA != null && companyId == GlobalData.Instance.CurrentVA.Id)
            {
                display = "VA employee";
            }

            return display;
        }

        public static string GetVABackgroundGreenColor()
        {
            // Reads the colour from the VABackgroundBrush application resource and returns its
            // string form, as GetColor expects.
            return (App.Current.Resources["VABackgroundBrush"] as SolidColorBrush).Color.ToString();

        }

        public static bool IsOwnedByVA(Guid? companyId)
        {
            bool owned = false;
            if (GlobalData.Instance.CurrentVA != null && companyId == GlobalData.Instance.CurrentVA.Id)
            {
                owned = true;
            }

            return owned;
        }
    }
}
