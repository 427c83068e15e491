/*
 * Activates or deactivates bandera and all its children, turning the untyped flag into a bool
 * through Boo's runtime conversion.
 */
using UnityEngine;

[System.Serializable]
public class BaseManager : MonoBehaviour 
{

    public GameObject bandera;

    public void SetActiveInactive(object flag)
    {
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(flag))
            bandera.SetActiveRecursively(true);
        else
            bandera.SetActiveRecursively(false);
    }
}
