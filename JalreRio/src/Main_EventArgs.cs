using System;

namespace JalreRio
{
    // Event argument types of the delegates at the end of Main_Event.cs; nothing reads a member of
    // them, so they carry none.
    public class SenserMsg : EventArgs { }
    public class BleDeleteArgs : EventArgs { }
    public class BleWarchingArgs : EventArgs { }
    public class ConnectEventArgs : EventArgs { }
    public class DataEventArgs : EventArgs { }
    public class DeceiveDataArgs : EventArgs { }
    public class PortCollectionEventArgs : EventArgs { }
    public class ShiftEventArgs : EventArgs { }
    public class SourceDataEventArgs : EventArgs { }
    public class StartStopEventArgs : EventArgs { }
    public class ValueEventArgs : EventArgs { }
}
