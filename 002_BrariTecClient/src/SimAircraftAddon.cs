/*
 * Holds an aircraft's design figures, fuel and payload setup as plain settable properties, with no
 * logic or checks of its own.
 */
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class SimAircraftAddon
    {
        /// <summary>
        /// A byte, unlike the int EngineType in FSDataStruct, so copying that value needs a cast.
        /// </summary>
        public byte EngineType { get; set; }

        public int NumberOfEngines { get; set; }

        public double DesignSpeedVS0 { get; set; }

        public double DesignSpeedVS1 { get; set; }

        public double DesignSpeedVC { get; set; }

        public int MaximumGrossWeight { get; set; }

        public int EmptyWeight { get; set; }

        public int EstimatedCruiseFF { get; set; }

        public double FuelTotalCapacity { get; set; }

        public int Seats { get; set; }

        public double MaximumRange { get; set; }

        public int FuelType { get; set; }

        public string AircraftType { get; set; }

        public string AircraftAirFile { get; set; }

        public string AircraftName { get; set; }

        public short SimulatorVersion { get; set; }

        /// <summary>
        /// No initializer: FuelTanks and Payloads stay null until assigned.
        /// </summary>
        public List<SimFuelTank> FuelTanks { get; set; }

        public List<SimPayload> Payloads { get; set; }
    }
}
