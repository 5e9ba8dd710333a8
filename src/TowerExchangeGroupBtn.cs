/*
 * On click, refreshes the exchange panel for this button's group number.
 */
using UnityEngine;



public class TowerExchangeGroupBtn : MonoBehaviour

{
    public int group;
    public TowerExChangeManager manager;
  

	void OnClick () 
	{
        manager.RefreshPanel((uint)group);
    }
}
