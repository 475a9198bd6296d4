/*
 * Stand-in for the store asset SoldeRel.QuantumDialogue's QD_Dialogue: the dialogue graph asset.
 * Nothing here reads a graph: it is a named asset holding the names of its conversations.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SoldeRel.QuantumDialogue
{
    public class QD_Dialogue : Object
    {
        public List<string> Conversations = new List<string>();
    }
}
