/*
 * Stand-in for the store asset VIDE_Assign (VIDE Dialogues): the component that names the dialogue
 * an object starts. It keeps the assigned dialogue's name and the alias shown for it.
 */
using UnityEngine;

public class VIDE_Assign : MonoBehaviour
{
    public string assignedDialogue = "";
    public string alias = "";
}
