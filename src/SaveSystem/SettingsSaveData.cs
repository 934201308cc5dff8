/*
 * Serializable settings save record that holds no fields.
 */
using System;

namespace SaveSystem
{
    [Serializable]
    public sealed class SettingsSaveData : SaveDataBase
    {
        public SettingsSaveData()
        {
            
        }
    }
}
