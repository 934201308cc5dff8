/*
 * Serializable helper that creates a PopUp under _parent at a given position and hands it a
 * message.
 */
using UnityEngine;

namespace PopUps
{
    [System.Serializable]
    public sealed class PopUpSpawner
    {
        [SerializeField] private PopUp _template;
        [SerializeField] private RectTransform _parent;

        public void Spawn(Vector2 position, string message)
        {
            // With a parent given, this Instantiate overload treats position as a world position,
            // not a local one.
            var popUp = Object.Instantiate(_template, position, Quaternion.identity, _parent);

            popUp.Init(message);
        }
    }
}
