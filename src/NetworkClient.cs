using System;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// TCP client. A background thread parses length-prefixed chunks into messages and queues them, and
/// the main thread drains the queue through IncomingMessages().
/// </summary>
public class NetworkClient
{
	private byte[] m_PartialChunk = null;
	public Socket m_Socket;
	private volatile bool m_Release = false;
	private Thread m_ReceiveThread;
    private Queue m_IncomingMessages;
	private byte[] m_SendBuffer = new byte[32 * 1024];

	ProtocolFactoryBase m_ProtocolFactory;
	ProtocolMessage m_MessageHeader = new ProtocolMessage();

	private Queue __IncomingMessages = new Queue();

	List<string> m_Debug = new List<string>();
	public static bool g_DebugNetwork = false;

	/**	Set things up: create the synchronized incoming queue and keep the protocol factory.
	@param listener +
	@param factory +
	 */
	public void Init( NetworkClientListener listener, ProtocolFactoryBase factory )
	{
		// The receive thread enqueues while the main thread dequeues, so the queue must be the
		// synchronized wrapper.
		m_IncomingMessages = Queue.Synchronized(__IncomingMessages);
		m_ProtocolFactory = factory;
	}

	/** Connect to the given address and port, then start the receive thread.
	 */
	public void Connect(string ip, int port)
	{
		m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		// Connect blocks until the connection is made; a failure is only logged, and in that case
		// no receive thread is started.
		Debug.Log("IP=" + ip + ",port=" + port);
		try
		{
			m_Socket.Connect(ip, port);

			// The flag is reset before the thread starts, because the receive loop exits as soon
			// as it sees m_Release set.
			m_Release = false;
			m_ReceiveThread = new Thread(RecvData);
			m_ReceiveThread.Start(m_Socket);
		}
		catch(Exception err)
		{
			Debug.LogError(err);
		}
	}

	/** Private method to encapsulate the Release()/dereference() of member variables.
	 */
	private void Release()
	{
		// The flag is set before Abort so that the receive loop also stops on its own if it
		// reaches the check first.
		m_Release = true;
		if (m_ReceiveThread != null) m_ReceiveThread.Abort();
		if (m_IncomingMessages != null) m_IncomingMessages.Clear();
		if (__IncomingMessages != null) __IncomingMessages.Clear();
		if (m_Debug != null) m_Debug.Clear();
		
		m_Socket = null;
		m_SendBuffer = null;
		m_MessageHeader = null;
		m_ReceiveThread = null;
		__IncomingMessages = null;
		m_IncomingMessages = null;
		m_Debug = null;
		m_ProtocolFactory = null;
	}

	/**	Disconnect the client from its server.
	 */
	public void DisconnectNow()
	{
		// Closing the socket before Release makes a blocked Receive on the receive thread fail
		// out.
		m_Release = true;
		if (m_Socket != null) m_Socket.Close();
		Release ();
	}

	private void Send(byte[] buf, int len)
	{
		m_Socket.Send(buf, len, 0);
	}

	/**	Take all currently received messages out of the incoming queue and
	 *	return them. Should be called each frame.
	 */
	public List<ProtocolMessage> IncomingMessages()
	{
		List<ProtocolMessage> messages = new List<ProtocolMessage>();
		// The count is read once, so messages enqueued during the drain wait until the next call.
		for(int i = 0, count = m_IncomingMessages.Count; i < count; i++)
		{
			messages.Add(m_IncomingMessages.Dequeue() as ProtocolMessage);
		}
		return messages;
	}

	public void Send(ProtocolMessage cmd)
	{
		// The body is written after a 4-byte gap that the size field fills in afterwards.
		OArchive chunk = new OArchive(m_SendBuffer, 4);

		// The header object and the send buffer are shared, so concurrent sends must not
		// interleave. Keepalives are sent from the receive thread.
		lock(this)
		{
			m_MessageHeader.messageId = cmd.messageId;
			m_MessageHeader.subId = cmd.subId;
			chunk.Transfer(m_MessageHeader);
			chunk.Transfer(cmd);

			// The size counts its own 4 bytes. Example: a 20-byte body gives a size field of 24.
			int chunksize = chunk.GetSize() + 4;
			OArchive chunkSizeField = new OArchive(m_SendBuffer, 0);
			chunkSizeField.Transfer(ref chunksize);

			Send(m_SendBuffer,chunksize);
		}
	}

