/*
 * Declares a local, type-equivalent view of a COM device object, matched to the native type by its
 * GUID. It exposes connection open/close, a connection string, a name, a write type, goods
 * read/write/delete, and GetFirst/GetNext stepping. Each member, including the gap placeholders,
 * binds to a native vtable slot by its position, not by its DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TerminalMassaK;

[ComImport]
[Guid("E2B5205A-004A-4D8E-9313-88E6EEE016F4")]
[TypeIdentifier]
public interface IDevice
{
    /// <summary>
    /// The number after the last underscore is how many vtable slots are skipped. Removing or
    /// reordering a gap shifts every later member onto the wrong native method, and nothing flags
    /// this at compile time.
    /// </summary>
    [SpecialName]
    void _VtblGap1_1();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(101)]
    int Add();

    [SpecialName]
    void _VtblGap2_1();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(103)]
    int GetFirst();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(104)]
    int GetNext();

    [SpecialName]
    void _VtblGap3_1();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(106)]
    int WriteGoods();

    [SpecialName]
    void _VtblGap4_5();

    /// <summary>
    /// Each property accessor takes its own slot, so the getter and setter count as two positions
    /// in the layout.
    /// </summary>
    [DispId(112)]
    string Connection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    [SpecialName]
    void _VtblGap5_4();

    [DispId(116)]
    int WriteType
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        [param: In]
        set;
    }

    [DispId(117)]
    string Name
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(202)]
    int DeleteGoods();

    [SpecialName]
    void _VtblGap6_3();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(206)]
    int ReadGoods();

    [SpecialName]
    void _VtblGap7_10();

    /// <summary>
    /// OpenConnection and CloseConnection follow a ten-slot gap. A mismatch here would silently
    /// call an unrelated native method.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(216)]
    int OpenConnection();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(217)]
    int CloseConnection();
}
