/*
 * Shows one shared dialog through static calls, using the instance Awake stored. Show clears both
 * callbacks, then sets the panel, the text, the cancel button (OkCancel only) and the icon whose
 * index equals the AlertType, so handlers must be attached after Show. Ok and Cancel, sent to the
 * object, hide the panel and run the matching handler once.
 */
using System;
using UnityEngine;

public enum MessageBoxType { OnlyOk, OkCancel }
public enum AlertType { xP, Question, Unlem }

public class MessageBox : MonoBehaviour
{
    public GameObject mesajPNL;
    public UILabel mesajLBL;
    public GameObject iptalBTN;
    public GameObject[] ikonlar; // AlertType sirasiyla
    public static Action messageOk;
    public static Action messageCancel;
    static MessageBox kutu;

    void Awake()
    {
        kutu = this;
    }

    public static void Show(string mesaj, MessageBoxType tip, AlertType uyari)
    {
        messageOk = null;
        messageCancel = null;
        kutu.mesajPNL.SetActive(true);
        kutu.mesajLBL.text = mesaj;
        kutu.iptalBTN.SetActive(tip == MessageBoxType.OkCancel);
        for (int i = 0; i < kutu.ikonlar.Length; i++)
            kutu.ikonlar[i].SetActive(i == (int)uyari);
    }

    public void Ok()
    {
        Kapat(messageOk);
    }

    public void Cancel()
    {
        Kapat(messageCancel);
    }

    void Kapat(Action cevap)
    {
        mesajPNL.SetActive(false);
        // Both handlers are cleared before the chosen one runs, so a handler that calls Show and
        // attaches new ones keeps them.
        messageOk = null;
        messageCancel = null;
        if (cevap != null)
            cevap();
    }
}
