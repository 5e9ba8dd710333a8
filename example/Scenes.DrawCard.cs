using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The DrawCard scene: DrawCardMain and its controller's ingot and gold labels, and the
    /// three draw slots, each tapped to draw, with its info, price and free-draw labels.
    /// </summary>
    static void BuildDrawCard()
    {
        GameObject root = new GameObject("DrawCard");
        root.SetActive(false);
        DrawCardMain draw = root.AddComponent<DrawCardMain>();
        DrawCardControler controler = Child<DrawCardControler>(root, "Controler");
        draw.drawCardControler = controler;
        controler.Diamond = Child<UILabel>(controler.gameObject, "Diamond");
        controler.Money = Child<UILabel>(controler.gameObject, "Money");
        controler.drawCardItem = new DrawCardItem[3];
        for (int i = 0; i < 3; i++)
        {
            DrawCardItem item = Child<DrawCardItem>(controler.gameObject, "Item" + (i + 1));
            Child<UILabel>(item.gameObject, "Info");
            Child<UILabel>(Child(item.gameObject, "RightText"), "Label");
            Child<UILabel>(Child(item.gameObject, "LeftText"), "Label");
            DrawCardBtn button = item.gameObject.AddComponent<DrawCardBtn>();
            button.drawCardType = (DrawCardBtn.DrawCardType)i;
            button.drawCardControler = controler;
            controler.drawCardItem[i] = item;
        }
        root.SetActive(true);
    }
}
