namespace SaveSystem
{
    /// <summary>
    /// A system whose state goes into the save as one section.
    /// </summary>
    public interface ISaveable<T>
    {
        T Save();
        void Load(T save);
    }
}
