/*
 * Defines one fleet-size bucket for filtering and colouring airlines, with a colour and label
 * picked by its upper bound. ValidateAirline tests an airline's aircraft count against the bucket.
 */
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VMAirlabsAirlineSize
    {
        public string DisplayName { get; set; }
        public int MinSize { get; set; }
        public int MaxSize { get; set; }
        public string Color { get; set; }
        public VMAirlabsAirlineSize(int minSize, int maxSize)
        {
            MinSize = minSize;
            MaxSize = maxSize;
            // The colour and label are chosen only by MaxSize. Any bound not listed falls to the
            // last branch.
            if (MaxSize == 0)
            {
                Color = "#77c9b0";
                DisplayName = "Size 0";
            }
            else if (MaxSize == 10)
            {
                Color = "#02c39b";
                DisplayName = "From 1 to 9";
            }
            else if (MaxSize == 50)
            {
                Color = "#279175";
                DisplayName = "From 10 to 49";
            }
            else if (MaxSize == 100)
            {
                Color = "#068bbf";
                DisplayName = "From 50 to 99";
            }
            else if (MaxSize == 200)
            {
                Color = "#085abc";
                DisplayName = "From 100 to 199";
            }
            else if (MaxSize == 350)
            {
                Color = "#290db5";
                DisplayName = "From 200 to 349";
            }
            else
            {
                Color = "#4e0bb7 ";
                DisplayName = "Greater than 350";
            }
        }

        public bool ValidateAirline(FR24Airline airline)
        {
            // An unknown aircraft count belongs only to a bucket whose MaxSize is 0.
            if (airline.total_aircrafts == null) return MaxSize == 0;
            // Equal bounds mean an exact match: the (0,0) bucket accepts only 0 aircraft. Other
            // buckets are half-open [MinSize, MaxSize), so 50 aircraft fail (10,50) and match
            // (50,100).
            if (MinSize == MaxSize) return airline.total_aircrafts == MinSize;
            return MinSize <= airline.total_aircrafts && airline.total_aircrafts < MaxSize;
        }
    }
}
