/*
 * Registers the two expansions as non-consumable products with Unity IAP and turns completed store
 * purchases into unlocks. Init starts initialisation with this object as the store listener, and
 * OnInitialized keeps the controller. Until then, GetProductByID returns null and BuyProductID
 * runs its onNotInitialized callback instead of buying. ProcessPurchase then sets the matching
 * unlock in UserPreferences, raises onItemPurchased and reports the purchase complete.
 */
using System;
using Common;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the paid expansions through Unity IAP. A paid purchase unlocks its expansion in
/// UserPreferences and raises onItemPurchased with the product id.
/// </summary>
public class InAppPurchaseManager : MonoBehaviour, IStoreListener
{
    private const string CROSSROADS_PRODUCT_ID = "onirim_iap_1_crossroads";
    private const string ONIVERSE_PRODUCT_ID = "onirim_iap_2_door_to_the_oniverse";

    /// <summary>
    /// Set in Awake, so it refers to the last instance awakened.
    /// </summary>
    public static InAppPurchaseManager Instance;

    public event Action<string> onItemPurchased;

    private IStoreController m_storeController;

    private void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        // Once OnInitialized has stored a controller, later calls do nothing.
        if (m_storeController != null)
            return;

        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(CROSSROADS_PRODUCT_ID, ProductType.NonConsumable);
        builder.AddProduct(ONIVERSE_PRODUCT_ID, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Null while billing is not initialised or when the store has no such product.
    /// </summary>
    public Product GetProductByID(string productId)
    {
        return m_storeController == null ? null : m_storeController.products.WithID(productId);
    }

    public void BuyProductID(string productId, Action onNotInitialized)
    {
        if (m_storeController == null)
        {
            onNotInitialized.SafeInvoke();
            return;
        }

        // Hands the product to the store's purchase flow; the outcome comes back through
        // ProcessPurchase or OnPurchaseFailed.
        m_storeController.InitiatePurchase(m_storeController.products.WithID(productId));
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_storeController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.LogError("Billing couldn't be initialised: " + error);
    }

    /// <summary>
    /// Called by the store only for a paid purchase.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        string productId = e.purchasedProduct.definition.id;
        switch (productId)
        {
            case CROSSROADS_PRODUCT_ID:
                UserPreferences.SetCrossroadsUnlocked(true);
                break;
            case ONIVERSE_PRODUCT_ID:
                UserPreferences.SetOniverseUnlocked(true);
                break;
        }
        // Raised for every processed product id, including one that matches neither case, after
        // any unlock is saved.
        onItemPurchased.SafeInvoke(productId);
        // Complete tells Unity IAP the purchase is finished, so it is not delivered to
        // ProcessPurchase again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.LogWarning("Purchase of " + (product == null ? "an unknown product" : product.definition.id) + " failed: " + failureReason);
    }
}
