/*
 * Sets up a session at start: it loads a save or, if that fails, launches the field fresh. It then
 * applies unlocked skills by reading the skill levels at indexes 1 to 4 of the handler.
 */
using UnityEngine;

public sealed class Bootstraper : MonoBehaviour
{
    [Header("References")]
    [SerializeField] private Currency.SoftCurrency _softCurrency;
    [SerializeField] private SkillSystem.SkillsHandler _skillsHandler;
    [SerializeField] private UserInterface.UserInput _userInput;
    [SerializeField] private Hiddenobjects.HidenObjectMediator _hidenObjectMediator;
    [SerializeField] private SaveSystem.SaveMediator _saveMediator;
    [SerializeField] private Field _field;
    [Header("Components")]
    [SerializeField] private AbilityActivator _abilityActivator;

    
    private void Start()
    {
        if(_saveMediator.TryLaunch() == false)
        {
            _field.Launch();
        }

        // A skill with a level above zero counts as unlocked; the skill at index 1 adds its value
        // to soft currency once per start.
        if(_skillsHandler[1].Skill.Level > 0)
        {
            _softCurrency.Add(_skillsHandler[1].Skill.GetValue());
        }
        var isActivated = false;

        if(_skillsHandler[2].Skill.Level > 0)
        {
            isActivated = true;
            _abilityActivator.ActivateAbility(0);
        }
        if(_skillsHandler[3].Skill.Level > 0)
        {
            isActivated = true;
            _abilityActivator.ActivateAbility(1);
        }
        if(_skillsHandler[4].Skill.Level > 0)
        {
            _hidenObjectMediator.enabled = true;
        }
        // The shared ability controls are shown only when at least one of the two ability skills
        // is unlocked.
        if(isActivated)
        {
            _userInput.ActivateAbilities();
            _abilityActivator.ActivateButton();
            _abilityActivator.ActivateRow();
        }
    }
}

/// <summary>
/// Groups the scene objects for the abilities UI; each method only switches one object on.
/// </summary>
[System.Serializable]
public sealed class AbilityActivator
{
    [SerializeField] private GameObject[] _icons;
    [SerializeField] private GameObject _button;
    [SerializeField] private GameObject _row;

    public void ActivateAbility(int index)
    {
        _icons[index].SetActive(true);
    }

    public void ActivateButton() 
    {
        _button.SetActive(true);
    }

    public void ActivateRow()
    {
        _row.SetActive(true);
    }
}
