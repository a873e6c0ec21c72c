/*
 * Drives one target creature on a NavMesh. It wanders between random points, idles when close to
 * one, runs after being shot and dies once its health is used up. FixedUpdate picks walking,
 * idling or running from flags set by MesafeKontrol, AtesEdildi and the coroutines. Vuruldu
 * subtracts the saved weapon power from the health, and at zero or less Oldu stops every coroutine
 * and OlduIE plays the death, reports reward and kill to Settings, and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class HedefAI : MonoBehaviour
{
    public Transform donenKutu;
    public Transform hedefCanli;
    private Settings _Settings;
    private SilahKontrol _silahKontrol;
    public UnityEngine.AI.NavMeshAgent nav;
    public AudioClip CanliSesi;
    public int satFiy;
    private bool atesEdildiBL;
    private bool yakinmiBL;
    private bool yasiyorBL;
    private bool atesKosBL;
    public int ilkCan;
    public int mevCan;
    int silahGucu;
    int secilenSilah;
    float _x, _z;
    int rsglSure;
    public string hedefAd;
    bool ilkV;
    public AudioClip vurulmaSesi;
    public AudioClip dusmeSesi;
    float _audioAyar;
    private float yakinMesafe;
    AS_ActionPreset actionPreset;   

    void Start()
    {
        _audioAyar = PlayerPrefs.GetFloat("_audioAyar");
        GetComponent<AudioSource>().volume = _audioAyar;
        yasiyorBL = true;
        if (yasiyorBL)
            StartCoroutine("Sayac");
        secilenSilah = PlayerPrefs.GetInt("secilenSilah");
        silahGucu = PlayerPrefs.GetInt("silahGucu");
        _silahKontrol = GameObject.FindGameObjectWithTag("nguiCam").GetComponent<SilahKontrol>();
        // Health starts full at ilkCan, and each hit removes silahGucu, which is read once from
        // PlayerPrefs above.
        mevCan = ilkCan;
    }

    void FixedUpdate()
    {
        if (yasiyorBL)
            MesafeKontrol();
        
        if (yasiyorBL && !atesEdildiBL && !yakinmiBL)
        {
            Yuru();
            StopCoroutine("BostaIE");
        }
        if (yasiyorBL && yakinmiBL && !ilkV)
        {
            StartCoroutine("BostaIE");
        }
        if (yasiyorBL && !yakinmiBL && atesEdildiBL)
        {
            StopCoroutine("BostaIE");
            Kos();
        }
    }

    void MesafeKontrol()
    {
        // After a shot, the arrival radius widens to 2 units instead of 0.5, so a running target
        // counts as close sooner.
        if (atesEdildiBL)
            yakinMesafe = 2f;
        else
            yakinMesafe = 0.5f;

        
        if ( nav.remainingDistance < yakinMesafe)
            yakinmiBL = true;
        else
            yakinmiBL = false;
        // Once AtesEdildiIE has set atesKosBL one second after the shot and the target is close to
        // its point, the flee state ends and speed returns to 1.
        if (atesKosBL && yakinmiBL)
        {
            atesEdildiBL = false;
            atesKosBL = false ;
            nav.speed = 1f;
        }
    }

    /// <summary>
    /// Moves the marker to a random local point within 7.5 on x and z, sends the agent there, then
    /// waits 10 to 19 seconds and restarts itself while alive. The integer Random.Range excludes
    /// 20.
    /// </summary>
    IEnumerator Sayac() //Donen kutular
    {
            _x = Random.Range(-7.5f, 7.5f);
            _z = Random.Range(-7.5f, 7.5f);
            donenKutu.transform.localPosition = new Vector3(_x, 0, _z);
            nav.SetDestination(donenKutu.position);
            // ilkV stays true for two seconds through ilkVIE, and while it is set FixedUpdate does
            // not start the idle coroutine.
            ilkV = true;
            StartCoroutine("ilkVIE");
            rsglSure = Random.Range(10, 20);
            yield return new WaitForSeconds(rsglSure);
            if (yasiyorBL)
                StartCoroutine("Sayac");
            else
                StopCoroutine("Sayac");
    }

    IEnumerator ilkVIE()
    {
        yield return new WaitForSeconds(2);
        ilkV = false;
    }
    void Yuru()
    {
        hedefCanli.GetComponent<Animation>().CrossFade("walk", .5f);

    }

    void Kos()
    {
        hedefCanli.GetComponent<Animation>().CrossFade("run", .5f);
        nav.speed = 5f;
    }
    void OnDrawGizmos()
    {
    }


    IEnumerator BostaIE()
    {
        // h is 0 or 1, so the immediate idle crossfade happens about half the time, while the one
        // after three seconds always runs.
        int h = Random.Range(0, 2);
        if (h==1)
            hedefCanli.GetComponent<Animation>().CrossFade("idle1", 1f);
         yield return new WaitForSeconds(3);
        hedefCanli.GetComponent<Animation>().CrossFade("idle1", 1f);

    }

    public void AtesEdildi()
    {
        atesEdildiBL = true;
        StopCoroutine("Sayac");
        StartCoroutine("Sayac");
        StartCoroutine("AtesEdildiIE");
    }

    IEnumerator AtesEdildiIE()
    {
        yield return new WaitForSeconds(1);
        atesKosBL = true;
    }

    IEnumerator OlumBaslat()
    {
        yield return new WaitForSeconds(10);
        Oldu();
    }

    public void Vuruldu()
    {
        GetComponent<AudioSource>().PlayOneShot(vurulmaSesi);
        // SaglikCubu receives the health as it was before this hit is subtracted.
        _silahKontrol.SaglikCubu(ilkCan, mevCan, silahGucu, hedefAd);
        mevCan = mevCan - silahGucu;
        // The yasiyorBL check keeps a further hit on a dying target from calling Oldu a second
        // time.
        if (mevCan <= 0 && yasiyorBL)
            Oldu();
    }

    public void Oldu()
    {
        StopAllCoroutines();
        yasiyorBL = false;
        StartCoroutine("OlduIE");
    }

    IEnumerator OlduIE()
    {
            // Reward and kill reach Settings one second after death starts, and the object is
            // destroyed about seven seconds after death starts.
            nav.Stop();
            nav.speed = 0;
            hedefCanli.GetComponent<Animation>().CrossFade("death", .5f);
            yield return new WaitForSeconds(1f);
            _Settings = GameObject.FindGameObjectWithTag("nguiCam").GetComponent<Settings>();
            _Settings.ArtixPlBL(satFiy);
            _Settings.KalanZombie();
            GetComponent<AudioSource>().PlayOneShot(CanliSesi);
            yield return new WaitForSeconds(1f);
            GetComponent<AudioSource>().PlayOneShot(dusmeSesi);
            yield return new WaitForSeconds(5f);
            Destroy(this.gameObject);
    }





}
