/*
 * Wraps an Android Java purchase object and forwards the product-id query and the resolution
 * record to its Java methods by name.
 */
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Android
{
    /// <summary>
    /// GoogleMobileAds Android Java purchase.
    /// </summary>
    internal class CustomInAppPurchase : ICustomInAppPurchase
    {
        private AndroidJavaObject purchase;

        public CustomInAppPurchase(AndroidJavaObject purchase)
        {
            this.purchase = purchase;
        }

        public string ProductId
        {
            get
            {
                return purchase.Call<string>("getProductId");
            }
        }

        public void RecordResolution(PurchaseResolutionType resolution)
        {
            // The enum is sent as its integer value.
            purchase.Call("recordResolution", (int)resolution);
        }
    }
}