	/** Stash the remaining bytes of an incomplete chunk for the next receive pass.
	 */
	private void StashChunk(IArchive data, int recvSize){ 
		DEBUG_TEMP("Stashed chunk: "+recvSize+" bytes.");
		// Fewer than 4 bytes remain, so the size field itself is incomplete. The raw bytes are
		// stashed and the size is re-read on the next pass.
		m_PartialChunk = new byte[recvSize];
		data.GetBytes(m_PartialChunk, 0,  recvSize); 
	}
	private void StashChunkAndSize(int chunkSize,IArchive data, int recvSize) {
		DEBUG_TEMP("Stashed chunk: "+(recvSize+4)+" bytes with known chunk size="+chunkSize);
		// The size field has already been consumed, so it is written back in front of the
		// remaining bytes. The next pass can then parse the chunk from its start.
		m_PartialChunk = new byte[recvSize+4];
		Array.Copy(BitConverter.GetBytes(chunkSize),m_PartialChunk, 4);
		data.GetBytes(m_PartialChunk, 4, recvSize);  
	}
	
	// Warning: resist urge to change method signature to non-private. The receive thread needs this signature.
	private void RecvData(object _recvSocket)
	{
		Socket recvSocket = _recvSocket as Socket;
		bool chunk_in_progress = false; // True if m_PartialChunk is valid.
		int chunkSize = 0;
		try
		{
			//当没有释放
			while(!this.m_Release)
			{
				if(recvSocket == null)
				{
					return;
				}
				if(recvSocket.Available <= 0)
				{
					Thread.Sleep(100);
				}
				else
				{
					// The buffer is 131072 bytes (32*32*32*4), and a chunk larger than the buffer
					// minus 4 is rejected below.
					byte[] dataBuffer = new byte[32 * 32 * 32 * 4];
					int recvSize = 0;
					if (chunk_in_progress)
					{
						// Stashed bytes go first, and the new data is received directly after
						// them.
						Array.Copy(m_PartialChunk,dataBuffer,m_PartialChunk.Length);
						int lenLeft = dataBuffer.Length-m_PartialChunk.Length;
						recvSize = m_PartialChunk.Length + recvSocket.Receive(dataBuffer, m_PartialChunk.Length, lenLeft, 0);
						DEBUG_TEMP("Chunk in progress. Now have "+recvSize+" bytes.");
						m_PartialChunk = null;
						chunk_in_progress = false;
					}
					else
					{
						recvSize = recvSocket.Receive(dataBuffer);
						DEBUG_TEMP("Chunk started. Now have "+recvSize+" bytes.");
					}
					IArchive data = new IArchive(dataBuffer,0);

					while (recvSize > 0) {
						DEBUG_TEMP("Loop start, recvSize: "+recvSize);
						if (recvSize < 4)
						{
							// Less than a whole chunk; stash partial chunk for next pass.
							StashChunk(data,recvSize);
							chunk_in_progress = true;
							break;
						}
						// The 4-byte chunk size here excludes the size field itself, unlike the
						// value written by Send.
						data.Transfer(ref chunkSize);
						recvSize -= 4;

						// An out-of-range size throws and ends the thread, which closes the
						// socket.
						if (chunkSize < 0 || chunkSize > dataBuffer.Length - 4)
						{
							throw new IOException("Invalid chunk size: " + chunkSize);
						}

						if (recvSize < chunkSize)
						{
							// Less than a whole chunk; stash partial chunk for next pass.
							StashChunkAndSize(chunkSize,data,recvSize);
							chunk_in_progress = true;
							break;
						}
						HandleChunk(data,chunkSize);
						recvSize -= chunkSize;
					}
					Array.Clear(dataBuffer, 0, dataBuffer.Length);
				}
			}
		}
		catch (Exception exp)
		{
			Debug.LogError(exp);
		}
		recvSocket.Close();
	}
	/// <summary>
	/// Parses every message in one chunk. Each message starts with its own size, and a bad size
	/// skips the rest of the chunk.
	/// </summary>
	public void HandleChunk(IArchive ia, int chunkSize) {
		DEBUG_TEMP("Handling chunk of "+chunkSize+" bytes.");
		// The end offset is kept so that an invalid message size can jump past the whole chunk.
		int chunkEndPosition = ia.BufferPosition + chunkSize;
		while (chunkSize > 0) {
			// A chunk may have multiple messages, so loop the parsing.
			int chunkStartingPosition = ia.BufferPosition; // Copy of data read before parsing further fields.
			DEBUG_TEMP("Chunk is now "+chunkSize+" bytes (reading position "+ia.BufferPosition+"): "+
							(
								// Limit message data in log output to 50 bytes.
								(chunkSize>50)
									? BitConverter.ToString(ia.Buffer, ia.BufferPosition, 50)+"..."
									: BitConverter.ToString(ia.Buffer, ia.BufferPosition, chunkSize)
							));
			int msgSize = 0; // size of current message (within chunk)
			
			ia.Transfer(ref msgSize); // get size of incoming message.
			
			// Zero or a negative size would never advance the loop, so it is rejected along with
			// oversized values.
			if (msgSize <= 0 || msgSize > chunkSize)
			{
				Debug.LogError("Invalid message size! Message len="+msgSize+", remaining chunk len="+chunkSize+"\n"+
								"Possible server/client mismatch, or server error.");
				DEBUG_dump_log();
				// Skip the rest of the chunk.
				ia.BufferPosition = chunkEndPosition;
				return;
			}
			
			chunkSize -= msgSize; // Decrement chunk size by size of current message.  We'll check parsing & validity below.

			ProtocolMessage cmd = new ProtocolMessage();
			ia.Transfer(cmd);
			Debug.Log("messageId="+cmd.messageId+"subId="+cmd.subId);
			// Id 0 with sub-id 0 is a keepalive. It is echoed back from this thread and never
			// queued.
			if(cmd.GetId() == 0 && cmd.GetSubId() == 0)
			{
				DEBUG_TEMP("Sending keepalive.");
				// It's an automatic keepalive packet! send and return.
				Send(cmd);
			}
			else
			{
				// This returns null for unregistered ids; the message is then skipped using its
				// advertised size.
				ProtocolMessage incomingMsg = (ProtocolMessage)m_ProtocolFactory.CreateMessage( cmd);
				if(incomingMsg != null)
				{
					Debug.Log("---------------------------------------"+incomingMsg.GetId()+" the sub id is "+incomingMsg.subId);
					try 
					{
						// Parse the current message.
						ia.Transfer(incomingMsg);
						// Don't forget to add it to the queue so handlers can process.
						m_IncomingMessages.Enqueue(incomingMsg);
					
						DEBUG_TEMP("Parsed command: "+incomingMsg.GetType().Name+", buffer position is now "+ia.BufferPosition);
					} 
					catch (Exception e)
					{
						DEBUG_TEMP(e.Message+"\n"+e.StackTrace);
						// After a parse failure the position is reset to the message end, and the
						// message is dropped.
						ia.BufferPosition = chunkStartingPosition + msgSize; // restore buffer pointer for chunk-size sanity checks
					}
				}
				else
				{
					string msg = "Failed to deserialize message with type ID="+cmd.GetId()+", subID="+cmd.GetSubId();
					Debug.LogError( msg );
					// Try to recover buffer state based on advertised msgSize.
					ia.BufferPosition = chunkStartingPosition + msgSize;
				}
			}
			// Whatever the handler path, the position is forced back to start plus msgSize. A
			// parse that reads too many or too few bytes therefore cannot desync the following
			// messages.
			if (ia.BufferPosition != (chunkStartingPosition + msgSize))
			{	//	Chunk didn't have enough bytes to satisfy dispatched messages;
				//	Maybe a sign of mismatch between client/server protocol.
				long chunkLength = ia.BufferPosition - chunkStartingPosition;
				Debug.LogError ("Wrong number of bytes read! Message len="+msgSize+", bytesRead="+chunkLength+"\n"+
								"Possible server/client mismatch, or server error.");
				DEBUG_dump_log();
				// Recover buffer
				ia.BufferPosition = chunkStartingPosition + msgSize;
			}
		}
		// A negative value means the message sizes overran the chunk length.
		if (chunkSize != 0) {
			//	Chunk had too many bytes to satisfy dispatched messages;
			//	Maybe a sign of mismatch between client/server protocol.
			Debug.LogError("Network read "+ (-chunkSize)+ " too many bytes!\n"+
							"Maybe server/client mismatch, or server protocol error.");
			DEBUG_dump_log();
		}
	}
	private void DEBUG_dump_log() {
		Debug.LogError("Dumping recent network log:");
		// Only the newest 100 entries are dumped, and the log is then emptied.
		if (m_Debug.Count > 100) {
			m_Debug.RemoveRange(0,m_Debug.Count-100);
		}
		foreach (string s in m_Debug) {
			Debug.LogError(s);
		}
		Debug.LogError("Network log dump finished.");
		m_Debug.Clear();
	}
	/**	Maintain a little log of the most recent network messages, for
	 *	debugging purposes.
	 */
	private void DEBUG_TEMP(string message) {
		m_Debug.Add(message);
		// When the log passes 200 entries it is trimmed back to the newest 100.
		if (m_Debug.Count > 200) {
			m_Debug.RemoveRange(0,m_Debug.Count-100);
		}
	}

    public bool isConnect()
    {
        // Throws if Connect was never called or the client was released, because m_Socket is then
        // null.
        return m_Socket.Connected;
    }

	public bool RetrunRelease()
	{
		return m_Release;
	}
}
