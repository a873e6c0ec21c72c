/*
 * Plays the example's scenes through Host and checks what the screen printed and the state left
 * behind. Oyna resets PlayerPrefs, seeds the given ints, and captures console output while it
 * loads a scene and runs the test's steps. It then restores output and clears Host.quit and
 * IAP.answerPaid. Tests run one at a time because Host, PlayerPrefs and the console are shared
 * statics, and the last scene's objects stay findable until the next Load.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Oyun
{
    /// <summary>
    /// Registers scenes and prefabs once, before the first test; Host.scenes keeps them for all
    /// tests.
    /// </summary>
    static Oyun() => Sahneler.Kaydet();

    // Loads a scene of the example's after the given prefs, plays it, and returns what the screen showed.
    static string Oyna(string sahne, Action adimlar, params (string, int)[] ayarlar)
    {
        // DeleteAll also rewrites the file, so earlier tests leave no values, and missing keys
        // read as 0.
        PlayerPrefs.DeleteAll();
        foreach (var (anahtar, deger) in ayarlar)
            PlayerPrefs.SetInt(anahtar, deger);
        var ekran = new StringWriter();
        var eski = Console.Out;
        Console.SetOut(ekran);
        // Asserts inside the steps run while output is captured, and the finally block restores
        // the console even when one fails.
        try
        {
            Host.Load(sahne);
            adimlar();
        }
        finally
        {
            Console.SetOut(eski);
            Host.quit = IAP.answerPaid = false;
        }
        return ekran.ToString();
    }

    /// <summary>
    /// The object must be live, or Find gives null. A number reaches the method converted to its
    /// parameter type.
    /// </summary>
    static void Tikla(string nesne, string metod, object sayi = null) => GameObject.Find(nesne).SendMessage(metod, sayi);
    static T Bul<T>(string nesne) where T : Component => GameObject.Find(nesne).GetComponent<T>();
    static string Yazi(string etiket) => Bul<UILabel>(etiket).text;
    /// <summary>
    /// True only for an object active in the hierarchy and not destroyed, because Find searches
    /// live objects only.
    /// </summary>
    static bool Acik(string nesne) => GameObject.Find(nesne) != null;

    [Fact]
    public void MagazaAcilir()
    {
        var ekran = Oyna("Satinalma", () => Host.Run(0.1), ("totalXP", 700), ("facePaylas", 1));
        Assert.Contains("Product list received", ekran);
        Assert.Contains("totalXpLBL: 700 xP", ekran);
        Assert.False(Acik("faceBTN"));
        Assert.True(Acik("tweetBTN"));
    }

    [Theory]
    [InlineData("tr-TR", "Kazandın!")]
    [InlineData("ja-JP", "You won!")]
    public void DilSistemdenSecilir(string kultur, string yazi)
    {
        // The stub's systemLanguage follows this culture. Turkish is a SystemLanguage member,
        // while Japanese is not and becomes Unknown, for which the English text is expected.
        var eski = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo(kultur);
        SettInit.isInit = false;
        Localization.language = null;
        Oyna("Satinalma", () => Host.Run(0.1));
        CultureInfo.CurrentUICulture = eski;
        Assert.Equal(yazi, Localization.Get("WON"));
    }

    [Fact]
    public void XpPaketiOdenmedenVerilmez_OdenenceEklenir()
    {
        // IAP answers not paid unless answerPaid is set, so the first purchase leaves 100, and the
        // paid second one must add 20000 to reach 20100.
        var ekran = Oyna("Satinalma", () =>
        {
            Host.Run(0.1);
            Tikla("Satinalma", "SatinalBtn2");
            Host.Run(0.1);
            Assert.Equal(100, PlayerPrefs.GetInt("totalXP"));
            IAP.answerPaid = true;
            Tikla("Satinalma", "SatinalBtn4");
            Host.Run(0.1);
        }, ("totalXP", 100));
        Assert.Equal(20100, PlayerPrefs.GetInt("totalXP"));
        Assert.Contains("scene Magaza", ekran);
    }

    [Theory]
    [InlineData("Satinalma", "Satinalma", "TwitPaylas", "tweetBTN")]
    [InlineData("Paylas", "ButonLbl", "FacePaylas", "faceBTN")]
    public void PaylasimBirKezXpVerir(string sahne, string nesne, string metod, string buton)
    {
        // XP must still be 0 0.9 seconds after the click. In Satinalma, a second click 1.1 seconds
        // after the first must neither open another link nor pay again.
        var ekran = Oyna(sahne, () =>
        {
            Host.Run(0.1);
            Tikla(nesne, metod);
            Host.Run(0.9);
            Assert.Equal(0, PlayerPrefs.GetInt("totalXP"));
            Host.Run(0.2);
            if (sahne == "Satinalma")
                Tikla(nesne, metod);
            Host.Run(1.2);
        });
        // Say prefixes each line with the time, so each OpenURL call gives one " open " text.
        // Dropping the part before the first one leaves one entry per call, and exactly one is
        // expected.
        Assert.Single(ekran.Split(" open ")[1..]);
        Assert.False(Acik(buton));
        Assert.Equal(500, PlayerPrefs.GetInt("totalXP"));
        // The label text may hold a line break, which Say flattens only on screen.
        Assert.Equal("You won! 500xP", Yazi("mesajLBL").Replace('\n', ' '));
        Assert.Equal("500", Yazi("totalXpLBL"));
    }

    [Theory]
    [InlineData("Satinalma", "Satinalma")]
    [InlineData("Satinalma", null)]
    [InlineData("Paylas", "ButonLbl")]
    [InlineData("Paylas", null)]
    [InlineData("Av", null)]
    public void MagazayaDonulur(string sahne, string buton)
    {
        var ekran = Oyna(sahne, () =>
        {
            Host.Run(0.1);
            if (buton == null)
                Host.Press(KeyCode.Escape);
            else
                Tikla(buton, "MagazayaDon");
            Host.Run(0.1);
        });
        // Magaza has no builder in Host.scenes, so loading it prints its line and nothing more,
        // and the output ends there.
        Assert.EndsWith("scene Magaza", ekran.Trim());
        // Paylas builds no loadANA, so only the other scenes can show it.
        Assert.Equal(sahne != "Paylas", ekran.Contains("loadANA shown"));
    }

    [Fact]
    public void AvBaslar()
    {
        Oyna("Av", () => Host.Run(0.3), ("secilenSilah", 2), ("secilenDurbun", 1), ("secilenMekan", 9));
        Assert.True(Acik("Player_2(Clone)"));
        Assert.Equal("durbunYeriTAG", GameObject.Find("Durbun_PRF_1(Clone)").transform.parent.gameObject.tag);
        Assert.Equal("20", Yazi("kalanMermiLBL"));
        Assert.Equal("7", Yazi("kalanZombieLBL"));
        Assert.Equal("70", Yazi("KalanSureGosterge"));
        Assert.Equal("0 xP", Yazi("totalxPLBL"));
        Assert.True(Acik("ReklamPRF(Clone)"));
    }

    [Fact]
    public void OyuncuRastgeleYereKonur()
    {
        Oyna("Av", () => Host.Run(0.2));
        var alt = GameObject.Find("playerAltCLD").transform;
        var oyuncu = GameObject.FindGameObjectWithTag("Player").transform;
        // eulerAngles wraps into 0 to 360, so a turn within 30 degrees either way lies at or below
        // 30 or at or above 330. The 0.01 margin absorbs float rounding.
        var donus = GameObject.Find("PlayerANA").transform.rotation.eulerAngles.y;
        Assert.Null(oyuncu.parent);
        Assert.InRange(alt.position.y, 1, 10);
        Assert.Equal(alt.position.y + 2, oyuncu.position.y, 3);
        Assert.True(donus <= 30.01 || donus >= 329.99);
        Assert.Equal(donus, oyuncu.rotation.eulerAngles.y, 1);
    }

    [Fact]
    public void HedefGezerKacarSakinlesir()
    {
        Oyna("Av", () =>
        {
            var hedef = Bul<HedefAI>("Hedef1");
            var canli = Bul<Animation>("hedefCanli1");
            Host.Run(0.1);
            Assert.Equal("walk", canli.clip);
            Host.Run(7);
            Assert.Equal("idle1", canli.clip);
            Tikla("Hedef1", "AtesEdildi");
            Host.Run(0.1);
            Assert.Equal("run", canli.clip);
            Assert.Equal(5, hedef.nav.speed);
            Host.Run(5);
            Assert.Equal(1, hedef.nav.speed);
        });
    }

    [Fact]
    public void HedefVurulurOlur()
    {
        var ekran = Oyna("Av", () =>
        {
            Host.Run(0.1);
            Tikla("Hedef2", "Vuruldu");
            Assert.Equal("Ayi", Yazi("hedefAdLBL"));
            // 0.4 equals (100 - 60) / 100 as SaglikCubu computes it, with ilkCan 100 and silahGucu
            // 60. After the second hit, 75 XP, Hedef2's satFiy, is expected.
            Assert.Equal(0.4f, Bul<UISlider>("saglikSLD").value, 3);
            Tikla("Hedef2", "Vuruldu");
            Host.Run(4);
            Assert.Equal("2", Yazi("kalanZombieLBL"));
            Assert.Equal("75 xP", Yazi("totalxPLBL"));
            Tikla("Hedef2", "Vuruldu");
            Host.Run(4);
            Assert.Equal("2", Yazi("kalanZombieLBL"));
        }, ("silahGucu", 60));
        Assert.Contains("Hedef2 sound vurulma", ekran);
        Assert.Contains("hedefCanli2 plays death", ekran);
        Assert.Contains("Hedef2 sound dusme", ekran);
        Assert.Contains("Hedef2 destroyed", ekran);
        Assert.Equal(75, PlayerPrefs.GetInt("totalXP"));
    }

    [Theory]
    [InlineData(94, 1)]
    [InlineData(75, 2)]
    [InlineData(0, 3)]
    public void BolumKazanilirYildizlarKalanSureyle(int bekle, int yildiz)
    {
        var ekran = Oyna("Av", () =>
        {
            // Kills three targets after waiting bekle seconds. Waiting 94 seconds is expected to
            // light one star, 75 seconds two, and none three.
            Host.Run(bekle + 0.1);
            for (int i = 1; i <= 3; i++)
                Tikla("Hedef" + i, "Vuruldu");
            Host.Run(3);
            for (int i = 1; i <= 3; i++)
                Assert.Equal(i <= yildiz, Acik("yildiz" + i));
            Host.Run(9);
        }, ("silahGucu", 100));
        Assert.EndsWith("scene Magaza", ekran.Trim());
    }

    [Fact]
    public void SureBiterBolumYenidenBaslar()
    {
        var ekran = Oyna("Av", () => Host.Run(73.5), ("secilenMekan", 9));
        Assert.Contains("nguiCam sound stops", ekran);
        Assert.Contains("kontrolPNL hidden", ekran);
        Assert.Contains("mesajLBL: Time is up!", ekran);
        Assert.Contains("interstitial ad shown", ekran);
        Assert.DoesNotContain("Out of bullets!", ekran);
        // Three parts means "scene Av" was printed twice: the first load and one restart.
        Assert.Equal(3, ekran.Split("scene Av").Length);
    }

    [Theory]
    [InlineData(3, 0, false)]
    [InlineData(0, 5, false)]
    [InlineData(0, 0, true)]
    public void MermiBitinceHedefKaldiysaBolumYenidenBaslar(int vurulan, int mermi, bool yeniden)
    {
        var ekran = Oyna("Av", () =>
        {
            Host.Run(0.1);
            for (int i = 1; i <= vurulan; i++)
                Tikla("Hedef" + i, "Vuruldu");
            Host.Run(1.1);
            // The bullet count goes through SendMessage as an int to KalanMermi on nguiCam's
            // components.
            Tikla("nguiCam", "KalanMermi", mermi);
            Host.Run(3.1);
        }, ("silahGucu", 100));
        Assert.Contains("kalanMermiLBL: " + mermi, ekran);
        Assert.Equal(yeniden, ekran.Contains("interstitial ad shown"));
        // Only the case with no target shot and no bullets left expects the ad and a reload of Av.
        Assert.Equal(yeniden, ekran.Split("scene Av").Length > 2);
    }

    [Fact]
    public void DuraklatmaMenusu()
    {
        var ekran = Oyna("Av", () =>
        {
            Host.Run(1.1);
            Tikla("nguiCam", "PauseV");
            Assert.False(Bul<Gun>("gun").Zooming);
            Assert.True(Acik("pausePNL") && Acik("iptalBTN") && !Acik("kontrolPNL"));
            var sure = Yazi("KalanSureGosterge");
            Host.Run(2);
            Assert.Equal(sure, Yazi("KalanSureGosterge"));
            Tikla("MessageBox", "Cancel");
            Host.Run(1.1);
            Assert.NotEqual(sure, Yazi("KalanSureGosterge"));
            Assert.True(!Acik("pausePNL") && Acik("kontrolPNL"));
            Tikla("nguiCam", "BuyV");
            Assert.True(Acik("buyPNL") && !Acik("kontrolPNL"));
            Tikla("nguiCam", "QuitV");
            Assert.True(Host.quit);
            Tikla("nguiCam", "ResetV");
            // QuitV must set Host.quit. It is cleared again because Run takes no steps while quit
            // is set.
            Host.quit = false;
            Host.Run(0.1);
        }, ("totalXP", 50));
        // ResetV is expected to zero the saved XP of 50 and lead back to Magaza.
        Assert.Equal(0, PlayerPrefs.GetInt("totalXP"));
        Assert.EndsWith("scene Magaza", ekran.Trim());
    }

    [Fact]
    public void MesajKutusuHerCevabiBirKezCagirir()
    {
        int ok = 0, iptal = 0;
        Oyna("Satinalma", () =>
        {
            MessageBox.Show("a", MessageBoxType.OkCancel, AlertType.Question);
            MessageBox.messageOk += () => ok++;
            MessageBox.Show("b", MessageBoxType.OnlyOk, AlertType.Unlem);
            Assert.False(Acik("iptalBTN"));
            MessageBox.messageOk += () => ok += 10;
            MessageBox.messageCancel += () => iptal++;
            Tikla("MessageBox", "Ok");
            Assert.False(Acik("mesajPNL"));
            MessageBox.Show("c", MessageBoxType.OkCancel, AlertType.Question);
            Tikla("MessageBox", "Ok");
        });
        // Show("b") clears the handler added after "a". Ok then runs only the +10 one and clears
        // the cancel handler, and the last Ok finds none after Show("c"), giving (10, 0).
        Assert.Equal((10, 0), (ok, iptal));
    }
}
