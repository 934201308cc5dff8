/*
 * Empty serializable base class that the save record types derive from.
 */
using System;

namespace SaveSystem
{
    [Serializable]
    public abstract class SaveDataBase
    {
    }
}
