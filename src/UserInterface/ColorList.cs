/*
 * Inspector-edited color palette read by index. An index outside the array throws
 * IndexOutOfRangeException.
 */
using UnityEngine;

namespace UserInterface
{
    [CreateAssetMenu(fileName = "ColorList", menuName = "ScriptableObject / UI /ColorList")]
    public sealed class ColorList : ScriptableObject
    {
        [SerializeField] private Color[] _colors;

        public Color this[int index] => _colors[index];
    }
}
