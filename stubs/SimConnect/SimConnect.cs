// Stand-in for the managed SimConnect library that ships with the simulators: built once as
// Microsoft.FlightSimulator.SimConnect (Microsoft Flight Simulator, FSX) and once, with PREPAR3D
// defined, as LockheedMartin.Prepar3D.SimConnect (Prepar3D). Only the types and members that
// FSConnector and P3DConnector use. No simulator runs here: the constructor fails the way the real
// one does then, so the connectors keep retrying. On a machine with a simulator, its own DLL
// replaces this one.
using System;
using System.Runtime.InteropServices;
using System.Threading;

#if PREPAR3D
namespace LockheedMartin.Prepar3D.SimConnect
#else
namespace Microsoft.FlightSimulator.SimConnect
#endif
{
    public class SimConnect : IDisposable
    {
        public const uint SIMCONNECT_OBJECT_ID_USER = 0;
        public const uint SIMCONNECT_UNUSED = 0xFFFFFFFF;

        public delegate void RecvOpenEventHandler(SimConnect sender, SIMCONNECT_RECV_OPEN data);
        public delegate void RecvQuitEventHandler(SimConnect sender, SIMCONNECT_RECV data);
        public delegate void RecvExceptionEventHandler(SimConnect sender, SIMCONNECT_RECV_EXCEPTION data);
        public delegate void RecvSimobjectDataEventHandler(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA data);
        public delegate void RecvEventEventHandler(SimConnect sender, SIMCONNECT_RECV_EVENT data);
        public delegate void RecvAssignedObjectIdEventHandler(SimConnect sender, SIMCONNECT_RECV_ASSIGNED_OBJECT_ID data);

        public event RecvOpenEventHandler OnRecvOpen;
        public event RecvQuitEventHandler OnRecvQuit;
        public event RecvExceptionEventHandler OnRecvException;
        public event RecvSimobjectDataEventHandler OnRecvSimobjectData;
        public event RecvEventEventHandler OnRecvEvent;
        public event RecvAssignedObjectIdEventHandler OnRecvAssignedObjectId;

        /// <summary>
        /// Fails as the real constructor does when no simulator is running.
        /// </summary>
        public SimConnect(string szName, IntPtr hWnd, uint UserEventWin32, WaitHandle hEventHandle, uint ConfigIndex)
        {
            throw new COMException("Error HRESULT E_FAIL has been returned from a call to a COM component.", unchecked((int)0x80004005));
        }

        public void ReceiveMessage() { }

        public void Dispose() { }

        public void AddToDataDefinition(Enum DefineID, string DatumName, string UnitsName, SIMCONNECT_DATATYPE DatumType, float fEpsilon, uint DatumID) { }

        public void RegisterDataDefineStruct<T>(Enum dwID) { }

        public void RequestDataOnSimObject(Enum RequestID, Enum DefineID, uint ObjectID, SIMCONNECT_PERIOD Period, SIMCONNECT_DATA_REQUEST_FLAG Flags, uint origin, uint interval, uint limit) { }

        public void SetDataOnSimObject(Enum DefineID, uint ObjectID, SIMCONNECT_DATA_SET_FLAG Flags, object pDataSet) { }

        public void MapClientEventToSimEvent(Enum EventID, string EventName) { }

        public void AddClientEventToNotificationGroup(Enum GroupID, Enum EventID, bool bMaskable) { }

        public void TransmitClientEvent(uint ObjectID, Enum EventID, uint dwData, Enum GroupID, SIMCONNECT_EVENT_FLAG Flags) { }

        public void SubscribeToSystemEvent(Enum EventID, string SystemEventName) { }

        public void AICreateSimulatedObject(string szContainerTitle, SIMCONNECT_DATA_INITPOSITION InitPos, Enum RequestID) { }

        public void AIRemoveObject(uint ObjectID, Enum RequestID) { }

        public void FlightLoad(string szFileName) { }

        public void FlightPlanLoad(string szFileName) { }

        public void FlightSave(string szFileName, string szTitle, string szDescription, uint Flags) { }

        public void Text(SIMCONNECT_TEXT_TYPE type, float fTimeSeconds, Enum EventID, object pDataSet) { }
    }

    public class SIMCONNECT_RECV
    {
        public uint dwID;
    }

    public class SIMCONNECT_RECV_OPEN : SIMCONNECT_RECV
    {
        public uint dwApplicationVersionMajor;
    }

    public class SIMCONNECT_RECV_EXCEPTION : SIMCONNECT_RECV
    {
        public uint dwException;
    }

    public class SIMCONNECT_RECV_EVENT : SIMCONNECT_RECV
    {
        public uint uEventID;
        public uint dwData;
    }

    public class SIMCONNECT_RECV_SIMOBJECT_DATA : SIMCONNECT_RECV
    {
        public uint dwRequestID;
        public object[] dwData;
    }

    public class SIMCONNECT_RECV_ASSIGNED_OBJECT_ID : SIMCONNECT_RECV
    {
        public uint dwRequestID;
        public uint dwObjectID;
    }

    public struct SIMCONNECT_DATA_INITPOSITION
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
        public double Heading;
        public uint OnGround;
    }

    public enum SIMCONNECT_DATATYPE
    {
        INT32 = 1,
        FLOAT64 = 4,
        STRING256 = 9
    }

    public enum SIMCONNECT_PERIOD
    {
        ONCE = 1,
        SIM_FRAME = 3,
        SECOND = 4
    }

    public enum SIMCONNECT_DATA_REQUEST_FLAG
    {
        DEFAULT = 0
    }

    public enum SIMCONNECT_DATA_SET_FLAG
    {
        DEFAULT = 0
    }

    public enum SIMCONNECT_EVENT_FLAG
    {
        DEFAULT = 0
    }

    public enum SIMCONNECT_TEXT_TYPE
    {
        PRINT_BLACK = 0x100,
        PRINT_RED = 0x102,
        PRINT_GREEN = 0x103,
        PRINT_BLUE = 0x104,
        PRINT_YELLOW = 0x105
    }

    public enum SIMCONNECT_EXCEPTION
    {
        CREATE_OBJECT_FAILED = 22
    }
}
