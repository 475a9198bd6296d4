/*
 * Holds a speaker record for a dialogue graph: an ID set by the constructor, a display name and an
 * icon sprite. The class is serializable, so Unity can save these public fields with the dialogue.
 * The connect and disconnect callbacks have empty bodies, so linking or unlinking the speaker
 * changes nothing here.
 */
using SoldeRel.QuantumDialogue;
using UnityEngine;

namespace SoldeRel.QuantumDialogue
{
    /// <summary>
    /// Quantum Dialogue Speaker class.
    /// </summary>
    [System.Serializable]
    public class QD_Speaker
    {

        /// <summary>
        /// Set only through the constructor; nothing here checks that IDs are unique.
        /// </summary>
        public int ID;
        public string Name;
        public Sprite Icon;

        /// <summary>
        /// Constructor.
        /// </summary>
        public QD_Speaker(int id) { ID = id; }

        /// <summary>
        /// Called whenever the Speaker connects to another Node.
        /// </summary>
        public void OnConnect(QD_Dialogue dialogue, QD_NodeType connectionType, int connectionID, int connectionKnobID, int knobID, QD_KnobType knobType) { }

        /// <summary>
        /// Called whenever a Speaker gets disconnected.
        /// </summary>
        public void OnDisconnect(QD_Dialogue dialogue, QD_NodeType connectionType, int connectionID) { }
        /// <summary>
        /// These overloads differ only in how much of the link they describe, by node ID alone or
        /// with knob IDs and side.
        /// </summary>
        public void OnDisconnect(QD_Dialogue dialogue, QD_NodeType connectionType, int connectionID, int knobID, QD_KnobType knobType) { }
        public void OnDisconnect(QD_Dialogue dialogue, QD_NodeType connectionType, int connectionID, int connectionKnobID, int knobID, QD_KnobType knobType) { }

    }
}
