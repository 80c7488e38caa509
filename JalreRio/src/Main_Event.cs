/*
 * Declares the Windows SetupAPI, HID and device-broadcast interop structures, the SetupAPI
 * class-device flag values, the light-gate buffer layout, gate states and modes, and the byte
 * command codes, connection kinds and status, message and open-state enumerations. It also
 * declares the event delegate types that pair a sender with an arguments object. The file contains
 * no executable logic: other code relies on these fixed numeric values and field layouts when it
 * talks to devices or raises events.
 */
using System;
using Windows.Foundation;
using System.Runtime.InteropServices;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.Advertisement;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Security.Cryptography;
using System.Timers;

namespace JalreRio
{
    #region Constant, Structure and Enumeration Definitions 
    /// <summary>
    /// //从SetupDi中取回更多的设备信息
    /// </summary> 
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal struct SP_DEVICE_INTERFACE_DETAIL_DATA
    {
        //结构大小
        internal int cbSize;
        //设备路径
        internal short devicePath;
    }

    /// <summary>
    /// Mirrors SetupAPI's device interface data record; as with other SetupAPI structures, cbSize
    /// has to be set to the structure's size before the record is handed to a SetupDi call.
    /// </summary>
    public struct SP_DEVICE_INTERFACE_DATA
    {
        public int cbSize;
        public Guid interfaceClassGuid;
        public int flags;
        public int reserved;
    }

    /// <summary>
    /// Common header of a Windows device-change broadcast; dbcc_devicetype tells which larger
    /// broadcast structure the header begins.
    /// </summary>
    public struct DEV_BROADCAST_HDR
    {
        public int dbcc_size;
        public int dbcc_devicetype;
        public int dbcc_reserved;
    }

    /// <summary>
    /// Filled by HidD_GetAttributes; Size is expected to hold the structure size on input, and the
    /// vendor and product IDs are what identify a HID device.
    /// </summary>
    public struct HIDD_ATTRIBUTES
    {
        public int Size;
        public ushort VendorID;
        public ushort ProductID;
        public ushort VersionNumber;
    }

    /// <summary>
    /// Bit flags for SetupDiGetClassDevs, each a distinct power of two so they can be OR-ed
    /// together, for example DIGCF_PRESENT | DIGCF_DEVICEINTERFACE gives 0x02 | 0x10 = 0x12,
    /// present devices enumerated by interface.
    /// </summary>
    public enum DIGCF
    {
        DIGCF_DEFAULT = 0x01,
        DIGCF_PRESENT = 0x02,
        DIGCF_ALLCLASSES = 0x04,
        DIGCF_PROFILE = 0x08,
        DIGCF_DEVICEINTERFACE = 0x10
    }

    /// <summary>
    /// Light-gate buffer offsets, gate states, data ids and modes, used by PhotoGata.
    /// </summary>
    public class PhotoMode
    {
    /// <summary>
    /// Byte positions within a light-gate buffer: gate A state at offset 0, gate B state at 1 and
    /// data from 2.
    /// </summary>
    public enum ParsePhotoBufferIndex
    {
        PhotoAStateIndex = 0,
        PhotoBStateIndex = 1,
        PhotoDataIndex = 2,
    }
    /// <summary>
    /// Gate A and gate B share the values 0x04 and 0x02, so a state byte alone doesn't say which
    /// gate it came from; its buffer offset does.
    /// </summary>
    public enum PhotoAState
    {
        Start = 0x04,
        End = 0x02
    }
    public enum PhotoBState
    {
        Start = 0x04,
        End = 0x02
    }

    public enum PhotoGateDataID
    {
        //光栅0
        Photo0 = 660,
        //光栅A
        PhotoA = 661,
        //光栅B
        PhotoB = 662,
        //光栅正
        PhotoG = 99999,
        //光栅反
        PhotoD = 643
    }

    public enum PhotoGataMode
    {
        TimingMode_I = 0,
        TimingMode_2_1 = 1,
        TimingMode_2_2 = 2,
        AccelerationMode_I = 3,
        GravityAccelerationMode_O = 4,
        Count_Cycle = 5
    }
    }

       /// <summary>
       /// BLE is 0, so a ConnectType field that is never assigned reads as BLE, not USB.
       /// </summary>
       public enum ConnectType
    {
        //USB连接
        USB = 1,
        //蓝牙
        BLE = 0
    }

    /// <summary>
    /// Backed by byte so each code fits in a single command byte; QueryType through Wave run
    /// consecutively from 0x80 to 0x86.
    /// </summary>
    public enum CommandDefine : byte
    {
        None = 0x00,
        QueryType = 0x80,
        Stop = 0x81,
        Start = 0x82,
        ChannelControl = 0x83,
        ShiftSet = 0x84,
        QueryShift = 0x85,
        Wave = 0x86,
        OpenClose = 0xA8
    }

    public enum SensorTypeDefine : byte
    {
        Normal = 0,
        PhotoGate = 1,
        Heart = 2
    }

    /// <summary>
    /// Lifecycle states of a port connection, in the order Initialize, Connecting, Connected,
    /// Clossing.
    /// </summary>
    public enum SerialPortStatusDefine
    {
        Initialize = 0,
        Connecting = 1,
        Connected = 2,
        Clossing = 3
    }

    public enum MsgType
    {
        NotifyTxt = 0,
        SendOK = 1,
        BLEData = 2,
        AddBluetooth = 3,
        DeleteBluetooth = 4
    }

    /// <summary>
    /// Wait is 0, the default of any unassigned OpenType value.
    /// </summary>
    public enum OpenType
    {
        Wait = 0,
        Start = 1,
        End = 2,
        StartOld = 3
    }

    #endregion

    /// <summary>
    /// Each delegate follows the (sender, args) event pattern, with the second parameter carrying
    /// that event's data.
    /// </summary>
    public delegate void AddSensorDataHandler(object sender, SenserMsg e);
    public delegate void BleDeleteHandler(object sender, BleDeleteArgs e);
    public delegate void BleWarchingHandler(object sender, BleWarchingArgs e);
    public delegate void ConnectedHandler(object sender, ConnectEventArgs e);
    public delegate void DataHandler(object sender, DataEventArgs e);
    public delegate void DeceiveDataHandler(object sender, DeceiveDataArgs e);
    public delegate void PortCollectionHandler(object sender, PortCollectionEventArgs e);
    public delegate void ShiftHandler(object sender, ShiftEventArgs e);
    public delegate void SourceDataHandler(object sender, SourceDataEventArgs e);
    public delegate void StartStopHandler(object sender, StartStopEventArgs e);
    public delegate void ValueHandler(object sender, ValueEventArgs e);
}
