using System.Reflection;
using System.Text.RegularExpressions;
using PolyhedraCommon.Geometry.Conway;
using Rhino;
using Rhino.Geometry;

namespace PolyhedraCommon.Library
{
    /// <summary>
    /// Base of every catalogue class. Create() builds the shape from the catalogue data of the
    /// class, centres it on the origin and sizes it so that the measure its Prompt names is 1.
    /// </summary>
    public abstract class Polyhedron
    {
        public abstract PolyhedronPrompt Prompt { get; }

        /// <summary>
        /// The class of the dual shape, or null when the catalogue holds none.
        /// </summary>
        public abstract Type Dual { get; }

        private PolyhedronAttribute Attribute => GetType().GetCustomAttribute<PolyhedronAttribute>(false);

        public string Name => Attribute?.Name;

        public bool IsSolid => Attribute?.IsSolid ?? false;

        /// <summary>
        /// The last segment of the namespace, spaced before each inner capital, as PolyhedronTable
        /// names its categories.
        /// </summary>
        public string Category => Regex.Replace(GetType().Namespace.Split('.').Last(), @"(\B[A-Z])", " $1");

        /// <summary>
        /// One closed polyline per face; empty until Create succeeds.
        /// </summary>
        public Polyline[] Faces { get; private set; } = [];

        /// <summary>
        /// Builds Faces from the catalogue data of this class; false when the class has no data or
        /// building fails.
        /// </summary>
        public bool Create()
        {
            var mesh = PolyhedronData.Build(GetType().Name);
            if (mesh == null || mesh.FaceCount == 0)
                return false;

            var center = Point3d.Origin;
            foreach (var v in mesh.Vertices) center += v;
            center /= mesh.VertexCount;
            var measure = Measure(mesh, center);
            if (!(measure > RhinoMath.ZeroTolerance) || double.IsInfinity(measure))
                return false;

            var faces = mesh.ToPolylines();
            var xform = Transform.Scale(Point3d.Origin, 1.0 / measure) * Transform.Translation(Point3d.Origin - center);
            foreach (var face in faces) face.Transform(xform);
            Faces = faces;
            return true;
        }

        /// <summary>
        /// The size of the shape as its Prompt measures it, about the given centre.
        /// </summary>
        private double Measure(ConwayMesh mesh, Point3d center)
        {
            var v = mesh.Vertices;
            var edges = new HashSet<(int, int)>();
            foreach (var face in mesh.Faces)
                for (var i = 0; i < face.Length; i++)
                    edges.Add((Math.Min(face[i], face[(i + 1) % face.Length]), Math.Max(face[i], face[(i + 1) % face.Length])));
            var lengths = edges.Select(e => v[e.Item1].DistanceTo(v[e.Item2])).OrderBy(l => l).ToList();

            switch (Prompt)
            {
                case PolyhedronPrompt.EdgeLength:
                case PolyhedronPrompt.UnitEdgeLength:
                case PolyhedronPrompt.ShortEdgeLength:
                    return lengths[0];
                case PolyhedronPrompt.LongEdgeLength:
                    return lengths[lengths.Count - 1];
                case PolyhedronPrompt.MediumEdgeLength:
                    var distinct = new List<double>();
                    foreach (var l in lengths)
                        if (distinct.Count == 0 || l - distinct[distinct.Count - 1] > 1e-6 * l) distinct.Add(l);
                    return distinct[distinct.Count / 2];
                case PolyhedronPrompt.InscribedRadius:
                    return mesh.Faces.Min(f => PlaneDistance(mesh, f, center));
                case PolyhedronPrompt.EdgeScribedRadius:
                case PolyhedronPrompt.MidscribedRadius:
                    return edges.Min(e => new Line(v[e.Item1], v[e.Item2]).ClosestPoint(center, true).DistanceTo(center));
                case PolyhedronPrompt.RegularHexagonOriginDistance:
                    var hexagons = mesh.Faces.Where(f => f.Length == 6 && IsRegular(v, f)).ToList();
                    return hexagons.Count == 0 ? 0 : hexagons.Min(f => PlaneDistance(mesh, f, center));
                default: // CircumscribedRadius, Radius, MaximumVertexRadius
                    return v.Max(p => p.DistanceTo(center));
            }
        }

        private static double PlaneDistance(ConwayMesh mesh, int[] face, Point3d center) =>
            Math.Abs((mesh.Centroid(face) - center) * ConwayOperators.FaceNormal(mesh.Vertices, face));

        private static bool IsRegular(IReadOnlyList<Point3d> v, int[] face)
        {
            var first = v[face[0]].DistanceTo(v[face[1]]);
            for (var i = 1; i < face.Length; i++)
                if (Math.Abs(v[face[i]].DistanceTo(v[face[(i + 1) % face.Length]]) - first) > 1e-6 * first) return false;
            return true;
        }

        /// <summary>
        /// One closed polyline curve per face.
        /// </summary>
        public Curve[] ToCurves(double tolerance) =>
            Faces.Select(face => (Curve)new PolylineCurve(face)).ToArray();

        /// <summary>
        /// One welded mesh of all faces, or null when meshing fails.
        /// </summary>
        public Mesh ToMesh(double tolerance) => PolyhedraUtils.MeshFromClosedPolylines(Faces, tolerance);

        /// <summary>
        /// One mesh per face.
        /// </summary>
        public Mesh[] ToMeshFaces(double tolerance) =>
            Faces.Select(face => PolyhedraUtils.MeshFromClosedPolylines([face], tolerance)).Where(m => m != null).ToArray();

        /// <summary>
        /// One planar surface per face.
        /// </summary>
        public Brep[] ToSurfaces(double tolerance) =>
            Faces.SelectMany(face => Brep.CreatePlanarBreps(new PolylineCurve(face), tolerance) ?? []).ToArray();

        /// <summary>
        /// The faces joined into one closed brep, or null when they do not join into one.
        /// </summary>
        public Brep ToBrep(double tolerance)
        {
            var joined = Brep.JoinBreps(ToSurfaces(tolerance), tolerance);
            return joined != null && joined.Length == 1 ? joined[0] : null;
        }
    }
}
