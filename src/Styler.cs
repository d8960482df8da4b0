/*
 * Holds the app's visual style as a lazily created singleton: a background color and a style index
 * picked from a two-entry color table. Components read FonColor and CurrentStyle on start, and
 * GenerateStyle switches to a different random entry.
 */
using UnityEngine;

public class Styler {

    private const int VER = 50;

    public const int STYLE_NIGHT = 0;
    public const int STYLE_EVENING = 1;
    public const int STYLE_DAY = 2;

    private Color fonColor;
    private Color[] colors;
    private int currentStyle;

    private static Styler _instance;

    public Styler()
    {
        colors = new Color[2];
        colors[0] = new Color(0,0,1,1);
        colors[1] = new Color(1, 0.647058824f, 0,1);

        fonColor = colors[0];
        // -1 means no style chosen yet; CurrentStyle turns it into 0 on first read.
        currentStyle = -1;
    }

    public Color FonColor
    {
        get
        {
            return fonColor;
        }
    }

    public int CurrentStyle
    {
        get
        {
            if (currentStyle == -1)
            {
                currentStyle = 0;
            }
            return currentStyle;
        }
    }

    public static Styler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Styler();
                return _instance;
            }
            else
            {
                return _instance;
            }
        }
    }

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so picks are 0 or 1. The loop rejects
    /// the current index, so with two colors it alternates, for example 0 to 1. It needs at least
    /// two colors to end once a style is set.
    /// </summary>
    public void GenerateStyle()
    {
        int rand = Random.Range(0,colors.Length);
        while (rand == currentStyle)
        {
            rand = Random.Range(0, colors.Length);
               
        }

        currentStyle = rand;
        fonColor = colors[rand];
    }
}
