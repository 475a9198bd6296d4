/*
 * Stand-in for the store asset SoldeRel.QuantumDialogue's QD_DialogueHandler: runs a dialogue's
 * conversations. SetConversation keeps the name of the conversation it switched to.
 */
using UnityEngine;

namespace SoldeRel.QuantumDialogue
{
    public class QD_DialogueHandler : MonoBehaviour
    {
        public QD_Dialogue dialogue;

        /// <summary>The conversation last switched to ("" before any).</summary>
        public string currentConversation = "";

        public void SetConversation(string name)
        {
            currentConversation = name ?? "";
        }
    }
}
