//accepts target objects and creates IArchive objects.
//accepts IArchive object and gets target objects.
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System;

/// <summary>
/// IArchive reads values out of a byte array the caller supplies, using one cursor (m_Used) that
/// every Transfer advances. Each overload has an OArchive twin, so one Serialize method can read or
/// write depending on which archive it is handed.
/// </summary>
public class IArchive : Archive
{
    /// <summary>
    /// Setting this moves the read cursor directly, with no bounds check. A later read past the end
    /// is caught by that read's own size check.
    /// </summary>
    public int BufferPosition
    {
        get
        {
            return m_Used;
        }
        set
        {
            m_Used = value;
        }
    }

    public byte[] Buffer
    {
        get
        {
            return m_Buffer;
        }
    }

    private delegate System.Object LoadMethod(System.Type type);

    private byte[] m_Buffer;
    /// <summary>
    /// m_Used is an absolute index into m_Buffer. m_Original keeps the start offset so that GetSize
    /// reports only the bytes consumed since construction.
    /// </summary>
    private int m_Used, m_Original;
    public IArchive(byte[] buffer) : this(buffer, 0) { }
    public IArchive(byte[] buffer, int offset)
    {
        m_Buffer = buffer;
        m_Original = m_Used = offset;
    }

    public bool IsSending() { return false; }
    public bool IsReceiving() { return true; }
    /// <summary>
    /// Example: with offset 10, after reading one int m_Used is 14 and GetSize returns 4.
    /// </summary>
    public int GetSize() { return m_Used - m_Original; }

    public void GetBytes(byte[] dest, int offset, int size)
    {
        if (GetRemaining() < size) throw new IArchiveSizeException(m_Buffer.Length, GetSize(), size);

        // The size check runs before the copy, so a short buffer throws and leaves the cursor
        // where it was; otherwise size bytes go into dest at offset and the cursor moves by size.
        Array.Copy(m_Buffer, m_Used, dest, offset, size); m_Used += size;
    }

    public int GetRemaining()
    {
        // Counts to the end of the whole array, not from the start offset.
        return m_Buffer.Length - m_Used;
    }

    public void Transfer(Serializable t)
    {
        // Hands this archive to the object, which reads its own fields in the order its Serialize
        // lists them.
        t.Serialize(this);
    }

    public void Transfer<T>(HashSet<T> t) //HashSet
    {
        int count = 0;

        // The element count is read first as a 4-byte int. A count of zero or less leaves the set
        // empty after Clear.
        Transfer(ref count);

        // Resolved only after the count is read, so an unsupported T throws with 4 bytes already
        // consumed. Duplicate values collapse in the HashSet, so its final Count can be smaller
        // than count.
        LoadMethod load = CheckTargetType(typeof(T));
        t.Clear();
        for (int i = 0; i < count; ++i)
        {
            t.Add((T) load(typeof(T)));
        }
    }

    public void Transfer<T>(List<T> t) // List
    {
        int count = 0;

        Transfer(ref count);

        LoadMethod load = CheckTargetType(typeof(T));
        t.Clear();
        for (int i = 0; i < count; ++i)
        {
            t.Add((T)load(typeof(T)));
        }
    }

    /// <summary>
    /// No count is read here. The array's existing length decides how many elements are loaded, so
    /// the caller must allocate exactly as many slots as the sender wrote.
    /// </summary>
    public void Transfer<T>(T[] t) // array
    {
        LoadMethod load = CheckTargetType(typeof(T));
        for (int i = 0; i < t.Length; ++i)
        {
            t[i] = (T) load(typeof(T));
        }
    }

    #region PureSomething
    public void Transfer(ref byte t)
    {
        // Single-byte reads check that one byte remains, take it, and step the cursor by one.
        if (GetRemaining() < 1) throw new IArchiveSizeException(m_Buffer.Length, GetSize(), 1);

        t = m_Buffer[m_Used];
        ++m_Used;
    }

    public void Transfer(ref sbyte t)
    {
        if (GetRemaining() < 1) throw new IArchiveSizeException(m_Buffer.Length, GetSize(), 1);

        t = (sbyte) m_Buffer[m_Used];
        ++m_Used;
    }

