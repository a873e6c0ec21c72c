// Stand-in for the weapon kit: the gun's zoom flag and the action preset type that HedefAI holds.
using UnityEngine;

public class Gun : MonoBehaviour
{
    public bool Zooming;
}

public class AS_ActionPreset { }
