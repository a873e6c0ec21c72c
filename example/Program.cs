// The host's part: what the editor's scene files and prefabs would set up, then typed input (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

// Registers the prefabs and scene builders first, because Host.Load only builds a scene it finds
// in Host.scenes. Loading before this would leave the scene empty.
Sahneler.Kaydet();
// The first command-line argument names the starting scene, for example Av. Without one, Satinalma
// is built.
Host.Load(args.Length > 0 ? args[0] : "Satinalma");
string satir;
// Reading stops at end of input or once Application.Quit has set Host.quit.
while (!Host.quit && (satir = Console.ReadLine()) != null)
{
    // Empty entries are dropped, so repeated spaces do no harm. A blank line gives no tokens, and
    // the last branch skips it silently.
    var p = satir.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // "wait 1.5" runs fixed 0.02-second steps, here 75 of them. The number is read with a dot as
    // decimal point whatever the culture.
    if (p.Length == 2 && p[0] == "wait")
        Host.Run(double.Parse(p[1], CultureInfo.InvariantCulture));
    else if (p.Length == 2 && p[0] == "key")
        Host.Press(Enum.Parse<KeyCode>(p[1]));
    else if (p.Length >= 3 && p[0] == "click")
    {
        // Find searches only objects active in the hierarchy, so a hidden panel or a destroyed
        // target prints "no" and its name.
        var g = GameObject.Find(p[1]);
        if (g == null)
            Console.WriteLine("no " + p[1]);
        else if (p.Length > 3)
            g.SendMessage(p[2], int.Parse(p[3]));
        else
            g.SendMessage(p[2]);
    }
    else if (p.Length > 0)
        Console.WriteLine("? " + satir);
}

public static class Sahneler
{
    /// <summary>
    /// Each new object adds itself to Host's object list. With aktif false, it and its children
    /// stay out of Find and the per-step calls.
    /// </summary>
    static GameObject Yap(string ad, Transform ust = null, bool aktif = true)
    {
        var g = new GameObject(ad);
        g.transform.parent = ust;
        g.SetActive(aktif);
        return g;
    }

    static T Yap<T>(string ad, Transform ust = null, bool aktif = true) where T : Component, new() => Yap(ad, ust, aktif).AddComponent<T>();

    static AudioClip Ses(string ad) => new AudioClip { name = ad };

    /// <summary>
    /// Host.Prefab takes each prefab tree out of the live objects and keeps it in Resources. Scenes
    /// therefore reach it only through Resources.Load and Instantiate.
    /// </summary>
    public static void Kaydet()
    {
        for (int i = 0; i < 3; i++)
        {
            var player = Yap("Player_" + i);
            player.tag = "Player";
            var gun = Yap("gun", player.transform);
            gun.tag = "gun";
            gun.AddComponent<Gun>();
            gun.transform.localPosition = new Vector3(0.3f, 1.5f, 0.5f);
            Yap("durbunYeri", gun.transform).tag = "durbunYeriTAG";
            Host.Prefab(player.name, player);
            Host.Prefab("Durbun_PRF_" + i, Yap("Durbun_PRF_" + i));
        }
        Host.Prefab("ReklamPRF", Yap<ReklamIsleri>("ReklamPRF").gameObject);

        // A builder runs on every load of its scene, so a reload starts from freshly made objects.
        Host.scenes["Satinalma"] = () =>
        {
            var s = Yap<Satinalma>("Satinalma");
            s.totalXpLBL = Yap<UILabel>("totalXpLBL");
            s.loadANA = Yap("loadANA", null, false).transform;
            s.faceBTN = Yap("faceBTN");
            s.tweetBTN = Yap("tweetBTN");
            MesajKutusu();
        };

        Host.scenes["Paylas"] = () =>
        {
            var b = Yap<ButonLbl>("ButonLbl");
            b.totalXpLBL = Yap<UILabel>("totalXpLBL", b.transform);
            b.faceBTN = Yap("faceBTN", b.transform);
            b.tweetBTN = Yap("tweetBTN", b.transform);
            MesajKutusu();
        };

        Host.scenes["Av"] = Av;
    }

