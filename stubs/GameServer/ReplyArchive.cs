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
            head.Transfer(ref size);
            head.Transfer(ref message.messageId);
            head.Transfer(ref message.subId);
            used += size;
        }
        int chunkSize = used - 4;
        new OArchive(buffer, 0).Transfer(ref chunkSize);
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

    public void Transfer(Serializable t) { t.Serialize(this); }
    public void Transfer<T>(List<T> t) { m_Out.Transfer(t); }
    public void Transfer<T>(HashSet<T> t) { m_Out.Transfer(t); }

    /// <summary>
    /// Nested records come back through this archive, so their strings get their lengths too.
    /// </summary>
    public void Transfer<T>(T[] t)
    {
        if (!typeof(Serializable).IsAssignableFrom(typeof(T)))
        {
            m_Out.Transfer(t);
            return;
        }
        foreach (T i in t) Transfer((Serializable)i);
    }

    public void Transfer(ref byte t) { m_Out.Transfer(ref t); }
    public void Transfer(ref sbyte t) { m_Out.Transfer(ref t); }
    public void Transfer(ref short t) { m_Out.Transfer(ref t); }
    public void Transfer(ref ushort t) { m_Out.Transfer(ref t); }
    public void Transfer(ref int t) { m_Out.Transfer(ref t); }
    public void Transfer(ref uint t) { m_Out.Transfer(ref t); }
    public void Transfer(ref long t) { m_Out.Transfer(ref t); }
    public void Transfer(ref ulong t) { m_Out.Transfer(ref t); }
    public void Transfer(ref float t) { m_Out.Transfer(ref t); }
    public void Transfer(ref double t) { m_Out.Transfer(ref t); }
    public void Transfer(ref bool t) { m_Out.Transfer(ref t); }

    public void Transfer(ref string t, int max)
    {
        int length = Math.Min(Encoding.UTF8.GetByteCount(t), max);
        m_Out.Transfer(ref length);
        m_Out.Transfer(ref t, max);
    }

    public void Transfer(ref string t) { m_Out.Transfer(ref t); }
}