    public void Transfer(ref short t)
    {
        if (GetRemaining() < 2) throw new IArchiveSizeException(m_Buffer.Length, GetSize(), 2);

        // BitConverter decodes in the host's byte order, so the writer must have used the same
        // order.
        t = BitConverter.ToInt16(m_Buffer, m_Used); m_Used += 2;
    }

    public void Transfer(ref ushort t)
    {
        if (GetRemaining() < 2) throw new IArchiveSizeException(m_Buffer.Length, GetSize(), 2);

        t = BitConverter.ToUInt16(m_Buffer, m_Used); m_Used += 2;
    }

    public void Transfer(ref int t)
    {
        // Unlike the other overloads, a short buffer here raises a plain Exception whose message
        // holds the remaining and requested counts. Handlers that catch IArchiveSizeException will
        // not see it.
        if (GetRemaining() < 4) throw new Exception("Remaining data: " + GetRemaining() + ", requested: " + 4);

        t = BitConverter.ToInt32(m_Buffer, m_Used); m_Used += 4;
    }

    public void Transfer(ref uint t)
    {
        if (GetRemaining() < 4) throw new IArchiveSizeException(m_Buffer.Length, GetSize(), 4);

        t = BitConverter.ToUInt32(m_Buffer, m_Used); m_Used += 4;
    }

    public void Transfer(ref long t)
    {
        if (GetRemaining() < 8) throw new IArchiveSizeException(m_Buffer.Length, GetSize(), 8);

        t = BitConverter.ToInt64(m_Buffer, m_Used); m_Used += 8;
    }

    public void Transfer(ref ulong t)
    {
        if (GetRemaining() < 8) throw new IArchiveSizeException(m_Buffer.Length, GetSize(), 8);

        t = BitConverter.ToUInt64(m_Buffer, m_Used); m_Used += 8;
    }
    public void Transfer(ref float t)
    {
        if (GetRemaining() < 4) throw new IArchiveSizeException(m_Buffer.Length, GetSize(), 4);

        t = BitConverter.ToSingle(m_Buffer, m_Used); m_Used += 4;
    }

    public void Transfer(ref double t)
    {
        if (GetRemaining() < 8) throw new IArchiveSizeException(m_Buffer.Length, GetSize(), 8);

        t = BitConverter.ToDouble(m_Buffer, m_Used); m_Used += 8;
    }

    public void Transfer(ref bool t)
    {
        byte b = 0;
        if (GetRemaining() < 1) throw new IArchiveSizeException(m_Buffer.Length, GetSize(), 1);

        Transfer(ref b);
        // Any nonzero byte reads as true.
        if (b == 0) t = false;
        else t = true;
    }

    public void Transfer(ref string t, int max)
    {
        int length = 0;
        // The layout is a 4-byte length followed by a field of max bytes. Only the first length
        // bytes are decoded, but the cursor skips all max. Example: with max 32 and length 5, 5
        // bytes are decoded and the call consumes 4 + 32 = 36 bytes.
        Transfer(ref length);
        try
        {
            // Any decode or range failure, including a length that runs past the buffer, is
            // replaced by IArchiveStringException, which carries no detail.
            t = Encoding.UTF8.GetString(m_Buffer, m_Used, length);
            m_Used += max;
        }
        catch
        {
            throw new IArchiveStringException();
        }
    }

    public void Transfer(ref string t)
    {
        try
        {
            // Decodes exactly one byte as a UTF-8 string and advances by one byte.
            t = Encoding.UTF8.GetString(m_Buffer, m_Used, 1);
            m_Used ++;
        }
        catch
        {
            throw new IArchiveStringException();
        }
    }

    #endregion

    public int GetBuffPos()
    {
        // Returns the absolute index, whereas GetSize is relative to the start offset.
        return BufferPosition;
    }

