/*
 * Lists the chicken in Scene.CharsAll while it is enabled and exposes its public machine-gun flag.
 */
using UnityEngine;

public class Chicken : MonoBehaviour
{
    public bool shootingWithMachinegun;

    public bool IsShootingWithMachinegun()
    {
        return shootingWithMachinegun;
    }

    private void OnEnable()
    {
        Scene.CharsAll.Add(this);
    }

    private void OnDisable()
    {
        Scene.CharsAll.Remove(this);
    }
}
