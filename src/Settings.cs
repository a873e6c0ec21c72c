/*
 * Runs one hunting level. Awake spawns the player prefab for the chosen weapon and sets ammo from
 * the saved level index, Start sets the time limit and target count, and a delayed coroutine
 * attaches the chosen scope. FixedUpdate counts down while not paused or finished, while targets
 * report kills and rewards, and the weapon reports remaining ammo. Running out of time, or out of
 * ammo with targets left, shows a message and an ad, then reloads the scene. Killing every target
 * rates the run by seconds left and returns to the store after ten seconds.
 */
using UnityEngine;
using System.Collections;

public class Settings : MonoBehaviour
{
    int sahneNo;

    [HideInInspector]
    public int mevcutZombie;
    [HideInInspector]
    public int toplamZombi;

    [HideInInspector]
    public int mevcutMermi;
    [HideInInspector]
    public int toplamMermi;
    public GameObject oldunBTN;
    public GameObject basardinBTN;
    int toplamSure, paraliSaniye;
    public UILabel KalanSureGosterge;
    public UILabel kalanZombieLBL;
    public UILabel kalanMermiLBL;
    public Light isik;
    Transform player;
    public UILabel totalxPLBL;
    public UILabel artiXPLBL;
    GameObject Durbun;
    GameObject Player;
    public GameObject kontrolPNL;
    public Transform loadANA;
    int secSilInt;
    int secDurInt;
    public bool pauseBL;

    /// <summary>
    /// All three level tables are indexed by the saved secilenMekan value, so it must be 0 to 9;
    /// for example, index 5 gives 5 targets, 15 bullets and 70 seconds.
    /// </summary>
    int[] BolumZombieSayisi = { 3, 3, 3, 3, 3, 5, 5, 5, 6, 7 };
    int[] BolumMermiSayisi = { 8, 8, 10, 12, 15, 15, 15, 15, 18, 20 };
    int[] BolumSaniye = { 100, 90, 80, 70, 70, 70, 70, 70, 70, 70 };
    public int[] hediyeAzaltma = { 500, 300, 0 };
    /// <summary>
    /// These are star thresholds in seconds remaining: under 10 gives 0 stars, 10 to 29 gives 1,
    /// and 30 or more gives 2.
    /// </summary>
    int[] basariSaniye = { 10, 30 };
    GameObject reklamPRF;

    void Awake()
    {
        secSilInt = PlayerPrefs.GetInt("secilenSilah");
        secDurInt = PlayerPrefs.GetInt("secilenDurbun");
        Player = Resources.Load("Player_" + secSilInt.ToString()) as GameObject;
        Instantiate(Player, new Vector3(0, 3, 0), Quaternion.identity);
        Time.timeScale = 1;
        sahneNo = SahneNoBul();
        toplamMermi = BolumMermiSayisi[sahneNo];
        mevcutMermi = toplamMermi;
        kalanMermiLBL.text = toplamMermi.ToString();
        // The scope is created after a 0.2 second delay in DurbunUretIE, not here.
        StartCoroutine("DurbunUretIE");
    }

    void Start()
    {
        paraliSaniye = PlayerPrefs.GetInt("paraliSaniye");
        toplamSure = BolumSaniye[SahneNoBul()];
        Debug.Log(toplamSure);
        toplamZombi = BolumZombieSayisi[sahneNo];
        mevcutZombie = toplamZombi;
        kalanZombieLBL.text = toplamZombi.ToString();

       
        int rasayi = Random.Range(0, 100);
       
        if (reklamPRF!=null)
             reklamPRF = Resources.Load<GameObject>("ReklamPRF");
        else
            reklamPRF = Instantiate(Resources.Load("ReklamPRF") as GameObject);

        totalxPLBL.text = 0 + " xP";

    }

    IEnumerator DurbunUretIE()
    {
        yield return new WaitForSeconds(.2f);
        GameObject durbunPRF = Resources.Load("Durbun_PRF_" + secDurInt.ToString()) as GameObject;
        Durbun = Instantiate(durbunPRF, transform.position, Quaternion.identity);
        Transform durbunYeri = GameObject.FindGameObjectWithTag("durbunYeriTAG").transform;
        // The scope is parented with zero local offset and the mount's rotation, so it follows the
        // tagged mount.
        Durbun.transform.parent = durbunYeri;
        Durbun.transform.localPosition = new Vector3(0, 0, 0);
        Durbun.transform.rotation = durbunYeri.rotation;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            LoadLevel("Magaza");
    }
    bool sureBittiBL;

    public void SureBitti()
    {
        sureBittiBL = true;
        GetComponent<AudioSource>().Stop();
        kontrolPNL.SetActive(false);
        MessageBox.Show(Localization.Get("MBTIME"), MessageBoxType.OnlyOk, AlertType.Unlem);
        StartCoroutine("ReklamIE");
    }

    public void MermiBitti()
    {
        GetComponent<AudioSource>().Stop();
        kontrolPNL.SetActive(false);
        StartCoroutine("ReklamIE");
    }

