/*
 * Exposes the label on the child named actValue as a string property and the first slider among
 * its children as a progress bar; both are looked up on every access.
 */
using UnityEngine;
using LitJson;

public class ActControler : MonoBehaviour
{
    public string actValue
    {
        get
        {
          return  transform.FindChild("actValue").GetComponent<UILabel>().text;
        }
        set
        {
            transform.FindChild("actValue").GetComponent<UILabel>().text = value;
        }
    }
    public UISlider actProgress
    {
        get
        {
            return GetComponentInChildren<UISlider>();
        }
    }

    void Start()
    {
        
    }
    void Update()
    {
    }
    public void TweenMunu()
    {
    }
}
