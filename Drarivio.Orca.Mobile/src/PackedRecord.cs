/*
 * Carries five public fields, an object, a handle, two arrays and a count, each assigned once from
 * constructor arguments.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
public class PackedRecord
{
    public object Value;
    public IntPtr Handle;
    public object[] Items;
    public int Count;
    public sbyte[] Data;

    public PackedRecord(object value, IntPtr handle, object[] items, int count, sbyte[] data)
    {
        Value = value;
        Handle = handle;
        Items = items;
        // Count is kept as passed; nothing here ties it to the length of either array.
        Count = count;
        Data = data;
    }
}
