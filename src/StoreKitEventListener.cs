/*
 * Posts a purchase receipt as a raw request body and logs the server's reply or error when the
 * request finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using LitJson;

public class StoreKitEventListener : MonoBehaviour
{

	IEnumerator VerifyingStoreRecepts(string receipt)
	{
		Dictionary<string, string> dic = new Dictionary<string, string> ();

		dic.Add ("data", receipt);
		WWW hs_get3 = POST ("https://admin.shop.example/appleSDK/store/ios_pay.php?a=" + main.Instance.serverid + "&b=" + main.Instance.AccId, dic);
		yield return hs_get3;
	}

	public WWW POST(string url, Dictionary<string,string> post)
	{
		byte[] bytes = null;
		foreach(KeyValuePair<string, string> pair in post)
		{
			// Each pass overwrites bytes, so only the last pair's value is sent and keys are
			// dropped.
			bytes = Encoding.Default.GetBytes(pair.Value); 
		}

		WWW www = new WWW(url, bytes);
		// Logging runs in its own coroutine, so it happens even if the caller never waits on the
		// request.
		StartCoroutine(WaitForRequest(www));
		return www; 
	}

	IEnumerator WaitForRequest(WWW www){
		yield return www;
		if (www.error == null) {
			Debug.Log("WWW Ok!: " + www.text);
		} else {
			Debug.Log("WWW Error: "+ www.error);
		}
	}
}
