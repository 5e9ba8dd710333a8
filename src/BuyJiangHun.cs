/*
 * A click activates the panel assigned to BuyPanel.
 */
using UnityEngine;

public class BuyJiangHun : MonoBehaviour
{
    public GameObject BuyPanel; 
    void Start()
    {
    }
    void Update()
    {
    }
    void OnClick()
    {
        BuyPanel.SetActive(true);
    }
}
