//accepts target objects and creates IArchive objects.
//accepts IArchive object and gets target objects.
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System;

/// <summary>
/// OArchive writes values into a fixed-size byte array the caller supplies, starting at an offset.
/// The array never grows, so running out of room throws instead.
/// </summary>
public class OArchive : Archive
{


    private delegate void SaveMethod(System.Object o);

    private byte[] m_Buffer;
    /// <summary>
    /// m_Used is the absolute write index. m_Original keeps the start offset so that GetSize gives
    /// the bytes written since construction.
    /// </summary>
    private int m_Used, m_Original;
    public OArchive(byte[] buffer) : this(buffer, 0){}
    public OArchive(byte[] buffer, int offset)
    {
        m_Buffer = buffer;
        m_Original = m_Used = offset;
    }

    public bool IsSending() { return true; }
    public bool IsReceiving() { return false; }
    public int GetSize() { return m_Used - m_Original; }

    public void Transfer(Serializable t)
    {
        // The object writes its own fields, in the order its Serialize lists them, through this
        // archive.
        t.Serialize(this);
    }

    public void Transfer<T>(HashSet<T> t) //HashSet
    {
        // The count is written first as a 4-byte int. A HashSet's elements follow in its
        // enumeration order, which the reader cannot rely on.
        int count = t.Count;
        Transfer(ref count);
        // Resolved only after the count is written, so an unsupported T throws with 4 bytes
        // already in the buffer.
        SaveMethod save = CheckTargetType(typeof(T));
        foreach (T i in t) save(i);
    }

    public void Transfer<T>(List<T> t) //List
    {
        int count = t.Count;
        Transfer(ref count);
        SaveMethod save = CheckTargetType(typeof(T));
        foreach (T i in t) save(i);
    }

    public void Transfer<T>(T[] t) // array
    {
        // No count is written, so the reader must know the length in advance.
        SaveMethod save = CheckTargetType(typeof(T));
        foreach (T i in t) save(i);
    }

    #region PureSomething
    public void Transfer(ref byte t)
    {
        try
        {
            // Writing past the array end raises IndexOutOfRangeException, which is rethrown as
            // OArchiveSizeException. The cursor moves only after a successful store.
            m_Buffer[m_Used] = t; ++m_Used;
        }
        catch
        {
            throw new OArchiveSizeException(m_Buffer.Length, GetSize(), 1);
        }
    }

    public void Transfer(ref sbyte t)
    {
        try
        {
            m_Buffer[m_Used] = (byte) t; ++m_Used;
        }
        catch
        {
            throw new OArchiveSizeException(m_Buffer.Length, GetSize(), 1);
        }
    }

    public void Transfer(ref short t)
    {
        try
        {
            // BitConverter yields 2 bytes here, in host byte order. If fewer bytes remain,
            // Array.Copy throws and m_Used is not advanced. The exception reports a request of 1
            // whatever the width.
            byte[] b = BitConverter.GetBytes(t);
            Array.Copy(b, 0, m_Buffer, m_Used, b.Length); m_Used += b.Length;
        }
        catch
        {
            throw new OArchiveSizeException(m_Buffer.Length, GetSize(), 1);
        }
    }

    public void Transfer(ref ushort t)
    {
        try
        {
            byte[] b = BitConverter.GetBytes(t);
            Array.Copy(b, 0, m_Buffer, m_Used, b.Length); m_Used += b.Length;
        }
        catch
        {
            throw new OArchiveSizeException(m_Buffer.Length, GetSize(), 1);
        }
    }

    public void Transfer(ref int t)
    {
        try
        {
            // Writes 4 bytes; this is also the width used for collection counts.
            byte[] b = BitConverter.GetBytes(t);
            Array.Copy(b, 0, m_Buffer, m_Used, b.Length); m_Used += b.Length;
        }
        catch
        {
            throw new OArchiveSizeException(m_Buffer.Length, GetSize(), 1);
        }
    }

    public void Transfer(ref uint t)
    {
        try
        {
            byte[] b = BitConverter.GetBytes(t);

            Array.Copy(b, 0, m_Buffer, m_Used, b.Length); m_Used += b.Length;
        }
        catch
        {
            throw new OArchiveSizeException(m_Buffer.Length, GetSize(), 1);
        }
    }

    public void Transfer(ref long t)
    {
        try
        {
            byte[] b = BitConverter.GetBytes(t);
            Array.Copy(b, 0, m_Buffer, m_Used, b.Length); m_Used += b.Length;
        }
        catch
        {
            throw new OArchiveSizeException(m_Buffer.Length, GetSize(), 1);
        }
    }

    public void Transfer(ref ulong t)
    {
        try
        {
            byte[] b = BitConverter.GetBytes(t);
            Array.Copy(b, 0, m_Buffer, m_Used, b.Length); m_Used += b.Length;
        }
        catch
        {
            throw new OArchiveSizeException(m_Buffer.Length, GetSize(), 1);
        }
    }
    public void Transfer(ref float t)
    {
        try
        {
            byte[] b = BitConverter.GetBytes(t);
            Array.Copy(b, 0, m_Buffer, m_Used, b.Length); m_Used += b.Length;
        }
        catch
        {
            throw new OArchiveSizeException(m_Buffer.Length, GetSize(), 1);
        }
    }

    public void Transfer(ref double t)
    {
        try
        {
            byte[] b = BitConverter.GetBytes(t);
            Array.Copy(b, 0, m_Buffer, m_Used, b.Length); m_Used += b.Length;
        }
        catch
        {
            throw new OArchiveSizeException(m_Buffer.Length, GetSize(), 1);
        }
    }

