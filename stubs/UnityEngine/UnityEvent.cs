/*
 * Stand-in for the Unity engine: UnityEngine.Events. A UnityEvent keeps the listeners added at run
 * time (or by the start program, in place of the Inspector's persistent calls) and calls them in
 * order on Invoke.
 */
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { if (call != null) listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
    }
}
