/*
 * Hides its own GameObject when CloseMessageBox is called.
 */
using UnityEngine;
/// <summary>
/// 显示提示窗口
/// </summary>
public class MessageBox : MonoBehaviour
{

	public void CloseMessageBox()
	{
		this.gameObject.SetActive(false);
	}
}
