/*
 * Buys the store product at an index into BmData's StoreIds; success goes to Resultmanager, and
 * failure shows a toast naming the product.
 */
using UnityEngine;

public class Purchaser : MonoBehaviour
{
    public static Purchaser mee;

    void Awake() => mee = this;

    public void BuyConsumableItem(int index)
    {
        string productId = BmData.mee.StoreIds[index];
        if (Billing.Buy(productId))
        {
            Resultmanager.mee.InAppPurchaseSuccess(productId);
        }
        else
        {
            MyToast.mee.MyShowToastMethod("Purchase failed: " + productId);
        }
    }
}
