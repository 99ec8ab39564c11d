/*
 * Fades a label from opaque to transparent over fadeTime seconds after Start, then destroys the
 * object. SetText must run before the first Update, since it fetches the label: at fadeTime 1,
 * 0.25 seconds in gives alpha 0.75.
 */
using UnityEngine;

public class Toast : MonoBehaviour {

    private float startTime;
    public float fadeTime = 1;
    private UILabel label;

    void Start() {
        startTime = Time.time;
    }

    void Update()
    {
        float alpha = 1f - (Time.time - startTime) / fadeTime;
        label.alpha = alpha;
        if (alpha <= 0)
        {
            Destroy(gameObject);
        }
    }

    public void SetText(string text)
    {
        label = GetComponent<UILabel>();
        label.text = text;
    } 
}
