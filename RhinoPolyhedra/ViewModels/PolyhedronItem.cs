/*
 * Wraps one polyhedron type for the picker list. The constructor copies display data from the
 * type's PolyhedronAttribute. PreviewImage builds a rendered mesh picture and caches it, using the
 * size and colour held by the owning PolyhedronViewModel. The model triggers a new render by
 * changing ImageSize, which makes the cached image out of date on the next read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using PolyhedraCommon;
using Eto.Forms;
using PolyhedraCommon.Library;
using Rhino.UI;
using Color = System.Drawing.Color;

namespace RhinoPolyhedra.ViewModels
{
  class PolyhedronItem : ViewModel
  {
    static int g_dpi_scale_factor = 1;
    private static int DpiScaleFactor() => g_dpi_scale_factor;
    static int MulDiv(int number, int numerator, int denominator) => (int)((long)number * numerator / denominator);

    readonly PolyhedronViewModel m_model;
    Eto.Drawing.Image m_image;

    public PolyhedronItem(PolyhedronViewModel model, int category, Type type)
    {
      m_model = model;
      Category = category;
      Type = type;
      // Without the attribute, Name, Notation and the counts keep their defaults (null, 0 and
      // false).
      if (type.GetCustomAttribute<PolyhedronAttribute>(false) is PolyhedronAttribute attribute)
      {
        Name = attribute.Name;
        Notation = attribute.Notation;
        VertexCount = attribute.VertexCount;
        FaceCount = attribute.FaceCount;
        IsSolid = attribute.IsSolid;
      }
    }

    public int Category { get; }
    public Type Type { get; }
    public string TypeName => Type.Name;
    public string Name { get; }
    public string Notation { get; }
    public int VertexCount { get; }
    public int FaceCount { get; }
    public bool IsSolid { get; }

    public Eto.Drawing.Image PreviewImage
    {
      get
      {
        var imageSize = m_model.ImageSize;
        var newSize = new Eto.Drawing.Size
        {
          Width = imageSize.Width * DpiScaleFactor(),
          Height = imageSize.Height * DpiScaleFactor()
        };
        // Rebuilds only when nothing is cached or the model's size changed, e.g. an image cached
        // at 290x170 while the view now asks for 300x170. A failed rebuild leaves the previous
        // image in place.
        if (m_image == null || m_image.Size != newSize)
        {
          // Needs a public parameterless constructor. A type that isn't a Polyhedron, or whose
          // Create returns false, yields no new image.
          if (Activator.CreateInstance(Type) is Polyhedron p && p.Create())
          {
            var meshes = new List<Rhino.Geometry.Mesh>();
            var colors = new List<Color>();

            var mesh = p.ToMesh(0.01);
            if (mesh != null)
            {
              meshes.Add(mesh);
              colors.Add(m_model.ActiveLayerColor);

              var preview = DrawingUtilities.CreateMeshPreviewImage(meshes, colors, new Size(imageSize.Width, imageSize.Height));
              if (preview != null)
                m_image = preview.ToEto();
            }
          }
        }
        return m_image;
      }
    }
  }
}
