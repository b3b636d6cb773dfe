/*
 * Loading overlay that is shown or hidden through its CanvasGroup's alpha and raycast blocking,
 * with an on-screen debug log and an elapsed-time label. While IsTiming is set, Update adds each
 * frame's delta to timeCounter and writes it to the label.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UILoadingView : View
{
#region declarations
    public Image _loadingIcon;

    private CanvasGroup _canvasGroup;

    public TextMeshProUGUI _debugTMP;
    public TextMeshProUGUI _timerTMP;

    public bool IsTiming = false;
    public float timeCounter = 0f;
#endregion


    internal void init()
    {
        Debug.Log("--- Init Loading View ");

        //set components
        _canvasGroup = GetComponent<CanvasGroup>();
        // Interactable is set false once here; Show and Hide change only alpha and raycasts, so it
        // stays false.
        _canvasGroup.interactable = false;
        Hide();
    }


    private void Update()
    {
        if (IsTiming)
        {
            timeCounter += Time.deltaTime;
            UpdateTimer();
        }
    }


    public void Open()
    {
        Show();
    }

    public void Close()
    {
        Hide();
    }


    public void AddDebugLine(string newLine)
    {
        Debug.LogFormat("UILoadingView.AddDebugLine: {0}", newLine);
        _debugTMP.text += "\n" + newLine;
    }


    public void StartTimer()
    {
        Debug.LogFormat("UILoadingView.StartTimer");
        IsTiming = true;
    }


    public void StopTimer()
    {
        Debug.LogFormat("UILoadingView.StopTimer");
        IsTiming = false;
        // The counter resets but the label is not rewritten, so it keeps the last shown time until
        // timing starts again.
        timeCounter = 0f;
    }

    private void UpdateTimer()
    {
        // F2 keeps two decimals, so 3.14159 seconds shows as 3.14.
        _timerTMP.SetText(timeCounter.ToString("F2"));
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
}
