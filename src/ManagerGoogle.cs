using UnityEngine;

/// <summary>
/// Joins the ads, the store and the screens: starts AdmobManager, shows and hides the small banner,
/// and turns the ads off for good once the "admob" purchase is paid.
/// </summary>
public class ManagerGoogle : MonoBehaviour
{
    public static ManagerGoogle Instance;

    public static event Callback OnAdsDisabled;

    void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        AdmobManager.Instance.Init();
        BillingManager.Instance.OnPurchaseSucceeded += OnPurchased;
    }

    public void ShowSmallBanner()
    {
        AdmobManager.Instance.ShowBanner();
    }

    public void HideSmallBanner()
    {
        AdmobManager.Instance.HideBanner();
    }

    void OnPurchased(string sku)
    {
        if (sku != "admob") return;

        AdmobManager.Instance.DisableAllAds();
        PlayerPrefs.Save();
        HideSmallBanner();

        if (OnAdsDisabled != null) OnAdsDisabled();
    }
}
