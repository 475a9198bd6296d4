/*
 * Stand-in for the store asset SoldeRel.QuantumDialogue's QD_DialogueDemo: the demo controller
 * that the choice buttons report to. Choose keeps the choice made.
 */
using UnityEngine;

namespace SoldeRel.QuantumDialogue
{
    public class QD_DialogueDemo : MonoBehaviour
    {
        public QD_DialogueHandler handler;

        /// <summary>The number of the last choice made (-1 before any).</summary>
        public int choice = -1;

        public void Choose(int choice)
        {
            this.choice = choice;
        }
    }
}