    static void MesajKutusu()
    {
        var k = Yap<MessageBox>("MessageBox");
        k.mesajPNL = Yap("mesajPNL", k.transform, false);
        k.mesajLBL = Yap<UILabel>("mesajLBL", k.mesajPNL.transform);
        k.iptalBTN = Yap("iptalBTN", k.mesajPNL.transform);
        // Makes one hidden icon per AlertType name in declaration order (ikonxP, ikonQuestion,
        // ikonUnlem), so MessageBox.Show can pick one by the enum's numeric value.
        k.ikonlar = Enum.GetNames<AlertType>().Select(a => Yap("ikon" + a, k.mesajPNL.transform, false)).ToArray();
    }

    static void Av()
    {
        var cam = Yap("nguiCam");
        cam.tag = "nguiCam";
        cam.AddComponent<AudioSource>();
        // Settings, Pause and SilahKontrol share nguiCam, so one SendMessage to it reaches
        // whichever of them has the method.
        var s = cam.AddComponent<Settings>();
        var p = cam.AddComponent<Pause>();
        var k = cam.AddComponent<SilahKontrol>();
        s.KalanSureGosterge = Yap<UILabel>("KalanSureGosterge");
        s.kalanZombieLBL = Yap<UILabel>("kalanZombieLBL");
        s.kalanMermiLBL = Yap<UILabel>("kalanMermiLBL");
        s.totalxPLBL = Yap<UILabel>("totalxPLBL");
        s.totalxPLBL.transform.localPosition = new Vector3(300, 200, 0);
        s.artiXPLBL = Yap<UILabel>("artiXPLBL");
        s.artiXPLBL.transform.localPosition = new Vector3(-400, -400, 0);
        s.artiXPLBL.enabled = false;
        s.kontrolPNL = p.controlPNL = Yap("kontrolPNL");
        p.zoomKont = Yap("zoomKont", s.kontrolPNL.transform);
        s.loadANA = Yap("loadANA", null, false).transform;
        p.pausePNL = Yap("pausePNL", null, false);
        p.buyPNL = Yap("buyPNL", null, false);
        k.hedefAdLBL = Yap<UILabel>("hedefAdLBL");
        k.saglikSLD = Yap<UISlider>("saglikSLD");
        MesajKutusu();

        var y = Yap<SayiSayar>("SayiSayar");
        y.basariPNL = Yap("basariPNL", y.transform, false);
        y.yildizlar = new[] { 1, 2, 3 }.Select(i => Yap("yildiz" + i, y.basariPNL.transform, false)).ToArray();

        string[] adlar = { "Geyik", "Ayi", "Kurt", "Domuz", "Tilki", "Tavsan", "Karaca" };
        for (int i = 0; i < adlar.Length; i++)
        {
            var h = Yap<HedefAI>("Hedef" + (i + 1));
            // Targets stand 20 apart along x, from -60 to 60 at z 40. satFiy rises by 25 from 50,
            // so Hedef2 is worth 75.
            h.transform.position = new Vector3(i * 20 - 60, 0, 40);
            var alan = Yap("alan" + (i + 1)).transform;
            alan.position = h.transform.position;
            // donenKutu hangs under a separate root at the start position, so it stays put when
            // the target's agent moves the target.
            h.donenKutu = Yap("donenKutu" + (i + 1), alan).transform;
            h.hedefCanli = Yap<Animation>("hedefCanli" + (i + 1), h.transform).transform;
            h.nav = h.gameObject.AddComponent<NavMeshAgent>();
            h.gameObject.AddComponent<AudioSource>();
            h.CanliSesi = Ses("canli");
            h.vurulmaSesi = Ses("vurulma");
            h.dusmeSesi = Ses("dusme");
            h.ilkCan = 100;
            h.satFiy = 50 + 25 * i;
            h.hedefAd = adlar[i];
        }

        var a = Yap<PlayerANA>("PlayerANA");
        a.playerAltCLD = Yap("playerAltCLD", a.transform).transform;
        a.playerAltCLD.localPosition = new Vector3(0, 0, -10);
        Yap<CFX_AutoDestructShuriken>("efekt");
        Yap<SilPos>("SilPos");
    }
}
