/*
 * Shows the given string in a TextMeshPro label; an empty string blanks it.
 */
using TMPro;
using UnityEngine;

public sealed class AbilityDiscriptionText : MonoBehaviour
{
    [SerializeField] private TMP_Text _text;

    public void SetText(string text)
    {
        _text.text = text;
    }
}
