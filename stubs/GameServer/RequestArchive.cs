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

    public void DoSomething(Serializable t) { t.Serialize(this); }
    public void DoSomething<T>(List<T> t) { m_In.DoSomething(t); }
    public void DoSomething<T>(HashSet<T> t) { m_In.DoSomething(t); }
    public void DoSomething<T>(T[] t) { m_In.DoSomething(t); }

    public void DoSomething(ref byte t) { m_In.DoSomething(ref t); }
    public void DoSomething(ref sbyte t) { m_In.DoSomething(ref t); }
    public void DoSomething(ref short t) { m_In.DoSomething(ref t); }
    public void DoSomething(ref ushort t) { m_In.DoSomething(ref t); }
    public void DoSomething(ref int t) { m_In.DoSomething(ref t); }
    public void DoSomething(ref uint t) { m_In.DoSomething(ref t); }
    public void DoSomething(ref long t) { m_In.DoSomething(ref t); }
    public void DoSomething(ref ulong t) { m_In.DoSomething(ref t); }
    public void DoSomething(ref float t) { m_In.DoSomething(ref t); }
    public void DoSomething(ref double t) { m_In.DoSomething(ref t); }
    public void DoSomething(ref bool t) { m_In.DoSomething(ref t); }

    public void DoSomething(ref string t, int max)
    {
        byte[] buffer = m_In.Buffer;
        int start = m_In.BufferPosition;
        int length = Array.IndexOf(buffer, (byte)0, start, max) - start;
        if (length < 0)
            length = max;
        t = Encoding.UTF8.GetString(buffer, start, length);
        m_In.BufferPosition = start + max;
    }

    public void DoSomething(ref string t) { m_In.DoSomething(ref t); }
}
