// Stand-in for the Unity engine: WWW, a download run on a background thread (HTTP GET or POST, or a file:// read).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	/// HTTP goes through WebClient, which under Mono honours the http_proxy environment setting.
	public class WWW : IDisposable
	{
		private volatile bool m_Done;
		private byte[] m_Bytes;
		private string m_Error;

		public WWW(string url) : this(url, null)
		{
		}

		/// With postData the request is a POST of those bytes as a form; without, a GET.
		public WWW(string url, byte[] postData)
		{
			Thread thread = new Thread(delegate() { Download(url, postData); });
			thread.IsBackground = true;
			thread.Start();
		}

		/// There is no cache: the bundle is downloaded (or read) every time.
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW(url);
		}

		void Download(string url, byte[] postData)
		{
			try
			{
				if (url.StartsWith("file://"))
				{
					m_Bytes = File.ReadAllBytes(url.Substring("file://".Length));
				}
				else
				{
					using (WebClient client = new WebClient())
					{
						if (postData == null)
						{
							m_Bytes = client.DownloadData(url);
						}
						else
						{
							client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
							m_Bytes = client.UploadData(url, "POST", postData);
						}
					}
				}
			}
			catch (WebException e)
			{
				HttpWebResponse response = e.Response as HttpWebResponse;
				m_Error = response != null ? (int)response.StatusCode + " " + response.StatusDescription : e.Message;
			}
			catch (Exception e)
			{
				m_Error = e.Message;
			}
			m_Done = true;
		}

		public bool isDone
		{
			get { return m_Done; }
		}

		/// Null on success, the failure's message otherwise.
		public string error
		{
			get { return m_Done ? m_Error : null; }
		}

		public byte[] bytes
		{
			get { return m_Done && m_Bytes != null ? m_Bytes : new byte[0]; }
		}

		/// The body as UTF-8 text (a byte order mark is dropped).
		public string text
		{
			get
			{
				using (StreamReader reader = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true))
					return reader.ReadToEnd();
			}
		}

		/// Unity bundles cannot be read here.
		public AssetBundle assetBundle
		{
			get { return null; }
		}

		public void Dispose()
		{
		}
	}
}
