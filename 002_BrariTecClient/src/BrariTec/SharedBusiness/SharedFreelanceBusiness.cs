using System;

namespace BrariTec.SharedBusiness
{
    public class FreelanceSeatingLayout
    {
        public int EcoSeats { get; set; }
        public int BusinessSeats { get; set; }
        public int FirstClassSeats { get; set; }
    }

    public static class SharedFreelanceBusiness
    {
        /// <summary>
        /// Splits an aircraft type's seats by class for freelance jobs: the luxe factor (0 to 1) is
        /// the share of premium seats, half business and half first class (first takes the
        /// smaller half); economy takes the rest.
        /// </summary>
        public static FreelanceSeatingLayout GetFreelanceSeatingLayout(int seats, double luxeFactor)
        {
            seats = Math.Max(0, seats);
            int premium = (int)Math.Round(seats * Math.Max(0, Math.Min(1, luxeFactor)));
            int first = premium / 2;
            return new FreelanceSeatingLayout()
            {
                FirstClassSeats = first,
                BusinessSeats = premium - first,
                EcoSeats = seats - premium
            };
        }
    }
}
