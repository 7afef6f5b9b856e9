using UnityEngine;

/// <summary>
/// Full-screen image, found by the tag "FaderObject": FadeOut fades it to black, FadeIn back to clear.
/// </summary>
public class ScreenFader : MonoBehaviour
{
    [SerializeField] private float fadeTime = 0.5f;

    public void FadeOut()
    {
        LeanTween.alpha(GetComponent<RectTransform>(), 1f, fadeTime);
    }

    public void FadeIn()
    {
        LeanTween.alpha(GetComponent<RectTransform>(), 0f, fadeTime);
    }
}
