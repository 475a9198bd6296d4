/*
 * Defines the two sides a knob can sit on and the five node kinds; the speaker's connect and
 * disconnect callbacks take both as parameters.
 */
namespace SoldeRel.QuantumDialogue
{
    /// <summary>
    /// The side of a node a knob sits on.
    /// </summary>
    [System.Serializable]
    public enum QD_KnobType
    {
        Input,
        Output
    }

    /// <summary>
    /// The kinds of nodes in a dialogue.
    /// </summary>
    [System.Serializable]
    public enum QD_NodeType
    {
        Base,
        Conversation,
        Speaker,
        Message,
        Choice
    }
}
