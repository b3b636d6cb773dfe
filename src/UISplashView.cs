/*
 * Splash overlay that appears at once and disappears with a fade. Open cancels any running
 * fade-out and sets full alpha. Close fades to zero and then calls Hide, which also stops the
 * overlay from blocking raycasts.
 */
using System.Collections;
using UnityEngine;
using strange.extensions.mediation.impl;

public class UISplashView : View
{
#region declarations
    public float _fadeDuration = 1f;

    private CanvasGroup _canvasGroup;
#endregion


    internal void init()
    {
        //set components
        _canvasGroup = GetComponent<CanvasGroup>();
        _canvasGroup.interactable = false;
        Hide();
    }


    public void Open()
    {
        StopAllCoroutines();
        Show();
    }

    public void Close()
    {
        StartCoroutine(CloseRoutine());
    }

    private void Show()
    {
        _canvasGroup.alpha = 1f;
        _canvasGroup.blocksRaycasts = true;
    }


    private void Hide()
    {
        _canvasGroup.alpha = 0f;
        _canvasGroup.blocksRaycasts = false;
    }




    IEnumerator CloseRoutine()
    {
        yield return StartCoroutine(Fade(0f));
        // The fade loop stops when alpha is only approximately 0, so Hide sets it to exactly 0 and
        // turns raycast blocking off.
        Hide();

        yield return null;
    }

    private IEnumerator Fade(float finalAlpha)
    {
        var fadeSpeed = Mathf.Abs(_canvasGroup.alpha - finalAlpha) / _fadeDuration;

        while (!Mathf.Approximately(_canvasGroup.alpha, finalAlpha))
        {
            _canvasGroup.alpha = Mathf.MoveTowards(_canvasGroup.alpha, finalAlpha, fadeSpeed * Time.deltaTime);
            yield return null;
        }
    }

}
