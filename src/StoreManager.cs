/*
 * Stub store component. Awake publishes the latest instance statically, payments always report
 * unavailable, and purchase and restore do nothing.
 */
using UnityEngine;

/// <summary>
/// IAb Purchase method for Android platform.
/// </summary>
public class StoreManager : MonoBehaviour {

    [HideInInspector]
    public static StoreManager instance;

    private void Awake()
    {
        instance = this;
    }
    public bool CanMakePayments 
    {
        get
        {
            return false;
        }
    }
    public void PurchaseProduct(string ID) { }
    public void Restore() { }
}
