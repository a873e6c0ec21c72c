/*
 * Holds the pause-menu handlers. PauseV sets the pause flag on Settings, swaps the control panel
 * for the pause panel and ends any zoom. It then asks through a message box whether to leave for
 * the main menu, with OK wired to MenuV and Cancel wired to ResumeV.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
    public GameObject pausePNL;
    public GameObject buyPNL;
    public GameObject controlPNL;
    public GameObject zoomKont;

    bool PauseBL;

    public void PauseV()
    {
        GetComponent<Settings>().pauseBL = true;
        pausePNL.SetActive(true);
        controlPNL.SetActive(false);
        GameObject.FindGameObjectWithTag("gun").GetComponent<Gun>().Zooming = false;
        GetComponent<SilahKontrol>().ZoomBitir();
        zoomKont.SetActive(false);
        MessageBox.Show(Localization.Get("MAINM"),MessageBoxType.OkCancel,AlertType.Question);
        MessageBox.messageOk += () =>
        {
          MenuV();
        };
        MessageBox.messageCancel += () =>
        {
            ResumeV();
        };
    }



    public void ResumeV()
    {
        pausePNL.SetActive(false);
        controlPNL.SetActive(true);
        GetComponent<SilahKontrol>().ZoomBitir();
        GetComponent<Settings>().pauseBL = false;
    }

    public void MenuV()
    {
        Application.LoadLevel("Magaza");
    }

    public void QuitV()
    {
        Application.Quit();
    }

    public void ResetV()
    {
        // DeleteAll clears every saved value, including XP, share flags and selections, before the
        // store scene is loaded.
        UnityEngine.PlayerPrefs.DeleteAll();
        ResumeV();
        MenuV();
    }

    public void BuyV()
    {
        buyPNL.SetActive(true);
        pausePNL.SetActive(false);
        controlPNL.SetActive(false);
    }


}
