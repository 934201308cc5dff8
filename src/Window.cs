/*
 * Shows or hides its own GameObject on request.
 */
using UnityEngine;

public sealed class Window : MonoBehaviour
{
    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }
}
