/*
 * Each time the object is enabled, it rises to YAxisEndVal while fading out. HideObject then
 * resets it to (XAxisVal, YAxisStartVal) and deactivates it, ready to replay.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeanTweenMove : MonoBehaviour {
    RectTransform rectTransform;
    public float YAxisStartVal;
    public float YAxisEndVal;
    public float XAxisVal;

    // Use this for initialization
    void Awake () {
        rectTransform = GetComponent<RectTransform>();
    }

    void Start () {
        
    }

    private void OnEnable()
    {
        LeanTween.alpha(rectTransform, 0, 2).setFrom(1).setDelay(1).setEase(LeanTweenType.easeOutQuad);
        // The move ends at 2.6 s (0.6 delay + 2), before the fade ends at 3 s, so hiding cuts the
        // fade short.
        LeanTween.moveY(gameObject.GetComponent<RectTransform>(), YAxisEndVal, 2).setEase(LeanTweenType.easeOutQuad).setDelay(0.6f).setOnComplete(this.HideObject);
    }

    private void OnDisable()
    {
    }

    // Update is called once per frame
    void Update () {

    }

    private void HideObject()
    {
        gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(XAxisVal, YAxisStartVal);

        gameObject.SetActive(false);
    }
}
