/*
 * Wraps one airline for display in the picker, deriving a logo path, a size colour and a tooltip
 * from its data and rank. Its SelectCommand hands the item to the parent VMAirlabsAirlinesSelect,
 * which sets and clears IsSelected on it.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;

namespace BrariTec.Client
{
    public class VMAirlabsAirline : BaseViewModel
    {
        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; OnPropertyChanged("IsSelected"); }
        }

        private VMAirlabsAirlinesSelect _parentVM;
        public string ImageSource { get; set; }
        public string SizeColor { get; set; }
        public string Tooltip { get; set; }
        public FR24Airline Airline { get; set; }
        public VMFreelanceRouteRank Rank { get; set; }

        public BaseCommand SelectCommand { get; set; }
        public VMAirlabsAirline(FR24Airline airline, VMAirlabsAirlinesSelect parentVM, string sizeColor, VMFreelanceRouteRank rank)
        {
            // The parent is kept only so that Select can pass this item back to it.
            _parentVM = parentVM;
            Rank = rank;
            Airline = airline;
            SelectCommand = new BaseCommand(Select);
            // The logo file name joins the IATA and ICAO codes, for example "AF" + "AFR" gives
            // "AFAFR.png". Any '*' is replaced by 'X', and the name "CON.png" is swapped for a
            // fixed other name.
            var imgName = airline.iata_code + airline.icao_code + ".png";
            imgName = imgName.Replace('*', 'X');
            if (imgName == "CON.png")
            {
                imgName = "2AX.png";
            }
            ImageSource = "/Views/Routes/Images/airline_logos/" + imgName;

            SizeColor = sizeColor;

            // A null airline name gives an empty tooltip base. Ranked airlines add two lines: rank
            // name with XP, then pay bonus.
            Tooltip = Airline.name ?? "";
            if (Rank != null)
            {
                Tooltip += $"\n{Rank.RankName} - {Rank.RankXPDisplay}\n{Rank.PayBonusDisplay}";
            }
        }

        private void Select()
        {
            _parentVM.SelectAirline(this);
        }
    }
}
