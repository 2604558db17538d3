/*
 * Shows a discount popup: whenever it is enabled, its listed objects scale in with a staggered
 * bounce, its two price labels are filled from saved strings, and buying starts the purchase of
 * product index 10 before hiding the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiscountPopUpHandler : MonoBehaviour
{
    public Text OldPrice;
    public Text NewPrice;

    public GameObject[] anims;

    private void OnEnable()
    {
        float delay = 0;
        // Each object starts 0.15 s after the previous one, so the third begins at 0.3 s.
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("x", 0, "y", 0, "time", 0.5, "delay", delay, "easeType", iTween.EaseType.easeOutBounce));
            delay += 0.15f;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        if (AdsManager.Instance)
        {
            // Labels read prices saved under each product id and show "buy" when none is stored.
            OldPrice.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[8].id, "buy");
            NewPrice.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[10].id, "buy");
        }
    }
    public void OnBuyClick()
    {
        if (AdsManager.Instance)
        {
            Purchaser.Instance.BuyProductID(10);
        }
        CloseClick();
    }
    public void CloseClick()
    {
        if (AdsManager.Instance)
        {
            // The popup hides only while an AdsManager instance exists.
            gameObject.SetActive(false);
        }

    }
}
