/*
 * Plain data classes for a dialogue graph. Diags holds a dialogue's name, start node and lists of
 * player and action nodes. DialogueNode owns a list of Comment entries, and each Comment or
 * ActionNode links onward to another DialogueNode or ActionNode. The copy constructors duplicate
 * fields but keep references to linked nodes, sprites and clips rather than copying them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VIDE_Data
{
    public class Diags
    {
        public bool loaded;
        //represents whether the node has been loaded in the editor
        public string loadTag;
        //represents the tag of the cue that has been read in the load
        public string name = string.Empty;
        //diag name
        public int start = -1;
        //starting node ID
        public List<DialogueNode> playerNodes = new List<DialogueNode>();
        //list of player nodes (any node of type player)
        public List<ActionNode> actionNodes = new List<ActionNode>();
        //list of action nodes, which contain data to be processed for actions (any node of type action)

        public VIDE_Assign VA;
        /// <summary>
        /// Sets only name, loadTag and VA; start stays -1 and both node lists start empty.
        /// </summary>
        public Diags(string s, string t, VIDE_Assign vd)
        {
            name = s;
            loadTag = t;
            VA = vd;
        }

        /// <summary>
        /// Uses empty strings for name and loadTag, and no VA.
        /// </summary>
        public Diags() { name = ""; loadTag = ""; VA = null; }
    }

    /// <summary>
    /// Represents a Node with any dialogue or critical scripting control in a dialogue
    /// </summary> 
    public class DialogueNode
    {
        public List<Comment> comment;
        //list of comments on the node
        public int ID;
        //ID of node
        public string playerTag;
        //player representation tag (example: PLAYER, ENEMY, NPC, BOSS, etc)
        public bool isPlayer;
        //if the player tag is of player type (if responses from this node should be treated as player responses)
        public Sprite sprite;
        public List<string> vars = new List<string>();
        public List<string> varKeys = new List<string>();

        /// <summary>
        /// Creates only an empty comment list; ID is 0 and playerTag is null.
        /// </summary>
        public DialogueNode()
        {
            comment = new List<Comment>();
        }

        //creates a new node with the given number of empty comments
        public DialogueNode(int comSize, int id, string tag)
        {
            comment = new List<Comment>();
            ID = id;
            playerTag = tag;
            // Adds comSize blank Comments with empty text and extraData and no inputSet; comSize 0
            // or less leaves the list empty.
            for (int i = 0; i < comSize; ++i)
            {
                comment.Add(new Comment());
            }
        }

        //returns a new node replicated from another
        public DialogueNode(DialogueNode n)
        {
            // On null input the new node keeps its defaults, and comment stays null because it is
            // only assigned further down.
            if (n == null) { return; }
            ID = n.ID;
            playerTag = n.playerTag;
            isPlayer = n.isPlayer;
            sprite = n.sprite;
            vars.AddRange(n.vars);
            varKeys.AddRange(n.varKeys);
            comment = new List<Comment>();
            foreach (Comment c in n.comment)
            {
                // Each comment is duplicated, so editing the copy leaves the source node as it is;
                // each copied comment's inputSet still points at the source.
                comment.Add(new Comment(c));
            }
        }
    } 

    /// <summary>
    /// Represents a piece of dialogue to display to the player, also connects to other nodes either comment or action type
    /// </summary>
    public class Comment
    {
        public string text;
        //text of the comment
        public string extraData;
        //extra data
        public DialogueNode inputSet;
        //the node it belongs to
        public DialogueNode outNode;
        //the next node to go to (may be a different type)
        public ActionNode outAction;
        public Sprite sprites;
        public AudioClip audios;
        public bool visible = true;

        //default empty constructor
        public Comment() { text = ""; extraData = ""; outNode = null; }
        //constructor with only node for forced input
        public Comment(DialogueNode id) { outNode = null; inputSet = id; text = "Comment..."; extraData = "ExtraData..."; }

        //constructor that replicates another comment for duplication
        public Comment(Comment c)
        {
            // On null input the defaults stay: text and extraData are null and visible is true.
            if (c == null) { return; }
            text = c.text;
            extraData = c.extraData;
            sprites = c.sprites;
            audios = c.audios;
            visible = c.visible;
            inputSet = c.inputSet;
            // Links are copied by reference, so the duplicate leads to the same next nodes as the
            // original.
            outNode = c.outNode;
            outAction = c.outAction;
        }
    }

    /// <summary>
    /// Represents a node of type action, contains info to get the play to run a function on the given GameObject, name, and potential parameters
    /// </summary>
    public class ActionNode
    {
        public bool pauseHere;
        //to pause the dialogue so external events can fire
        public string gameObjectName;
        //the name of the gameObject to find and get a script from to run the method on
        public string methodName;
        //the method to run
        public int paramType;
        /// <summary>
        /// gotoNode and ovrStartNode default to -1. The eight-argument constructor leaves them,
        /// paramType and renameDialogue at these defaults.
        /// </summary>
        public int gotoNode = -1;
        //for parameters (not customizable, but can be coded)
        public bool param_bool;
        public string param_string;
        public int param_int;
        public float param_float;
        public int ID;
        //id in the node list in VA
        public DialogueNode outPlayer;
        //player node to respond to
        public ActionNode outAction;
        //an action that ideally runs at the same time the previous one finishes, this field and outPlayer are mutually inclusive
        public int ovrStartNode = -1;
        public string renameDialogue = string.Empty;
        /// <summary>
        /// meth goes to methodName and goMeth goes to gameObjectName, despite the argument names.
        /// </summary>
        public ActionNode(int id, string meth, string goMeth, bool pau, bool pb, string ps, int pi, float pf)
        {
            pauseHere = pau;
            methodName = meth;
            gameObjectName = goMeth;
            param_bool = pb;
            param_string = ps;
            param_int = pi;
            param_float = pf;
            outPlayer = null;
            outAction = null;
            ID = id;
        }
        /// <summary>
        /// Leaves every field at its declared default.
        /// </summary>
        public ActionNode()
        {

        }

        //returns a new node that is a duplicate of another action node
        public ActionNode(ActionNode a)
        {
            // On null input the new node keeps its defaults, including -1 for gotoNode and
            // ovrStartNode.
            if (a == null) { return; }
            pauseHere = a.pauseHere;
            gameObjectName = a.gameObjectName;
            methodName = a.methodName;
            paramType = a.paramType;
            gotoNode = a.gotoNode;
            param_bool = a.param_bool;
            param_string = a.param_string;
            param_int = a.param_int;
            param_float = a.param_float;
            ID = a.ID;
            // outPlayer and outAction are shared with the source node, not duplicated.
            outPlayer = a.outPlayer;
            outAction = a.outAction;
            ovrStartNode = a.ovrStartNode;
            renameDialogue = a.renameDialogue;
        }
    }
}
