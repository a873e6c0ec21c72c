/*
 * Lights success stars. DoCoroutine, on the instance Awake stored, shows the panel and starts
 * YildizYakIE, which every half second turns on yildizlar[0] up to yildizlar[kacYildiz]. For
 * example, kacYildiz 1 lights two stars, at 0.5 and 1 second.
 */
using UnityEngine;
using System.Collections;

public class SayiSayar : MonoBehaviour
{
    public GameObject basariPNL;
    public GameObject[] yildizlar;
    static SayiSayar sayac;
    int kacYildiz;

    void Awake()
    {
        sayac = this;
    }

    public static void DoCoroutine(int kacYildiz)
    {
        sayac.kacYildiz = kacYildiz;
        sayac.basariPNL.SetActive(true);
        sayac.StartCoroutine("YildizYakIE");
    }

    IEnumerator YildizYakIE()
    {
        for (int i = 0; i <= kacYildiz; i++)
        {
            yield return new WaitForSeconds(.5f);
            yildizlar[i].SetActive(true);
        }
    }
}
