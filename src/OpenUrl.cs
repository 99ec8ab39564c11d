/*
 * Opens URL through Application.OpenURL when the object receives an OnClick message.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour 
{
    public string URL;

    void OnClick()
    {
        Application.OpenURL(URL);
    }
}
