/*
 * Holds an ability's display name and integer tag as an asset made from the editor's create menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ScriptableAbility", menuName = "ScriptableObjects/ScriptableAbility", order = 1)]
public class Abilities : ScriptableObject
{
    public string AbilityName;
    public int abilityTag;
}
