/*
 * Plain structs exchanged with an X-Plane connection: aircraft type data, a live aircraft
 * snapshot, and small payloads for writing date, fuel, pause, payload weight and position. No
 * struct declares StructLayout, so each uses the default sequential layout. MarshalAs ByValArray
 * makes each array field a fixed number of inline elements when marshaled, and a managed array
 * whose length differs from SizeConst cannot be marshaled into native memory.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Runtime.InteropServices;
using System.ServiceModel.PeerResolvers;
using Velopack;

namespace BrariTec.Client {
  public struct XPlaneAircraftTypeStruct {
    public int EngineType;
    public int NumberOfEngines;
    public float DesignSpeedVS0;
    public float DesignSpeedVC;
    public float DesignSpeedVne;
    public float DesignSpeedVfe;
    public float MaximumGrossWeightInKg;
    public float EmptyWeightInKg;
    /// <summary>
    /// Room for 9 tanks, matching the 9 weights in XPlaneLiveAircraftStruct and
    /// XPlaneWriteFuelStruct.
    /// </summary>
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 9)]
    public XPlaneFuelTankStruct[] FuelTanks;
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 512)]
    public char[] OutPath;
  }
  public struct XPlaneFuelTankStruct {
    public float CapacityInKg;
    public int SimOrder;
  }

  public struct XPlaneLiveAircraftStruct {
    public int NumberOfTanks;
    public int DateLocalDays;
    public int PlaneOnGround;
    public int HasCrashed;
    public int AutoPilotMode;
    /// <summary>
    /// Elevation is the only double in this struct; the other position values are floats.
    /// </summary>
    public double Elevation;
    public float Latitude;
    public float Longitude;
    public float RadioAltitude;
    public float VerticalSpeedMetersPerSecond;
    public float Pitch;
    public float Bank;
    public float AltimeterAltitude;
    public float GForce;
    public float TrueAirSpeedMpS;
    public float IndicatedAirSpeedKts;
    public float GroundSpeedMpS;    
    public float PayloadWeightInKg;
    public float HeadingTrue;
    public float HeadingMagnetic;
    public float DateUTCSeconds;
    public float DateLocalSeconds;
    /// <summary>
    /// Per-tank arrays hold 9 entries and per-engine arrays hold 8.
    /// </summary>
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 9)]
    public float[] FuelTanksWeightsInKg;
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
    public float[] EnginesFFInKgPSec;
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
    public int[] EngineIsBurningFuel;
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
    public int[] EngineIsRunning;
    public float FlapHandleDeployRatio;
    public int GearHandleDown;
    public int WarnOverspeedFlaps;
    public int WarnOverspeedGear;
    public int beacon_lights_on;
    public int landing_lights_on;
    public int nav_lights_on;
    public int strobe_lights_on;
    public int taxi_light_on;
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
    public int[] fuel_pump_on;
    public int stallwarning;
    public int warn_overspeed;
    public float visibility_reported_m;
    /// <summary>
    /// ground_speed is a separate int field from the float GroundSpeedMpS declared above.
    /// </summary>
    public int ground_speed;
    public float wind_heading_deg_mag;
    public float wind_speed_kts;
    public int Validation;
  }

  public struct XPlaneWriteDateStruct {
    public float DateZuluSeconds;
    public int DateDays;
  }

  public struct XPlaneWriteFuelStruct {
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 9)]
    public float[] FuelTanksWeightsInKg;
  }

  public struct XPlaneWritePauseStruct {
    /// <summary>
    /// By default a bool field is marshaled as a 4-byte Win32 BOOL, not a single byte.
    /// </summary>
    public bool Pause;
  }

  public struct XPlaneWritePayloadStruct {
    public float WeightInKg;
  }

  public struct XPlaneWritePositionStruct {
    public float Latitude;
    public float Longitude;
    public float Heading;
    public float Altitude;
  }
}
