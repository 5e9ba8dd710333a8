using System;

/// <summary>
/// 协议包处理委托
/// </summary>
public delegate void CmdEventHandle(ProtocolMessageBase cmd, EventArgs e);
