/*
 * Declares a single callback, OnConnected, for implementers to be told a connection was made.
 */
using UnityEngine;

public interface NetworkClientListener {
	
	void OnConnected();
}
