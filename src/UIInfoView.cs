/*
 * Shows a text panel with a title and a description on a Canvas that is switched on and off rather
 * than faded. init finds the Canvas on the same object, wires the close button and starts hidden.
 * UpdateData fills the texts from project, pathway or fun-fact data without changing visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using TMPro;


public class UIInfoView : View
{
#region declarations
    public TextMeshProUGUI _tmpTitle;
    public TextMeshProUGUI _tmpDescription;

    public Button _buttonClose;

    private const string DID_YOU_KNOW = "Did you know...";

    private Canvas _canvas;
#endregion



    internal void init()
    {
        _canvas = GetComponent<Canvas>();

        _buttonClose.onClick.AddListener(Close);

        Close();
    }

    
    public void UpdateData(ProjectData data)
    {
        _tmpTitle.SetText(data.Name);
        _tmpDescription.SetText(data.Description);
    }


    public void UpdateData(PathwayData data)
    {
        _tmpTitle.SetText(data.Name);
        _tmpDescription.SetText(data.Description);
    }


    public void UpdateData(FunFactData data)
    {
        // Fun facts carry no title, so the fixed heading constant is shown instead.
        _tmpTitle.SetText(DID_YOU_KNOW);
        _tmpDescription.SetText(data.Fact);
    }


    public void Open()
    {
        _canvas.enabled = true;
    }


    public void Close()
    {
        _canvas.enabled = false;
    }


    private void Show()
    {
        _canvas.enabled = true;
    }


    private void Hide()
    {
        _canvas.enabled = false;
    }

}
