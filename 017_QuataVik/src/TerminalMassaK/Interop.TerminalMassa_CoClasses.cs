using System.Runtime.InteropServices;

namespace TerminalMassaK;

/// <summary>
/// The driver's coclasses as MassaK creates them by CLSID: each is the interface of its default
/// interface, so Device and Goods carry the GUIDs of IDevice and IGoods.
/// </summary>
[ComImport]
[Guid("E2B5205A-004A-4D8E-9313-88E6EEE016F4")]
[TypeIdentifier]
public interface Device : IDevice
{
}

[ComImport]
[Guid("46CBD777-CA5B-4987-BBD7-9489F2DE26BC")]
[TypeIdentifier]
public interface Goods : IGoods
{
}

/// <summary>
/// Nothing calls a member of the driver object; it is only held. Its own interface id is not among
/// the interop files, so it is held through the dispatch interface every automation object answers.
/// </summary>
[ComImport]
[Guid("00020400-0000-0000-C000-000000000046")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IDriver
{
}

[ComImport]
[Guid("00020400-0000-0000-C000-000000000046")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface Driver : IDriver
{
}