    // after the check, invoke get method with the target type
    private LoadMethod CheckTargetType(Type type)
    {
        LoadMethod load = null;

        // Any type with a public method named Serialize is checked first and treated as
        // Serializable, ahead of the primitive checks. A type that matches nothing throws
        // IArchiveUnsupportedTypeException.
        if (type.GetMethod("Serialize") != null)
        {
            load = new LoadMethod(Loadserializable);
        }
        else if (type == typeof(byte))
        {
            load = new LoadMethod(LoadByte);
        }
        else if (type == typeof(sbyte))
        {
            load = new LoadMethod(LoadSByte);
        }
        else if (type == typeof(short))
        {
            load = new LoadMethod(LoadShort);
        }
        else if (type == typeof(ushort))
        {
            load = new LoadMethod(LoadUShort);
        }
        else if (type == typeof(int))
        {
            load = new LoadMethod(LoadInt);
        }
        else if (type == typeof(uint))
        {
            load = new LoadMethod(LoadUInt);
        }
        else if (type == typeof(long))
        {
            load = new LoadMethod(LoadLong);
        }
        else if (type == typeof(ulong))
        {
            load = new LoadMethod(LoadULong);
        }
        else if (type == typeof(float))
        {
            load = new LoadMethod(LoadFloat);
        }
        else if (type == typeof(double))
        {
            load = new LoadMethod(LoadDouble);
        }
        else if (type == typeof(bool))
        {
            load = new LoadMethod(LoadBool);
        }
        else
        {
            throw new IArchiveUnsupportedTypeException();
        }

        return load;
    }

    #region TYPE DEFINE
    private System.Object Loadserializable(System.Type type)
    {
        // Needs a parameterless constructor on the type. A type that has a Serialize method but
        // does not implement Serializable fails the cast with InvalidCastException.
        System.Object o = Activator.CreateInstance(type);
        Transfer((Serializable)o);
        return o;
    }
    private System.Object LoadByte(System.Type type)
    {
        // Each Load method ignores its type argument and returns the value boxed, so the generic
        // loops can cast it back to T.
        byte o = 0;
        Transfer(ref o);
        return o;
    }
    private System.Object LoadSByte(System.Type type)
    {
        sbyte o = 0;
        Transfer(ref o);
        return o;
    }

    private System.Object LoadShort(System.Type type)
    {
        short o = 0;
        Transfer(ref o);
        return o;
    }

    private System.Object LoadUShort(System.Type type)
    {
        ushort o = 0;
        Transfer(ref o);
        return o;
    }

    private System.Object LoadInt(System.Type type)
    {
        int o = 0;
        Transfer(ref o);
        return o;
    }

    private System.Object LoadUInt(System.Type type)
    {
        uint o = 0;
        Transfer(ref o);
        return o;
    }

    private System.Object LoadLong(System.Type type)
    {
        long o = 0;
        Transfer(ref o);
        return o;
    }

    private System.Object LoadULong(System.Type type)
    {
        ulong o = 0;
        Transfer(ref o);
        return o;
    }

    private System.Object LoadFloat(System.Type type)
    {
        float o = 0;
        Transfer(ref o);
        return o;
    }

    private System.Object LoadDouble(System.Type type)
    {
        double o = 0;
        Transfer(ref o);
        return o;
    }

    private System.Object LoadBool(System.Type type)
    {
        bool o = false;
        Transfer(ref o);
        return o;
    }
    #endregion
}

//for debugging
public class IArchiveSizeException : Exception
{
    /// <summary>
    /// Available is the whole buffer length, not what remains; Used is the bytes read since the
    /// start offset; Request is the bytes asked for. Example: a 10-byte buffer read from offset 0,
    /// with 8 bytes used and a 4-byte request, gives 10, 8 and 4.
    /// </summary>
    private int m_Available, m_Used, m_Request;
    public IArchiveSizeException(int total, int used, int request) {
        m_Available = total; m_Used = used; m_Request = request;
    }
    public int Available { get { return m_Available; } }
    public int Used { get { return m_Used; } }
    public int Request { get { return m_Request; } }
}

//for debugging
public class IArchiveStringException : Exception
{
    public IArchiveStringException()
        : base()
    {
    }
}


public class IArchiveUnsupportedTypeException : Exception
{
    public IArchiveUnsupportedTypeException()
        : base()
    {
    }
}
