using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Oyun
{
    // Loads a scene of the example's, after the given prefs, and returns what the screen shows meanwhile.
    static string Oyna(string sahne, Action adimlar, params (string, int)[] ayarlar)
    {
        Sahneler.Kaydet();
        PlayerPrefs.DeleteAll();
        foreach (var (anahtar, deger) in ayarlar)
            PlayerPrefs.SetInt(anahtar, deger);
        var ekran = new StringWriter();
        var eski = Console.Out;
        Console.SetOut(ekran);
        try
        {
            Host.Load(sahne);
            adimlar();
        }
        finally
        {
            Console.SetOut(eski);
        }
        return ekran.ToString();
    }

    [Fact]
    public void EfektBirSaniyeSonraKendiniSiler()
    {
        Oyna("Av", () =>
        {
            Host.Run(0.9);
            Assert.NotNull(GameObject.Find("efekt"));
            Host.Run(0.2);
            Assert.Null(GameObject.Find("efekt"));
        });
    }
}
