/*
 * ZoomBitir clears Zooming on the first live object tagged gun. SaglikCubu shows the target's name
 * and its health after this hit, floored at 0: (100, 100, 60) gives 0.4.
 */
using UnityEngine;

public class SilahKontrol : MonoBehaviour
{
    public UILabel hedefAdLBL;
    public UISlider saglikSLD;

    public void ZoomBitir()
    {
        GameObject.FindGameObjectWithTag("gun").GetComponent<Gun>().Zooming = false;
    }

    public void SaglikCubu(int ilkCan, int mevCan, int silahGucu, string hedefAd)
    {
        hedefAdLBL.text = hedefAd;
        saglikSLD.value = System.Math.Max(0f, (float)(mevCan - silahGucu) / ilkCan);
    }
}
