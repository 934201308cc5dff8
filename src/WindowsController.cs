/*
 * Behaves like tabs. Opening a window that is already active closes it; otherwise the chosen
 * window opens and every other listed window closes.
 */
using UnityEngine;

public sealed class WindowsController : MonoBehaviour
{
    [SerializeField] private Window[] _windows;

    public void Open(Window windowToOpen)
    {
        if (windowToOpen.isActiveAndEnabled)
        {
            windowToOpen.Close();
            return;
        }

        foreach (var window in _windows)
        {
            // A window not included in _windows is never opened by this loop.
            if (window == windowToOpen)
            {
                window.Open();
            }
            else
            {
                window.Close();
            }
        }
    }
}
