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
    void DoSomething(Serializable t);

    /// <summary>
    /// Collections are handled as whole units, each element through the same archive.
    /// </summary>
    void DoSomething<T>(List<T> t);
    void DoSomething<T>(HashSet<T> t);
    void DoSomething<T>(T[] t);


    /// <summary>
    /// Values pass by ref so a receiving archive can write back into the caller's fields; a type
    /// must call these in the same order when sending and receiving.
    /// </summary>
    void DoSomething(ref byte t);
    void DoSomething(ref sbyte t);
    void DoSomething(ref short t);
    void DoSomething(ref ushort t);
    void DoSomething(ref int t);
    void DoSomething(ref uint t);
    void DoSomething(ref long t);
    void DoSomething(ref ulong t);
    void DoSomething(ref float t);
    void DoSomething(ref double t);
    void DoSomething(ref bool t);

    /// <summary>
    /// Takes a limit on the string handled by this call, where the other overload takes none.
    /// </summary>
    void DoSomething(ref string t, int max);

    void DoSomething(ref string t);

    /// <summary>
    /// 获取索引
    /// </summary>
    /// <returns></returns>
    int GetBuffPos();
}
