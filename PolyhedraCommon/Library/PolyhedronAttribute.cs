namespace PolyhedraCommon.Library
{
    /// <summary>
    /// Catalogue data of a polyhedron class: its display name, uniform notation (null when it has
    /// none), vertex and face counts, and whether it is placed as one closed solid.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class PolyhedronAttribute : Attribute
    {
        public PolyhedronAttribute(string name, string notation, int vertexCount, int faceCount, bool isSolid = false)
        {
            Name = name;
            Notation = notation;
            VertexCount = vertexCount;
            FaceCount = faceCount;
            IsSolid = isSolid;
        }

        public PolyhedronAttribute(string name, int vertexCount, int faceCount, bool isSolid)
            : this(name, null, vertexCount, faceCount, isSolid)
        {
        }

        public string Name { get; }
        public string Notation { get; }
        public int VertexCount { get; }
        public int FaceCount { get; }
        public bool IsSolid { get; }
    }
}
