using System.Runtime.InteropServices;

namespace BrariTec.Client
{
    /// <summary>
    /// Sequential layout with Pack = 1 makes every field follow the previous one with no padding,
    /// so field order, types and array sizes must match the data definition registered with
    /// SimConnect exactly; reordering or retyping any member shifts every later value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FSDataStruct
    {
        
            /// <summary>
            /// ByValTStr reserves a fixed 256-character buffer inline in the struct, so the
            /// string's length never changes the layout.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string ATCModel;          // ATC MODEL
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string ATCType;           // ATC TYPE     
            /// <summary>
            /// Speeds and weights arrive in the units noted beside each field, so conversions
            /// happen wherever these values are consumed.
            /// </summary>
            public double DesignSpeedVC;        // 69631    <feet per second>
            public double DesignSpeedVS0;       // 69632    <feet per second>
            public double DesignSpeedVS1;       // 69633    <feet per second>
            public int EmptyWeight;          // 69635    <pounds>
            public int EngineType;           // 69636    <selection>
            public int EstimatedFuelFlow;    // TOTAL ESTIMATED CRUISE FF
            public int FuelTankCenterCapacity;        // 69643    <gallons> 
            public int FuelTankCenter2Capacity;       // 69644    <gallons> 
            public int FuelTankCenter3Capacity;       // 69645    <gallons> 
            public int FuelTankLeftMainCapacity;      // 69646    <gallons> 
            public int FuelTankLeftAuxCapacity;       // 69647    <gallons> 
            public int FuelTankLeftTipCapacity;       // 69648    <gallons> 
            public int FuelTankRightMainCapacity;    // 69649    <gallons> 
            public int FuelTankRightAuxCapacity;     // 69650    <gallons> 
            public int FuelTankRightTipCapacity;     // 69651    <gallons> 
            public int FuelTankExternal1Capacity;    // 69652    <gallons> 
            public int FuelTankExternal2Capacity;    // 69653    <gallons> 
            public int FuelTotalCapacity;            // 69404    <gallons>
            public int MaxGrossWeight;       // MAX WEIGHT
            public int NumberOfEngines;      // 69655
            /// <summary>
            /// Exactly 20 payload entries are always marshalled inline; stations beyond
            /// PayloadStationCount are still present in the layout and must be ignored by readers.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public FS2020PayloadStruct[] Payloads;
            public double AirspeedTrue;          //《Airspeed True》 [ feet per second ]           69929
            public double AirspeedIndicated;     // 《Airspeed Indicated》 [ feet per second ]       69928
            public int IndicatedAltitude;    // 《Indicated Altitude》 [ feet ]                  69392
            public double PlaneAltitude;         // 《Plane Altitude 》[ feet ]                      69414
            /// <summary>
            /// Declared as int, so a radian angle is truncated to a whole number when stored here.
            /// </summary>
            public int PlaneBankDegrees;     // 《Plane Bank Degrees》 [ radian ]                 69457
            public double MagneticCompass;       // 《Magnetic Compass》 [ number ]                  69447
            /// <summary>
            /// Stored as a double like its neighbours; the trailing note about scaling is the only
            /// hint of how callers interpret it.
            /// </summary>
            public double GForce;                // 《G Force 》 10 times decreased for floattostring69446
            public double GroundVelocity;        // 《Ground Velocity》                              69433
            /// <summary>
            /// Simulator booleans are read as int, so zero means false and any other value means
            /// true.
            /// </summary>
            public int CrashFlag;            // 《Crash Flag》 [ bool ]                          69128
            public double PlaneLatitude;         // 《Plane Latitude》 [ Degrees ]                   69475
            public double PlaneLongitude;        // 《Plane Longitude》 [ Degrees ]                  69476
            public int PlanePitchDegrees;    // 《Plane Pitch Degrees》 [ radian ]               69456
            public int SimOnGround;          // 《Sim On Ground》 [ bool ]                       69428
            public double RadioHeight;           // 《Radio Height》 [ feet ]                        69437 
            public int IsSlewActive;         // 《Is Slew Active》 [ bool ]                      69396
            public int VelocityWorldY;       // 《Velocity World Y》  [feet per minute]          69405       
            public int AmbientWindDirection; // 《Ambient Wind Direction》                       69594
            public int AmbientWindVelocity;  // 《Ambient Wind Velocity》                        69595
            public double FuelTankCenterLevel;            // 《Fuel Tank Center Level》    69644
            public double FuelTankCenter2Level;           // 《Fuel Tank Center2 Level》   69645
            public double FuelTankCenter3Level;           // 《Fuel Tank Center3 Level》   69646
            public double FuelTankLeftMainLevel;          // 《Fuel Tank Left Main Level》 69647
            public double FuelTankLeftAuxLevel;           // 《Fuel Tank Left Aux Level》  69648
            public double FuelTankLeftTipLevel;           // 《Fuel Tank Left Tip Level》  69649
            public double FuelTankRightMainLevel;         // 《Fuel Tank Right Main Level》69650
            public double FuelTankRightAuxLevel;          // 《Fuel Tank Right Aux Level》 69651
            public double FuelTankRightTipLevel;          // 《Fuel Tank Right Tip Level》 69652
            public double FuelTankExternal1Level;         // 《Fuel Tank External1 Level》 69653
            public double FuelTankExternal2Level;         // 《Fuel Tank External2 Level》 69654
            /// <summary>
            /// Fixed at four entries, one per engine slot; entries past NumberOfEngines hold
            /// whatever the simulator reports for absent engines.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public double[] RecipEngFuelFlowArray;     // 《Recip Eng Fuel Flow》     69634
            public double AbsoluteTime;              //《Absolute Time》 60
            public double TotalWeight;               //《TotalWeight》   0
            public int OverspeedWarning;             //《OverspeedWarning》 0
            public double PressureAltitude;          //《PressureAltitude》 0
            public int StallWarning;                 //《StallWarning》 0
            /// <summary>
            /// Tells how many of the 20 Payloads entries are meaningful; a count above 20 cannot be
            /// represented by the array.
            /// </summary>
            public int PayloadStationCount;          //《PayloadStation. COUNT》 0

            /// <summary>
            /// All per-engine arrays share the same four-slot size so they line up index for index.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public int[] PropRpmArray;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public double[] GeneralEngThrottleLeverPositionArray;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public double[] TurbEngMaxTorquePercentArray;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public double[] GeneralEngOilTemperatureArray;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public double[] GeneralEngOilPressureArray;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public double[] RecipEngCylinderHeadTemperatureArray;
            /// <summary>
            /// Private backing fields still occupy space in the marshalled layout at this position,
            /// and the properties add nothing to it, so these stay where they are.
            /// </summary>
            private int ambientInCloud;
            private int ambientVisibility;
            /// <summary>
            /// A nested struct is laid out inline, so its own size and packing feed into the
            /// offsets of every field after it.
            /// </summary>
            private FS2020TimeOfDay timeOfDay;
            private double simulationRate;

            public int AmbientInCloud { get => ambientInCloud; set => ambientInCloud = value; }
            public int AmbientVisibility { get => ambientVisibility; set => ambientVisibility = value; }
            public FS2020TimeOfDay TimeOfDay { get => timeOfDay; set => timeOfDay = value; }
            public double SimulationRate { get => simulationRate; set => simulationRate = value; }

            public double GearTotalPctExtended;
            public double FlapsHandlePercent;
            public int LightBeacon;
            public int LightTaxy;
            public int LightNav;
            public int LightStrobe;
            public int LightLanding;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public int[] GeneralEngFuelPumpOnArray;
            public int CabinNoSmokingAlertSwitch;
            public int CabinSeatBeltsAlertSwitch;
            public int BrakeParkingPosition; // 《Brake Parking Position》 
            public int FlapSpeedExceeded; // 《Flap Speed Exceeded》      
            public int GearSpeedExceeded; // 《Gear Speed Exceeded》      
            public int PressurizationCabinAltitude; // 《Pressurization Cabin Altitude》      
            public int UnlimitedFuel;
            public int RealismCrashDetection; // realism slider for crash detection  
            public double PlaneHeadingDegreesTrue; // 《Plane Heading Degrees True》        
            public double PlaneHeadingDegreesMagnetic; // 《Plane Heading Degrees Magnetic》  
            public double ATCSuggestedMinRwyTakeoff;
            public double ATCSuggestedMinRwyLanding;
            /// <summary>
            /// Per-engine combustion state uses the same four slots as the other engine arrays.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public int[] GeneralEngCombustionArray;
            /// <summary>
            /// The title comes near the end of the layout, so it depends on every preceding field
            /// keeping its size.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string Title; // 《Title》
            public double PlaneTouchdownNormalVelocity;
            /// <summary>
            /// Like the other private fields, this one is marshalled by position; the property only
            /// wraps it.
            /// </summary>
            private int towConnection;

            public int TowConnection { get => towConnection; set => towConnection = value; }
    }
}
