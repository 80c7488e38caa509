// Stand-in for the Windows Runtime device APIs that Main_Event.cs imports (Bluetooth LE,
// GATT, advertisement watching, cryptography buffers). They run only on Windows and their
// package is not available here; the code uses no member of them, so the namespaces are empty.
namespace Windows.Foundation { }
namespace Windows.Devices.Bluetooth { }
namespace Windows.Devices.Bluetooth.Advertisement { }
namespace Windows.Devices.Bluetooth.GenericAttributeProfile { }
namespace Windows.Security.Cryptography { }
