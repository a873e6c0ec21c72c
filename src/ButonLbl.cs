/*
 * Shows the saved XP total and gives a one-time reward of 500 XP for each of two share buttons.
 * Start reads the saved share flags and hides any button already used. Each share handler opens a
 * share page, saves its flag, hides its button and starts BinXp, which adds the reward after one
 * second.
 */
using UnityEngine;
using System.Collections;

public class ButonLbl : MonoBehaviour {
    public UILabel totalXpLBL;
    public GameObject faceBTN;
    public GameObject tweetBTN;
    string skuAta;
    int totalXP;
    int eklenecekXp;
    /// <summary>
    /// Copies of the saved share flags taken in Start; a value of 1 means that share was already
    /// rewarded, and the handler then does nothing.
    /// </summary>
    int fP, tP;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel("Magaza");

    }

    void Start()
    {
        totalXP = UnityEngine.PlayerPrefs.GetInt("totalXP");
        totalXpLBL.text = totalXP.ToString() + " xP";
        fP = UnityEngine.PlayerPrefs.GetInt("facePaylas");
        tP = UnityEngine.PlayerPrefs.GetInt("tweetPaylas");
        if (fP == 1)
            faceBTN.SetActive(false);
        if (tP == 1)
            tweetBTN.SetActive(false);
    }

    void FacePaylas()
    {
        if (fP != 1)
        {
            Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.ixnevio.wildhunter");
            UnityEngine.PlayerPrefs.SetInt("facePaylas", 1);
            faceBTN.SetActive(false);
            StartCoroutine("BinXp");
        }
    }

    public void TwitPaylas()
    {
        if (tP != 1)
        {
            Application.OpenURL("http://twitter.com/home?status=https://play.google.com/store/apps/details?id=com.ixnevio.wildhunter");
            UnityEngine.PlayerPrefs.SetInt("tweetPaylas", 1);
            tweetBTN.SetActive(false);
            StartCoroutine("BinXp");
        }

    }
    IEnumerator BinXp()
    {
        // The total is read again from PlayerPrefs after the delay, so the reward is added to
        // whatever is saved at that moment; for example, 1200 saved becomes 1700.
        yield return new WaitForSeconds(1);
        totalXP = UnityEngine.PlayerPrefs.GetInt("totalXP");
        totalXP += 500;
        UnityEngine.PlayerPrefs.SetInt("totalXP", totalXP);
        MessageBox.Show(Localization.Get("WON") + "\n500xP", MessageBoxType.OnlyOk, AlertType.xP);
        totalXpLBL.text = totalXP.ToString();
    }


    public void MagazayaDon()
    {
        Application.LoadLevel("Magaza");
    }
}
