/*
 * Where dragged items return; OnReturn is a hook that does nothing by default.
 */
using UnityEngine;

public abstract class DropHand : MonoBehaviour
{
    public virtual void OnReturn() { }
}
