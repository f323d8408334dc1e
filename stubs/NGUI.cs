// Stand-in for NGUI's widgets, which no registry serves: only the members the game calls, in the
// global namespace as NGUI has them. Nothing is drawn; a widget's alpha is its colour's alpha.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = new Color(1f, 1f, 1f, 1f);

    public float alpha
    {
        get { return this.color.a; }
        set { this.color.a = value; }
    }
}

public class UI2DSprite : UIWidget
{
}

public class UILabel : UIWidget
{
    public string text;
}

public class UIButton : MonoBehaviour
{
}