    public void Transfer(ref bool t)
    {
        byte b = 0;
        // true is stored as the byte 1 and false as 0.
        if (t == true) b = 1;
        Transfer(ref b);
    }
    public void Transfer(ref string t, int max)
    {
        try
        {
            // Writes a fixed-width field with no length prefix: max bytes are zeroed, the UTF-8
            // bytes are copied to its start, and the cursor moves by max. Example: "abc" with max
            // 32 gives 3 text bytes, then 29 zero bytes, and the cursor advances 32.
            byte[] l = Encoding.UTF8.GetBytes(t);
            Array.Clear(m_Buffer, m_Used, max);
            Array.Copy(l, 0, m_Buffer, m_Used, l.Length);

            m_Used += max;
        }
        catch (Exception e)
        {
            // Any failure, such as a null string or a field that runs past the buffer, is rethrown
            // as OArchiveStringException carrying the original exception's text.
            throw new OArchiveStringException("OArchiveStringException/" + e.ToString() + "/" + e.Message);
        }
    }

    public void Transfer(ref string t)
    {
        try
        {
            byte[] l = Encoding.UTF8.GetBytes(t);
            // Zeroes one byte, copies all of the string's UTF-8 bytes there, and advances by one.
            // A one-byte string fills exactly that slot; an empty one leaves a zero.
            Array.Clear(m_Buffer, m_Used, 1);
            Array.Copy(l, 0, m_Buffer, m_Used, l.Length);
            m_Used ++;
        }
        catch (Exception e)
        {
            throw new OArchiveStringException("OArchiveStringException/" + e.ToString() + "/" + e.Message);
        }
    }
    #endregion

    public int GetBuffPos()
    {
        // The absolute index, including the start offset.
        return m_Used;
    }

    private SaveMethod CheckTargetType(Type type)
    {
        SaveMethod save = null;

        // Same precedence as the reader: any type with a public Serialize method wins over the
        // primitive checks, and an unmatched type throws OArchiveUnsupportedTypeException.
        if (type.GetMethod("Serialize") != null)
        {
            save = new SaveMethod(Saveserializable);
        }
        else if (type == typeof(byte))
        {
            save = new SaveMethod(SaveByte);
        }
        else if (type == typeof(sbyte))
        {
            save = new SaveMethod(SaveSByte);
        }
        else if (type == typeof(short))
        {
            save = new SaveMethod(SaveShort);
        }
        else if (type == typeof(ushort))
        {
            save = new SaveMethod(SaveUShort);
        }
        else if (type == typeof(int))
        {
            save = new SaveMethod(SaveInt);
        }
        else if (type == typeof(uint))
        {
            save = new SaveMethod(SaveUInt);
        }
        else if (type == typeof(long))
        {
            save = new SaveMethod(SaveLong);
        }
        else if (type == typeof(ulong))
        {
            save = new SaveMethod(SaveULong);
        }
        else if (type == typeof(float))
        {
            save = new SaveMethod(SaveFloat);
            
        }
        else if (type == typeof(double))
        {
            save = new SaveMethod(SaveDouble);
        }
        else if (type == typeof(bool))
        {
            save = new SaveMethod(SaveBool);
        }
        else
        {
            throw new OArchiveUnsupportedTypeException();
        }

        return save;
    }

    #region TYPE DEFINE

    private void Saveserializable(System.Object o)
    {
        // The cast fails with InvalidCastException if the object has a Serialize method but is not
        // Serializable.
        Transfer((Serializable) o);
    }
    private void SaveByte(System.Object o)
    {
        // Each Save method unboxes to its exact type, so a boxed value of any other type makes the
        // cast throw InvalidCastException.
        byte type = (byte) o;
        Transfer(ref type);
    }
    private void SaveSByte(System.Object o)
    {
        sbyte type = (sbyte)o;
        Transfer(ref type);
    }

    private void SaveShort(System.Object o)
    {
        short type = (short) o;
        Transfer(ref type);
    }

    private void SaveUShort(System.Object o)
    {
        ushort type = (ushort)o;
        Transfer(ref type);
    }

    private void SaveInt(System.Object o)
    {
        int type = (int)o;
        Transfer(ref type);
    }

    private void SaveUInt(System.Object o)
    {
        uint type = (uint)o;
        Transfer(ref type);
    }

    private void SaveLong(System.Object o)
    {
        long type = (long)o;
        Transfer(ref type);
    }

    private void SaveULong(System.Object o)
    {
        ulong type = (ulong)o;
        Transfer(ref type);
    }
    private void SaveFloat(System.Object o)
    {
        float type = (float)o;
        Transfer(ref type);
    }

    private void SaveDouble(System.Object o)
    {
        double type = (double)o;
        Transfer(ref type);
    }

    private void SaveBool(System.Object o)
    {
        bool type = (bool) o;
        Transfer(ref type);
    }
    #endregion

}

//for debugging
public class OArchiveSizeException : Exception
{
    /// <summary>
    /// Available is the full buffer length, Used is the bytes written since the start offset, and
    /// Request is the size the failing write reported.
    /// </summary>
    private int m_Available, m_Used, m_Request;
    public OArchiveSizeException(int total, int used, int request)
    {
        m_Available = total; m_Used = used; m_Request = request;
    }
    public int Available { get { return m_Available; } }
    public int Used { get { return m_Used; } }
    public int Request { get { return m_Request; } }
}

//for debugging
public class OArchiveStringException : Exception
{
    public OArchiveStringException(string s): base(s)
    {
    }
}


public class OArchiveUnsupportedTypeException : Exception
{
    public OArchiveUnsupportedTypeException()
        : base()
    {
    }
}
