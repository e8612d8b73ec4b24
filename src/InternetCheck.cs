/*
 * Enables AdButton only while the device reports some network reachability, rechecking on every
 * physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class InternetCheck: MonoBehaviour
{
    public Button AdButton;
    void FixedUpdate(){
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            AdButton.interactable = false;
        }
        else{
            AdButton.interactable = true;
        }
    }
}
