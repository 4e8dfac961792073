/*
 * Declares a local, type-equivalent view of a COM goods record, matched to the native type by its
 * GUID. It has settable fields such as code, PLU, price, name, ingredients, unit and barcode
 * prefix, plus Add, Clear and GetFirst/GetNext stepping. Calls bind by vtable position, so the
 * declaration order and gap sizes must match the native layout exactly. The DispId values matter
 * only for late-bound dispatch and do not follow that order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TerminalMassaK;
[ComImport]
[Guid("46CBD777-CA5B-4987-BBD7-9489F2DE26BC")]
[TypeIdentifier]
public interface IGoods
{
    [DispId(201)]
    string Code
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    [DispId(202)]
    int PLU
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(202)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(202)]
        [param: In]
        set;
    }

    /// <summary>
    /// Reserves four slots between PLU's setter and GoodsTypeID's getter, which keeps GoodsTypeID
    /// and everything after it on their native positions.
    /// </summary>
    [SpecialName]
    void _VtblGap1_4();

    [DispId(205)]
    int GoodsTypeID
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(205)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(205)]
        [param: In]
        set;
    }

    [DispId(206)]
    int Price
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(206)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(206)]
        [param: In]
        set;
    }

    /// <summary>
    /// Skips ten slots, the largest hole in this interface, before the Name accessors.
    /// </summary>
    [SpecialName]
    void _VtblGap2_10();

    [DispId(212)]
    string Name
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(212)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(212)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// String accessors marshal as BSTR in both directions. The setter's value is passed into the
    /// object as an input-only argument.
    /// </summary>
    [DispId(213)]
    string Ingredients
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(213)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(213)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(214)]
    int Add();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(217)]
    int Clear();

    /// <summary>
    /// ID is declared after Add and Clear even though DispId 101 is lower than theirs. Sorting
    /// members by DispId would move every slot and break the binding.
    /// </summary>
    [DispId(101)]
    int ID
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        [param: In]
        set;
    }

    /// <summary>
    /// Skips four slots between ID's setter and BasicUnit's getter.
    /// </summary>
    [SpecialName]
    void _VtblGap3_4();

    [DispId(104)]
    string BasicUnit
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    [DispId(105)]
    int BarcodePrefix
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        [param: In]
        set;
    }

    /// <summary>
    /// GetFirst and GetNext fill the last declared slots. Any member appended to this interface
    /// must come after them so earlier positions stay intact.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(215)]
    int GetFirst();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(216)]
    int GetNext();
}
