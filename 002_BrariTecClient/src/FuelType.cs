namespace BrariTec.Client
{
    /// <summary>
    /// Values of the int fuel type an aircraft type and an addon carry: 0 is 100LL (gasoline),
    /// every other value jet fuel (kerosene).
    /// </summary>
    public static class FuelType
    {
        public const int Fuel100LL = 0;
        public const int Jet = 1;

        public const int Gasoline = Fuel100LL;
        public const int Kerosene = Jet;
    }
}
