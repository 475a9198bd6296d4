/*
 * Stand-in for the Unity engine: Shader. There is no rendering: a shader is only its name, and
 * Shader.Find hands out one shader per name.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();

        /// <summary>The shader of that name (made the first time it is asked for); null for no name.</summary>
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Shader s;
            if (!found.TryGetValue(name, out s) || s == null)
            {
                s = new Shader();
                s.name = name;
                found[name] = s;
            }
            return s;
        }
    }
}
