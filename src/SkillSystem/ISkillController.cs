/*
 * Contract giving read access to a controller's Skill.
 */
namespace SkillSystem
{
    public interface ISkillController
    {
        Skill Skill { get; }
    }
}
