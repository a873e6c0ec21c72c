/*
 * Runs the store screen, which sells XP packs through in-app purchases and gives share rewards.
 * Awake sets the language, and Start initializes the purchase plugin, requests the four product
 * ids, shows the saved XP and hides used share buttons. Satinal maps a button number to a product
 * id, and a successful consumable purchase adds that pack's XP to the total, saves it and reloads
 * the store scene. Each share saves its flag, hides its button and adds 500 XP after one second.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Satinalma : MonoBehaviour
{
    int totalXp;
    int eklenecekXp;
    public UILabel totalXpLBL;
    public Transform loadANA;
    public GameObject faceBTN;
    public GameObject tweetBTN;
    int fP, tP;
    private static Action<List<IAPProduct>> jd;
    /// <summary>
    /// The same four ids are passed for both platforms to requestProductData.
    /// </summary>
    string[] iosProductIds =
    {
            "dinosniper_1_m", "dinosniper_2_m", "dinosniper_3_m","dinosniper_4_m"
    };
    string[] androidSkus =
    {
            "dinosniper_1_m", "dinosniper_2_m", "dinosniper_3_m", "dinosniper_4_m"
    };



    void Awake()
    {
        SettInit.Init();
    }
    void Start()
    {          
        string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        IAP.init(publicKey);
        // The callback only logs, so the received product list is not kept.
        IAP.requestProductData(iosProductIds, androidSkus, productList =>{
            Debug.Log("Product list received");
        });
        totalXp = PlayerPrefs.GetInt("totalXP");
        totalXpLBL.text = totalXp.ToString() + " xP";
        if (PlayerPrefs.GetInt("facePaylas") == 1)
            faceBTN.SetActive(false);
        if (PlayerPrefs.GetInt("tweetPaylas") == 1)
            tweetBTN.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            LoadLevel("Magaza");
    }

    public void SatinalBtn1()
    {
        Satinal(1);
    }
    public void SatinalBtn2()
    {
        Satinal(2);
    }
    public void SatinalBtn3()
    {
        Satinal(3);
    }
    public void SatinalBtn4()
    {
        Satinal(4);
    }

    public void Satinal(int a)
    {
        Debug.Log(a);
        string productId=string.Empty;
    
        // Button numbers 1 to 4 map to the product id with the same number.
        if (a == 1)
        productId = "dinosniper_1_m";
        else if (a == 2)
        productId = "dinosniper_2_m";
        else if (a == 3)
        productId = "dinosniper_3_m";
        else if (a == 4)
        productId = "dinosniper_4_m";

        IAP.purchaseConsumableProduct(productId,  didSucceed =>
        {
            // Pack rewards are 1 for 1000 XP, 2 for 5000, 3 for 10000 and 4 for 20000; for
            // example, a total of 300 after pack 2 becomes 5300.
            if (productId == "dinosniper_1_m")
                eklenecekXp = 1000;
            else if (productId == "dinosniper_2_m")
                eklenecekXp = 5000;
            else if (productId == "dinosniper_3_m")
                eklenecekXp = 10000;
            else if (productId == "dinosniper_4_m")
                eklenecekXp = 20000;

            if (didSucceed)
            {
                // totalXp holds the value read in Start or last written by BinXp, and it is not
                // read again here.
                totalXp += eklenecekXp;
                PlayerPrefs.SetInt("totalXP", totalXp);
                Application.LoadLevel("Magaza");
            }

        });
    }

    public void MagazayaDon()
    {
        LoadLevel("Magaza");
    }


    /// <summary>
    /// Shows the loading indicator first, then starts an asynchronous scene load.
    /// </summary>
    private void LoadLevel(string levelName)
    {
        loadANA.gameObject.SetActive(true);
        Application.LoadLevelAsync(levelName);
    }


    void FacePaylas()
    {
        // The flag is read fresh from PlayerPrefs on each call, so a share already rewarded on
        // another screen also blocks this one.
        fP = UnityEngine.PlayerPrefs.GetInt("facePaylas");
        if (fP != 1)
        {
            Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.cynorel.dinohunter");
            UnityEngine.PlayerPrefs.SetInt("facePaylas", 1);
            faceBTN.SetActive(false);
            StartCoroutine("BinXp");
        }

    }

    public void TwitPaylas()
    {
        tP = UnityEngine.PlayerPrefs.GetInt("tweetPaylas");
        if (tP != 1)
        {
            Application.OpenURL("http://twitter.com/home?status=https://play.google.com/store/apps/details?id=com.cynorel.dinohunter");
            UnityEngine.PlayerPrefs.SetInt("tweetPaylas", 1);
            tweetBTN.SetActive(false);
            StartCoroutine("BinXp");
        }
    }

    IEnumerator BinXp()
    {
        yield return new WaitForSeconds(1);
        totalXp = UnityEngine.PlayerPrefs.GetInt("totalXP");
        totalXp += 500;
        UnityEngine.PlayerPrefs.SetInt("totalXP", totalXp);
        MessageBox.Show(Localization.Get("WON") + "\n500xP", MessageBoxType.OnlyOk, AlertType.xP);
        totalXpLBL.text = totalXp.ToString();
    }



}
