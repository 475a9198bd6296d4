/*
 * Stand-in for the Unity engine: MeshFilter. sharedMesh is the mesh given to it; mesh hands out the
 * filter's own copy (made the first time if the mesh is shared), which then also becomes sharedMesh.
 */
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        Mesh _mesh;

        public Mesh sharedMesh { get { return _mesh; } set { _mesh = value; } }

        public Mesh mesh
        {
            get
            {
                if (_mesh == null) { _mesh = new Mesh(); _mesh.owner = this; }
                else if (!ReferenceEquals(_mesh.owner, this))
                {
                    Mesh copy = _mesh.Copy();
                    copy.name = _mesh.name + " Instance";
                    copy.owner = this;
                    _mesh = copy;
                }
                return _mesh;
            }
            set { _mesh = value; if (value != null && value.owner == null) value.owner = this; }
        }
    }
}
