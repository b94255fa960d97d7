/*
 * Derives display values for an airport: whether the current company runs one of its FBOs, a label
 * for a staff category, the map pin image path, and a dotted size string. The FBO and pin checks
 * compare against GlobalData.Instance.CurrentCompany, and for basecamps also CurrentVA, so that
 * state must be set before they are called.
 */
using BrariTec.Api;
using System.Linq;

namespace BrariTec.Client
{
    public static class AirportBusiness
    {
        #region Public methods

        /// <summary>
        /// Returns true when any FBO's CompanyId equals the current company's Id; a null FBO list
        /// counts as none.
        /// </summary>
        public static bool IsOneFBOMine(Airport airport)
        {
            if (airport.FBOs == null)
            {
                return false;
            }

            return airport.FBOs.Any(
                f => f.CompanyId == GlobalData.Instance.CurrentCompany.Id
            );
        }

        /// <summary>
        /// Management, All and any value not listed fall through with res still "Unknown".
        /// </summary>
        public static string GetJobName(PeopleCategory category)
        {
            string res = "Unknown";
            switch (category)
            {
                case PeopleCategory.Pilot:
                    res = "Pilot";
                    break;

                case PeopleCategory.CabinCrew:
                    res = "Flight Attendant";
                    break;

                case PeopleCategory.Mechanic:
                    res = "Mechanic";
                    break;

                case PeopleCategory.Management:
                    break;

                case PeopleCategory.All:
                    break;
            }

            return res;
        }

        /// <summary>
        /// Checks run in a fixed order and the first match wins: null airport, Telrebex add-on,
        /// basecamp, then size, so a basecamp never reaches the size pins.
        /// </summary>
        public static string GetPion(Airport airport)
        {
            if (airport == null)
            {
                return "/Views/Images/Maps/pion0.png";
            }

            // The Telrebex check comes before basecamp and size, so an Telrebex airport always
            // gets this pin.
            if (TelrebexOffshoreIndustriesBusiness.IsAirportTelrebex(airport))
            {
                return "/Views/Images/Maps/pion13.png";
            }

            // We check the basecamp
            if (airport.IsBasecamp)
            {
                // The path is a folder, then a base name, then a water or plain suffix. Ownership
                // by the current company is tested before the VA, so a basecamp owned by both gets
                // the owned icon. Example: a VA-owned basecamp with a water runway gives
                // .../basecamp/icon_map_va_water.png.
                string res = "/Views/Industry/Images/basecamp/";
                if (airport.AirportOwnerships != null)
                {
                    if (airport.AirportOwnerships.Any(
                        o => o.CompanyId == GlobalData.Instance.CurrentCompany.Id
                    ))
                    {
                        res += "icon_map_owned";
                        if (airport.HasWaterRunway)
                        {
                            res += "_water.png";
                        }
                        else
                        {
                            res += ".png";
                        }

                        return res;
                    }
                }

                // CurrentVA may be null here, so it is tested before its Id is read;
                // CurrentCompany gets no such test.
                if (airport.AirportOwnerships != null && GlobalData.Instance.CurrentVA != null)
                {
                    if (airport.AirportOwnerships
                        .Any(o => o.CompanyId == GlobalData.Instance.CurrentVA.Id))
                    {
                        res += "icon_map_va";
                        if (airport.HasWaterRunway)
                        {
                            res += "_water.png";
                        }
                        else
                        {
                            res += ".png";
                        }

                        return res;
                    }
                }

                res += "icon_map";
                if (airport.HasWaterRunway)
                {
                    res += "_water.png";
                }
                else
                {
                    res += ".png";
                }

                return res;
            }

            // Size thresholds: above 4 gives pion12, exactly 4 gives pion6, 0 gives pion8, and 1
            // to 3 or a negative size fall through to pion10.
            if (airport.Size > 4)
            {
                return "/Views/Images/Maps/pion12.png";
            }

            if (airport.Size > 3)
            {
                return "/Views/Images/Maps/pion6.png";
            }

            if (airport.Size == 0)
            {
                return "/Views/Images/Maps/pion8.png";
            }

            return "/Views/Images/Maps/pion10.png";
        }

        public static string GetSizeDisplay(Airport airport)
        {
            // Sizes above 3 show nothing; otherwise the string holds Size dots, so Size 2 gives
            // "..". A negative size makes Substring throw ArgumentOutOfRangeException.
            if (airport.Size > 3)
            {
                return "";
            }

            return ".......".Substring(0, airport.Size);
        }

        #endregion Public methods
    }
}
