/*
 * On Awake, zeroes both RectTransform offsets so the window fills its anchor area exactly.
 */
using UnityEngine;

public class UIWindowCentered : MonoBehaviour
{
    private RectTransform _window;

    void Awake()
    {
        _window = GetComponent<RectTransform>();
        _window.offsetMin = Vector2.zero;
        _window.offsetMax = Vector2.zero;
    }
}
