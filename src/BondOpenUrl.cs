/*
 * Opens the configured andoidURL in the platform's handler when an OnClick message arrives.
 */
using UnityEngine;

public class BondOpenUrl : MonoBehaviour {

    public string andoidURL;

    void Awake()
    {
    }

    void OnClick()
    {
        Application.OpenURL(andoidURL);
    }
}
