// Stand-in for the game server: writes message bodies in the form the client's IArchive reads.
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// An OArchive that writes a sized string as its byte length (i32) before the fixed field, as the
/// client reads it; everything else is written as OArchive writes it.
/// </summary>
public class ReplyArchive : Archive
{
    OArchive m_Out;

    public ReplyArchive(byte[] buffer, int offset)
    {
        m_Out = new OArchive(buffer, offset);
    }

    /// <summary>
    /// One chunk as the client reads it: the chunk's size without itself, then each message as its
    /// size with itself, its id, its sub-id and its body.
    /// </summary>
    public static byte[] Chunk(params ProtocolMessage[] messages)
    {
        byte[] buffer = new byte[131072];
        int used = 4;
        foreach (ProtocolMessage message in messages)
        {
            ReplyArchive body = new ReplyArchive(buffer, used + 6);
            message.Serialize(body);
            int size = body.GetSize() + 6;
            OArchive head = new OArchive(buffer, used);
            head.DoSomething(ref size);
            head.DoSomething(ref message.messageId);
            head.DoSomething(ref message.subId);
            used += size;
        }
        int chunkSize = used - 4;
        new OArchive(buffer, 0).DoSomething(ref chunkSize);
        byte[] chunk = new byte[used];
        Array.Copy(buffer, chunk, used);
        return chunk;
    }

    public int GetSize() { return m_Out.GetSize(); }

    /// <summary>
    /// It writes what the client's receiving archive reads, so a class that writes more when
    /// sending (stUserChatCmd's length before each string) is written through the receiving branch.
    /// </summary>
    public bool IsSending() { return false; }
    public bool IsReceiving() { return true; }
    public int GetBuffPos() { return m_Out.GetBuffPos(); }

    public void DoSomething(Serializable t) { t.Serialize(this); }
    public void DoSomething<T>(List<T> t) { m_Out.DoSomething(t); }
    public void DoSomething<T>(HashSet<T> t) { m_Out.DoSomething(t); }

    /// <summary>
    /// Nested records come back through this archive, so their strings get their lengths too.
    /// </summary>
    public void DoSomething<T>(T[] t)
    {
        if (!typeof(Serializable).IsAssignableFrom(typeof(T)))
        {
            m_Out.DoSomething(t);
            return;
        }
        foreach (T i in t) DoSomething((Serializable)i);
    }

    public void DoSomething(ref byte t) { m_Out.DoSomething(ref t); }
    public void DoSomething(ref sbyte t) { m_Out.DoSomething(ref t); }
    public void DoSomething(ref short t) { m_Out.DoSomething(ref t); }
    public void DoSomething(ref ushort t) { m_Out.DoSomething(ref t); }
    public void DoSomething(ref int t) { m_Out.DoSomething(ref t); }
    public void DoSomething(ref uint t) { m_Out.DoSomething(ref t); }
    public void DoSomething(ref long t) { m_Out.DoSomething(ref t); }
    public void DoSomething(ref ulong t) { m_Out.DoSomething(ref t); }
    public void DoSomething(ref float t) { m_Out.DoSomething(ref t); }
    public void DoSomething(ref double t) { m_Out.DoSomething(ref t); }
    public void DoSomething(ref bool t) { m_Out.DoSomething(ref t); }

    public void DoSomething(ref string t, int max)
    {
        int length = Math.Min(Encoding.UTF8.GetByteCount(t), max);
        m_Out.DoSomething(ref length);
        m_Out.DoSomething(ref t, max);
    }

    public void DoSomething(ref string t) { m_Out.DoSomething(ref t); }
}
