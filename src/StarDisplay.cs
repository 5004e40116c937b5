using UnityEngine;

/// <summary>
/// One score label of the main menu: a difficulty's title and its stars out of the maximum, with an opacity
/// for fading.
/// </summary>
public class StarDisplay : MonoBehaviour
{
    public exSpriteFont titleLabel;
    public exSpriteFont countLabel;

    private int starCount;
    private int starMax;
    private float opacity = 1f;

    public string Title
    {
        get { return titleLabel.text; }
        set { titleLabel.text = value; }
    }

    public int StarCount
    {
        get { return starCount; }
        set
        {
            starCount = value;
            ShowCount();
        }
    }

    public int StarMax
    {
        get { return starMax; }
        set
        {
            starMax = value;
            ShowCount();
        }
    }

    // The alpha of both labels.
    public float Opacity
    {
        get { return opacity; }
        set
        {
            opacity = value;
            titleLabel.topColor.a = titleLabel.botColor.a = value;
            countLabel.topColor.a = countLabel.botColor.a = value;
        }
    }

    private void ShowCount()
    {
        countLabel.text = starCount + "/" + starMax;
    }
}
