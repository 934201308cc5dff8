using System.IO;
using UnityEngine;

namespace SaveSystem
{
    /// <summary>
    /// Keeps each object as a JSON file named after its key under the persistent data path.
    /// </summary>
    public static class Saver
    {
        public static void SaveData<T>(T data, string key)
        {
            File.WriteAllText(GetPath(key), JsonUtility.ToJson(data));
        }

        /// <summary>
        /// False when no file has that key.
        /// </summary>
        public static bool TryLoadData<T>(out T data, string key)
        {
            data = default;
            if (!IsFileExist(key)) return false;

            data = JsonUtility.FromJson<T>(File.ReadAllText(GetPath(key)));
            return true;
        }

        public static bool IsFileExist(string key)
        {
            return File.Exists(GetPath(key));
        }

        public static void DeleteFile(string key)
        {
            File.Delete(GetPath(key));
        }

        private static string GetPath(string key)
        {
            return Path.Combine(Application.persistentDataPath, key + ".json");
        }
    }
}
