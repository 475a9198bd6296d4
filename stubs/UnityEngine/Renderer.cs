/*
 * Stand-in for the Unity engine: Renderer and MeshRenderer. There is no drawing: a renderer keeps
 * whether it is enabled and its materials. sharedMaterial(s) are the assets given to it;
 * material/materials hand out the renderer's own instances (copied from the shared ones the first
 * time, named "NAME (Instance)"), which then also become its shared materials.
 */
namespace UnityEngine
{
    public class Renderer : Component
    {
        // Never changed in place: every change assigns a new array, so clones may share it.
        Material[] _materials = new Material[0];

        public bool enabled { get; set; } = true;

        public Material sharedMaterial
        {
            get { return _materials.Length > 0 ? _materials[0] : null; }
            set
            {
                Material[] m = _materials.Length > 0 ? (Material[])_materials.Clone() : new Material[1];
                m[0] = value;
                _materials = m;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])_materials.Clone(); }
            set { _materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }

        /// <summary>This renderer's own material instances (a new array each call, the same instances).</summary>
        public Material[] materials
        {
            get
            {
                Material[] m = null;
                for (int i = 0; i < _materials.Length; i++)
                {
                    Material s = _materials[i];
                    if (s == null || ReferenceEquals(s.owner, this)) continue;
                    if (m == null) m = (Material[])_materials.Clone();
                    Material inst = new Material(s);
                    inst.name = s.name + " (Instance)";
                    inst.owner = this;
                    m[i] = inst;
                }
                if (m != null) _materials = m;
                return (Material[])_materials.Clone();
            }
            set { sharedMaterials = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }
}
