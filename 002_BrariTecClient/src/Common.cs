/*
 * Shared enums for mission, gliding, rating, moderation, offshore-flight and time-of-day states,
 * plus plain value structs that carry simulator data. Each enum member has an explicit number, and
 * those numbers, not the member names, are what a stored or exchanged value has to match. The
 * structs marked with sequential, one-byte-packed layout are marshalled to unmanaged memory field
 * by field in declaration order with no padding, so field order and the fixed sizes given in the
 * marshalling attributes define their binary shape.
 */
using System;
using System.Runtime.InteropServices;

namespace BrariTec.Client
{
    /// <summary>
    /// Carries a single altitude and has no explicit layout attribute, unlike the packed structs
    /// further down.
    /// </summary>
    public struct FSGroundElevationDataStruct
    {
        public double PlaneAltitude;
    }

    public enum GliderMissionState
    {
        NotStarted = 0,
        InProgress = 1,
        Ended = 2
    }

    public enum GlidingState
    {
        NotStarted = 0,
        InProgress = 1,
        Ended = 2
    }

    /// <summary>
    /// Numbering starts at 1, so a default-initialized value of this type is 0 and matches no named
    /// member.
    /// </summary>
    public enum FlightRatingEnum
    {
        A = 1,
        B = 2,
        C = 3,
        D = 4,
        E = 5,
    }

    public enum AircraftModerationStatus
    {
        WaitingModeration = 0,
        ModeratedOK = 1,
        ModeratedBanned = 2,
        ModeratedRedoTestFlight = 3,
    }

    /// <summary>
    /// The members are numbered 0 to 7 in declaration order, with Failed as the last value.
    /// </summary>
    public enum TelrebexOffshoreStatus
    {
        WaitingForStart = 0,
        FlyToLocation = 1,
        LandNear = 2,
        WaitingAircraftStopped = 3,
        PAXDrop = 4,
        PAXDropFinished = 5,
        FlyToArrival = 6,
        Failed = 7,
    }

    /// <summary>
    /// Numbering starts at 1, so a default value of 0 matches none of the three named members.
    /// </summary>
    public enum FS2020TimeOfDay
    {
        Day = 1,
        DuskOrDawn = 2,
        Night = 3
    }

    //
    // FS2004 and P3D C API
    //

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FSSetPayloadStruct
    {
        /// <summary>
        /// Marshalled inline as a fixed block of 20 four-byte ints, so the unmanaged side always
        /// sees 80 bytes for this field.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 20)]
        public int[] Payloads;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FSSetFuelStruct
    {
        /// <summary>
        /// Eleven doubles back to back with no padding make an 88-byte block, and the unmanaged
        /// reader takes the tank levels in this exact order.
        /// </summary>
        public Double FuelTankCenterLevel;
        public Double FuelTankCenter2Level;
        public Double FuelTankCenter3Level;
        public Double FuelTankLeftMainLevel;
        public Double FuelTankLeftAuxLevel;
        public Double FuelTankLeftTipLevel;
        public Double FuelTankRightMainLevel;
        public Double FuelTankRightAuxLevel;
        public Double FuelTankRightTipLevel;
        public Double FuelTankExternal1Level;
        public Double FuelTankExternal2Level;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FSSetIdentifierStruct
    {
        /// <summary>
        /// A bool field in a marshalled struct defaults to the four-byte Win32 BOOL. Each string
        /// after it becomes an inline block of 256 characters, and longer text is cut to fit.
        /// </summary>
        public bool ATCHeavy;
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string ATCId;
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string ATCAirline;
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string ATCFlightNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FSDisableSimStruct
    {
        public int SimDisabled;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FSSetPanelFailuresStruct
    {
        public int PartialPanelFailure;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FSSetPositionStruct
    {
        /// <summary>
        /// The field order altitude, latitude, longitude, heading is the binary order, so moving a
        /// field changes what the receiver reads.
        /// </summary>
        public double PlaneAltitude;
        public double PlaneLatitude;
        public double PlaneLongitude;
        public double PlaneHeadingDegreesTrue;
    }

    // FS 2020

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FS2020PayloadStruct
    {
        /// <summary>
        /// The name takes a fixed 256-character inline block and the weight int follows it
        /// directly.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Name;
        public int Weight;
    }

}
