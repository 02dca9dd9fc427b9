/*
 * Shows a splash screen. After half a second it requests ads through the component on an object
 * named "Admob", if that object exists. Ten seconds later it removes the native ads and loads the
 * next scene in build order.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashController : MonoBehaviour
{
    public GoogleMobileAdsDemoScript admob;

    /// <summary>
    /// Caches the ad component before Start runs. If there is no "Admob" object, admob stays unset,
    /// and Start's checks skip every ad call.
    /// </summary>
    void Awake()
    {
        if(GameObject.Find("Admob"))
        {
            admob = GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>();
        }
    }
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5f);
        if (GameObject.Find("Admob"))
        {
            admob.RequestBanner();
            admob.RequestInterstitial();
            admob.RequestNativeExpressAdViewLarge();
            admob.RequestNativeExpressAdViewSmall();
        }
        yield return new WaitForSeconds(10.0f);
        if (GameObject.Find("Admob"))
        {
            admob.DestroyNativeExpressAdViewLarge();
            admob.DestroyNativeExpressAdViewSmall();
        }
        // Build index plus one means the splash scene must sit directly before the scene that
        // should follow it in the build settings.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
