using System;
using System.Collections.Generic;

/// <summary>
/// 一个序列化/反序列化接口
/// </summary>
public interface Serializable
{
    /// <summary>
    /// One method serves both directions; the Archive decides whether fields are written or read.
    /// </summary>
    void Serialize(Archive ar);
}


/// <summary>
/// 序列化协议
/// </summary>
public interface Archive
{
    /// <summary>
    /// 是否是发送协议
    /// </summary>
    /// <returns></returns>
    bool IsSending();
    /// <summary>
    /// 是否为接受协议
    /// </summary>
    /// <returns></returns>
    bool IsReceiving();

    /// <summary>
    /// 序列化标志
    /// </summary>
    /// <param name="t"></param>
    void Transfer(Serializable t);

    /// <summary>
    /// Collections are handled as whole units, each element through the same archive.
    /// </summary>
    void Transfer<T>(List<T> t);
    void Transfer<T>(HashSet<T> t);
    void Transfer<T>(T[] t);


    /// <summary>
    /// Values pass by ref so a receiving archive can write back into the caller's fields; a type
    /// must call these in the same order when sending and receiving.
    /// </summary>
    void Transfer(ref byte t);
    void Transfer(ref sbyte t);
    void Transfer(ref short t);
    void Transfer(ref ushort t);
    void Transfer(ref int t);
    void Transfer(ref uint t);
    void Transfer(ref long t);
    void Transfer(ref ulong t);
    void Transfer(ref float t);
    void Transfer(ref double t);
    void Transfer(ref bool t);

    /// <summary>
    /// Takes a limit on the string handled by this call, where the other overload takes none.
    /// </summary>
    void Transfer(ref string t, int max);

    void Transfer(ref string t);

    /// <summary>
    /// 获取索引
    /// </summary>
    /// <returns></returns>
    int GetBuffPos();
}
