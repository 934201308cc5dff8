namespace SkillSystem
{
    /// <summary>
    /// Gives the skill conditions each skill controller by its position.
    /// </summary>
    public interface ISkillHandler
    {
        SkillController this[int index] { get; }
    }
}