    IEnumerator ReklamIE()
    {
        ReklamIsleri.instance.ReklamGoster();
        yield return new WaitForSeconds(1);
        // Only the out-of-ammo path reaches this with sureBittiBL false, so only it shows the
        // bullet message, while SureBitti already showed its own.
        if (!sureBittiBL)
            MessageBox.Show(Localization.Get("MBBULLET"), MessageBoxType.OnlyOk, AlertType.Unlem);
        yield return new WaitForSeconds(1);
        // Reloading the active scene restarts the same level.
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    IEnumerator BasardinIE()
    {
        yield return new WaitForSeconds(3);
        BasardinBTN();
    }

    public void BasardinBTN()
    {
        // Setting sureBittiBL stops the countdown in FixedUpdate.
        sureBittiBL = true;
        kontrolPNL.SetActive(false);
        // For example, with 25 seconds left, 25 is at least 10 and under 30, so kacYildiz becomes
        // 1. With 0 or fewer seconds left no branch matches, and kacYildiz keeps its earlier
        // value.
        if (kalanSure > 0 && kalanSure < basariSaniye[0])
        {
            kacYildiz = 0;
        }
        else if (kalanSure >= basariSaniye[0] && kalanSure < basariSaniye[1])
        {
            kacYildiz = 1;
        }
        else if (kalanSure >= basariSaniye[1])
        {
            kacYildiz = 2;
        }
        SayiSayar.DoCoroutine(kacYildiz);
        StartCoroutine("MagazayaDonIE");
    }


    IEnumerator MagazayaDonIE()
    {
        yield return new WaitForSeconds(10);
        LoadLevel("Magaza");
    }

    float saniye;
    int gecenSure;
    void FixedUpdate()
    {
        if (sureBittiBL == false && pauseBL == false)
            KalanSure();
    }

    int kacYildiz;

    int kalanSure;

    int kalanMermi;

    void KalanSure()
    {
        // Frame time builds up in saniye, and each time it reaches one second gecenSure grows by
        // one and saniye restarts at 0. For example, with toplamSure 70 and gecenSure 12 the label
        // shows 58.
        if (saniye >= 1)
        {
            saniye = 0;
            gecenSure++;
        }
        saniye += Time.deltaTime;
        kalanSure = toplamSure - gecenSure;

        KalanSureGosterge.text = kalanSure.ToString();
        // SureBitti sets sureBittiBL, so this branch runs only once.
        if (kalanSure <= 0)
        {
            SureBitti();
        }
    }

    public void KalanZombie()
    {
        mevcutZombie -= 1;
        kalanZombieLBL.text = mevcutZombie.ToString();
        if (mevcutZombie <= 0)
        {
            BasardinBTN();
        }
    }

    public void KalanMermi(int gelenSayi)
    {
        kalanMermi = gelenSayi;
        // The label update and the out-of-ammo check happen one second later in KalanMermiIE.
        StartCoroutine("KalanMermiIE");
    }

    IEnumerator KalanMermiIE()
    {
        yield return new WaitForSeconds(1);
        kalanMermiLBL.text = kalanMermi.ToString();
        // Requiring targets left means that a last bullet which kills the last target ends the
        // level through KalanZombie instead.
        if (kalanMermi == 0 && mevcutZombie > 0)
        {
            MermiBitti();
        }
    }

    int SahneNoBul()
    {
        return PlayerPrefs.GetInt("secilenMekan");
    }


    int totalXP;
    public void ArtixPlBL(int satFiy)
    {
        artiXp = satFiy;
        StartCoroutine("ArtixPlBLiE");
    }
    int artiXp;
    int curXp;
    IEnumerator ArtixPlBLiE()
    {
        // The reward is added to the saved XP total at once, while curXp separately sums this
        // level's rewards for the on-screen label.
        totalXP = PlayerPrefs.GetInt("totalXP");
        totalXP += artiXp;
        UnityEngine.PlayerPrefs.SetInt("totalXP", totalXP);
        curXp += artiXp;
        artiXPLBL.enabled = true;
        trnsArt = 0;
        artiXPLBL.text = "+" + artiXp + "xP";

        // Each step raises the label alpha by 0.03 and moves the +XP label part of the way toward
        // the total label. When the distance measured before the step is under 5, the total label
        // is updated, the +XP label is hidden and parked off screen, and the coroutine stops.
        while (true)
        {
            Vector3 aXP = artiXPLBL.transform.localPosition;
            float mes = Vector3.Distance(artiXPLBL.transform.localPosition, totalxPLBL.transform.localPosition);

            trnsArt += .03f;
            artiXPLBL.color = new Color(1, 1, 1, trnsArt);
            artiXPLBL.transform.localPosition = Vector3.Lerp(aXP, totalxPLBL.transform.localPosition, Time.deltaTime * 3);

            yield return new WaitForSeconds(Time.deltaTime);
            if (mes < 5)
            {

                totalxPLBL.text = curXp.ToString() + " xP";
                artiXPLBL.enabled = false;
                artiXPLBL.transform.localPosition = new Vector3(-400, -400, 0);
                StopCoroutine("ArtixPlBLiE");
            }
        }
    }
    float trnsArt;


    private void LoadLevel(string levelName)
    {
        loadANA.gameObject.SetActive(true);
        Application.LoadLevelAsync(levelName);

    }
}
