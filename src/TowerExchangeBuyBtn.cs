/*
 * Forwards a click on the buy button to BuyItem on the linked exchange item.
 */
using UnityEngine;



public class TowerExchangeBuyBtn : MonoBehaviour

{
    public TowerExchangeItem manager;
	void OnClick () 
	{
        manager.BuyItem();
    }
}
