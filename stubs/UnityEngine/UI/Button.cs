/*
 * Stand-in for the Unity engine: UnityEngine.UI.Button. The typed `call` command stands in for a
 * click's persistent calls.
 */
namespace UnityEngine.UI
{
    public class Button : Selectable { }
}
