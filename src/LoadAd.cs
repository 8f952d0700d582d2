/*
 * Hides the tk2d camera while an interstitial ad is requested, logging and swallowing any
 * exception from that call. It turns the camera back on after delayTime seconds of unscaled time,
 * so the wait still runs when the time scale is 0.
 */
using UnityEngine;

public class LoadAd : MonoBehaviour {

    public GameObject sceneMask;
    public tk2dCamera sceneCamera;
    public float delayTime = 0.5f;

    void Awake() {
        sceneCamera = FindObjectOfType<tk2dCamera>();
        if(sceneCamera != null){
            sceneCamera.camera.enabled = false;
        }

        try{
            Debug.Log("ShowInterstisialAdmob");
            ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
        }catch{
            Debug.Log("ShowInterstisialAdmob Error");
        }

        if (sceneMask != null) {
            Destroy(sceneMask);
        }
    }

    // Update is called once per frame
    public void Update() {
        // sceneCamera is cleared once the camera is turned back on, which stops this block from
        // running again.
        if (delayTime >= 0 && sceneCamera != null) {
            delayTime -= Time.unscaledDeltaTime;
            if (delayTime <= 0f) {
                sceneCamera.camera.enabled = true;
                sceneCamera = null;
            }
        }
    }
}
