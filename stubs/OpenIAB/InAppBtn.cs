// Stand-in for the in-app billing plug-in's purchase button, on the scene object named "OpenIAB".
// The store is not rebuilt: it always answers unpaid, and nothing is bought.
using UnityEngine;

public class InAppBtn : MonoBehaviour
{
    public void PurchaseCall(string sku)
    {
        Debug.Log("store: " + sku + " is not paid; nothing bought");
    }
}
