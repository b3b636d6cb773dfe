/*
 * Fades a full-screen CanvasGroup between transparent and opaque. init fetches the group and
 * starts a fade to zero. FadeIn and FadeOut cancel any running fade and start one toward 1 or 0.
 * Input blocking turns on when a fade in starts and turns off only after a fade out reaches zero.
 */
using System.Collections;
using UnityEngine;
using strange.extensions.mediation.impl;


public class UIBackgroundView : View
{
    public float _fadeDuration = 1f;


    private float _fadeSpeed;
    private Vector3 _newRotation;
    private CanvasGroup _canvasGroup;


    internal void init()
    {
        _canvasGroup = GetComponent<CanvasGroup>();
        _canvasGroup.interactable = false;

        FadeOut();
    }

    public void FadeIn()
    {
        StopAllCoroutines();
        StartCoroutine(Fade(1f));
    }


    public void FadeOut()
    {
        StopAllCoroutines();
        StartCoroutine(Fade(0f));
    }


    //debug
    private void TestFadeIn()
    {
        StopAllCoroutines();
        // Alpha is reset first, so the fade covers the full range instead of starting from the
        // current value.
        _canvasGroup.alpha = 0f;
        StartCoroutine(Fade(1f));
    }

    private void TestFadeOut()
    {
        StopAllCoroutines();
        _canvasGroup.alpha = 1f;
        StartCoroutine(Fade(0f));
    }


    private IEnumerator Fade(float finalAlpha)
    {
        if (finalAlpha == 1f)
        {
            _canvasGroup.interactable = true;
            _canvasGroup.blocksRaycasts = true;
        }

        // Speed comes from the remaining distance, so a fade lasts about _fadeDuration whatever
        // alpha it starts from. For example, fading in from alpha 0.4 over 1 second gives a speed
        // of 0.6 per second.
        _fadeSpeed = Mathf.Abs(_canvasGroup.alpha - finalAlpha) / _fadeDuration;

        // FadeIn and FadeOut stop a fade still running, so only one writes alpha.
        while (!Mathf.Approximately(_canvasGroup.alpha, finalAlpha))
        {
            _canvasGroup.alpha = Mathf.MoveTowards(_canvasGroup.alpha, finalAlpha, _fadeSpeed * Time.deltaTime);
            yield return null;
        }

        if (finalAlpha == 0f)
        {
            _canvasGroup.interactable = false;
            _canvasGroup.blocksRaycasts = false;
        }
    }
}
