/*
 * Immutable description of a save file's name, last-modified time and size; GetData formats all
 * three into one readable line.
 */
using System;

namespace SaveSystem
{
    public class SaveFileInfo
    {
        public SaveFileInfo(string name, DateTime lastMoified,long size) 
        {
            Name = name;
            LastModified = lastMoified;
            Size = size;
        }

        public string Name { get;}

        public DateTime LastModified { get;}
        public long Size { get; }

        public string GetData()
        {
            return $"File: {Name}, LastMoified: {LastModified}, Size: {Size}";
        }
    }
}
