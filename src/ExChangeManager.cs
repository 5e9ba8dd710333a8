/*
 * Shows the exchange list from ConfigManager.Instance.MagicChangeDic three entries per page, along
 * with the player's three gem counts. RefreshPanel fills nine ExChangeThing slots: 0–2 with the
 * current page, 3–5 with the previous page and 6–8 with the next. It enables Img_Trun[0] or
 * Img_Trun[1] only when a previous or next page exists. ExChangeDargPanel reads those flags
 * through CanDarg before calling PageChange, then calls RefreshPanel after the slide.
 */
using UnityEngine;
public class ExChangeManager : MonoBehaviour{
  public UILabel[] FragmentLabel;
  public ExChangeThing[] ExChangeControllers;
  public UISprite[] Img_Trun;
    /// <summary>
    /// Zero-based page index; OnEnable does not reset it, so reopening the panel shows the last
    /// page viewed.
    /// </summary>
    int Page;
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}
  void OnEnable()
  {
    RefreshFragment();
    RefreshPanel();
  }
  public void RefreshFragment()
  {
    // HuntinggemData must hold at least three counts here.
    FragmentLabel[0].text = "蓝色的宝石"+HuntingFateMain.Instance.HuntinggemData[0]+"个";
    FragmentLabel[1].text = "紫色的宝石" + HuntingFateMain.Instance.HuntinggemData[1] + "个";
    FragmentLabel[2].text = "金彩的宝石" + HuntingFateMain.Instance.HuntinggemData[2] + "个";
  }
  public bool CanDarg(bool isRight)
  {
      // Img_Trun[1] is enabled only when a next page exists and Img_Trun[0] only when a previous
      // one does; RefreshPanel sets both.
      if (isRight)
      {
          return Img_Trun[1].enabled;
      }
      else
      {
          return Img_Trun[0].enabled;
      }
      
  }
  public void RefreshPanel()
  {
      for (int j = 0; j < ExChangeControllers.Length; j++)
      {
          ExChangeControllers[j].gameObject.SetActive(false);
      }
      Img_Trun[0].enabled = false;
      Img_Trun[1].enabled = false;
      // Example with 7 entries and Page 1: the current slots get entries 3–5 and the previous
      // slots 0–2. The next page holds only entry 6, so slot 6 is filled, slots 7–8 stay hidden
      // and Img_Trun[1] is enabled.
      if (ConfigManager.Instance.MagicChangeDic.Count > Page * 3)
      {
          int Max;
          if (ConfigManager.Instance.MagicChangeDic.Count - Page * 3 > 3)
          {
              Max = 3;
          }
          else
          {
              Max = ConfigManager.Instance.MagicChangeDic.Count - Page * 3;
          }
          int currIndex = 0;
          // Entries are read by consecutive index i, so one must exist for every index from 0 to
          // Count-1.
          for (int i = Page * 3; i < Page * 3 + Max; i++)
          {
              ExChangeControllers[currIndex].gameObject.SetActive(true);
              ExChangeControllers[currIndex].SetPanel(ConfigManager.Instance.MagicChangeDic[i]);
              currIndex++;
          }
      }
      if (Page > 0)
      {
          if (ConfigManager.Instance.MagicChangeDic.Count > (Page-1) * 3)
          {
              int Max;
              if (ConfigManager.Instance.MagicChangeDic.Count - (Page - 1) * 3 > 3)
              {
                  Max = 3;
              }
              else
              {
                  Max = ConfigManager.Instance.MagicChangeDic.Count - (Page - 1) * 3;
              }
              int currIndex = 3;
              for (int i = (Page - 1) * 3; i < (Page - 1) * 3 + Max; i++)
              {
                  ExChangeControllers[currIndex].gameObject.SetActive(true);
                  ExChangeControllers[currIndex].SetPanel(ConfigManager.Instance.MagicChangeDic[i]);
                  currIndex++;
              }
              Img_Trun[0].enabled = true;
          }
      }
      if (ConfigManager.Instance.MagicChangeDic.Count > (Page + 1) * 3)
      {
          int Max;
          if (ConfigManager.Instance.MagicChangeDic.Count - (Page + 1) * 3 > 3)
          {
              Max = 3;
          }
          else
          {
              Max = ConfigManager.Instance.MagicChangeDic.Count - (Page + 1) * 3;
          }
          int currIndex = 6;
          for (int i =(Page + 1) * 3; i < (Page + 1) * 3 + Max; i++)
          {
              ExChangeControllers[currIndex].gameObject.SetActive(true);
              ExChangeControllers[currIndex].SetPanel(ConfigManager.Instance.MagicChangeDic[i]);
              currIndex++;
          }
          Img_Trun[1].enabled = true;
      }
  }
  public void PageChange(bool isRight)
  {
      // Page is not bounded here; ExChangeDargPanel checks CanDarg first, which keeps Page within
      // the pages that exist.
      if (isRight)
      {
          Page++;
      }
      else
      {
          Page--;
      }
  }
}
