/*
 * Forwards a click to the demo controller and passes this button's choice number; number and demo
 * must both be set before Select runs.
 */
using SoldeRel.QuantumDialogue;
using UnityEngine;

namespace SoldeRel.QuantumDialogue.Demo
{
    /// <summary>
    /// Quantum Dialogue Choice Button class.
    /// </summary>
    public class QD_ChoiceButton : MonoBehaviour
    {

        public int number;
        public QD_DialogueDemo demo;

        /// <summary>
        /// Selects this button.
        /// </summary>
        public void Select()
        {
            demo.Choose(number);
        }

    }
}
