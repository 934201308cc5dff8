/*
 * Finds the first raycast hit under the pointer that carries a given component type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public static class EventSystemExtentions
{

    public static bool TryGetFirstComponentOverPointer<T>(this EventSystem system, PointerEventData eventData, out T component) where T : MonoBehaviour
    {
        component = GetFirstCompponentOverPointer<T>(system, eventData);
        return component != null;
    }

    private static T GetFirstCompponentOverPointer<T>(this EventSystem system, PointerEventData eventData) where T : MonoBehaviour
    {
        var list = new List<RaycastResult>();
        // Hits are checked in the order RaycastAll leaves them; with no match the result is null
        // and the Try form returns false.
        system.RaycastAll(eventData, list);
        foreach (var result in list)
        {
            if(result.gameObject.TryGetComponent(out T component))
            {
                return component;
            }
        }
        return default(T);
    }
}
