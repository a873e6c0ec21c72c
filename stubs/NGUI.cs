// Stand-in for NGUI: the widgets, the touch and the localization this project calls; a change shows as a screen line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    string shown;
    public Color color;

    public string text
    {
        get => shown;
        set { if (shown != value) Host.Say(name + ": " + (shown = value)); }
    }
}

public class UISlider : MonoBehaviour
{
    float shown;

    public float value
    {
        get => shown;
        set { if (shown != value) Host.Say(name + ": " + (shown = value).ToString("0.##", CultureInfo.InvariantCulture)); }
    }
}

public class UICamera
{
    public class MouseOrTouch { public Vector2 delta; }
    public static MouseOrTouch currentTouch = new MouseOrTouch();
}

public static class Localization
{
    public static string language;
    static string[][] rows;

    // Resources/Localization.txt: a row KEY,language names, then one row a key; an unknown language reads the first.
    public static string Get(string key)
    {
        rows ??= File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.txt")).Select(l => l.Split(',')).ToArray();
        var row = rows.FirstOrDefault(r => r[0] == key);
        return row == null ? key : row[Math.Max(1, Array.IndexOf(rows[0], language))];
    }
}
