// Stand-in for the game server: reads request bodies in the form the client's OArchive writes them.
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// An IArchive that reads a sized string as its fixed field alone, cut at the first zero, as the
/// client writes it; everything else is read as IArchive reads it.
/// </summary>
public class RequestArchive : Archive
{
    IArchive m_In;

    public RequestArchive(byte[] buffer, int offset)
    {
        m_In = new IArchive(buffer, offset);
    }

    public int GetSize() { return m_In.GetSize(); }

    /// <summary>
    /// It reads what the client's sending archive wrote, so a class that writes more when sending
    /// (stUserChatCmd's length before each string) is read through that same branch.
    /// </summary>
    public bool IsSending() { return true; }
    public bool IsReceiving() { return false; }
    public int GetBuffPos() { return m_In.GetBuffPos(); }

    public void Transfer(Serializable t) { t.Serialize(this); }
    public void Transfer<T>(List<T> t) { m_In.Transfer(t); }
    public void Transfer<T>(HashSet<T> t) { m_In.Transfer(t); }
    public void Transfer<T>(T[] t) { m_In.Transfer(t); }

    public void Transfer(ref byte t) { m_In.Transfer(ref t); }
    public void Transfer(ref sbyte t) { m_In.Transfer(ref t); }
    public void Transfer(ref short t) { m_In.Transfer(ref t); }
    public void Transfer(ref ushort t) { m_In.Transfer(ref t); }
    public void Transfer(ref int t) { m_In.Transfer(ref t); }
    public void Transfer(ref uint t) { m_In.Transfer(ref t); }
    public void Transfer(ref long t) { m_In.Transfer(ref t); }
    public void Transfer(ref ulong t) { m_In.Transfer(ref t); }
    public void Transfer(ref float t) { m_In.Transfer(ref t); }
    public void Transfer(ref double t) { m_In.Transfer(ref t); }
    public void Transfer(ref bool t) { m_In.Transfer(ref t); }

    public void Transfer(ref string t, int max)
    {
        byte[] buffer = m_In.Buffer;
        int start = m_In.BufferPosition;
        int length = Array.IndexOf(buffer, (byte)0, start, max) - start;
        if (length < 0)
            length = max;
        t = Encoding.UTF8.GetString(buffer, start, length);
        m_In.BufferPosition = start + max;
    }

    public void Transfer(ref string t) { m_In.Transfer(ref t); }
}
