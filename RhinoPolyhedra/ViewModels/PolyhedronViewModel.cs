/*
 * Holds the state behind the polyhedron picker. It gathers the polyhedron types from
 * PolyhedraUtils into a filtered, sorted collection, grouped into categories named after their
 * namespaces. It exposes bindable properties for the category, filter text, selected row and
 * preview image. Changing the category, filter text or sort method refreshes the collection, which
 * reapplies FilterProc and SortProc. A selection arrives through OnSelectedItemChanged, and
 * OnSizeChanged updates ImageSize so the next preview read renders at the new size.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using PolyhedraCommon.Library;
using System.Linq.Expressions;
using Eto.Drawing;
using Eto.Forms;
using PolyhedraCommon;
using Rhino.UI;
using Color = System.Drawing.Color;

namespace RhinoPolyhedra.ViewModels
{
  class PolyhedronViewModel : ViewModel
  {
    public enum SortMethod
    {
      Name,
      Notation,
      VertexCount,
      FaceCount,
      Solid
    }

    public FilterCollection<PolyhedronItem> Objects { get; }
    public List<string> Categories { get; }

    SortMethod m_sort_method = SortMethod.Name;
    bool m_sort_ascending = true;
    string m_filter_text = string.Empty;

    private readonly Eto.Forms.Clipboard m_clipboard;
    public PolyhedronViewModel()
    {
      Objects = new FilterCollection<PolyhedronItem>();
      Categories = new List<string>();
      m_image_size = new Size(290, 170);
      m_clipboard = new Clipboard();

      FillCollections();
    }
    void FillCollections()
    {
      foreach (var name in PolyhedraUtils.Namespaces())
      {
        var categoryName = name.Split('.').Last();

        var count = 0;
        foreach (var type in PolyhedraUtils.Types(name))
        {
          // Category numbers start at 1 and match each label's final index in Categories, because
          // "All" is inserted at 0 afterwards. For example, the first namespace with types gets 1,
          // and its label ends up at Categories[1].
          var item = new PolyhedronItem(this, Categories.Count + 1, type);
          Objects.Add(item);
          count++;
        }

        // A namespace without types gets no label, and the next non-empty one reuses its number,
        // so the numbering stays contiguous.
        if (count > 0)
        {
          // Puts a space before each capital inside a word, e.g. "PlatonicSolids" becomes
          // "Platonic Solids".
          var categoryLabel = Regex.Replace(categoryName, "(\\B[A-Z])", " $1");
          Categories.Add(categoryLabel);
        }
      }

      // initial values:
      Objects.Sort = SortProc;
      Objects.Filter = FilterProc;
      Objects.Refresh();

      Categories.Insert(0, "All");
    }

    public void SetSortMethod(SortMethod sortMethod)
    {
      // Choosing the current method again flips the direction; a new method always starts
      // ascending.
      if (m_sort_method == sortMethod)
      {
        m_sort_ascending = !m_sort_ascending;
      }
      else
      {
        m_sort_method = sortMethod;
        m_sort_ascending = true;
      }
      
      Objects.Refresh();
    }

    bool FilterProc(PolyhedronItem a)
    {
      // Category 0 means "All". The name filter is a case-insensitive substring test, applied only
      // after the category matches.
      var matchCategory = SelectedCategory == 0 || SelectedCategory == a.Category;
      if (matchCategory && !string.IsNullOrEmpty(m_filter_text))
      {
        matchCategory = a.Name.ToLower(CultureInfo.InvariantCulture).Contains(m_filter_text.ToLower(CultureInfo.InvariantCulture));
      }
      return matchCategory;
    }

    int CompareNotation(string a, string b)
    {
      // A missing notation is compared as a run of Z's, so items without one sort among the last
      // in ascending order rather than first.
      if (string.IsNullOrEmpty(a))
        a = "ZZZZZZZZ";

      if (string.IsNullOrEmpty(b))
        b = "ZZZZZZZZ";

      if (!m_sort_ascending)
        return PolyhedraUtils.StrCmpLogicalW(b, a);

      return PolyhedraUtils.StrCmpLogicalW(a, b);
    }

    int SortProc(PolyhedronItem a, PolyhedronItem b)
    {
      var compareResult = 0;
      // SortMethod.Name has no case and leaves 0, so it falls through to the name comparison
      // below. For Solid, false sorts before true when ascending.
      switch (m_sort_method)
      {
        case SortMethod.Notation:
          compareResult = CompareNotation(a.Notation, b.Notation);
          break;
        case SortMethod.VertexCount:
          compareResult = m_sort_ascending ? a.VertexCount.CompareTo(b.VertexCount) : b.VertexCount.CompareTo(a.VertexCount);
          break;
        case SortMethod.FaceCount:
          compareResult = m_sort_ascending ? a.FaceCount.CompareTo(b.FaceCount) : b.FaceCount.CompareTo(a.FaceCount);
          break;
        case SortMethod.Solid:
          compareResult = m_sort_ascending ? a.IsSolid.CompareTo(b.IsSolid) : b.IsSolid.CompareTo(a.IsSolid);
          break;
      }
      // Ties on the chosen key are broken by name, in the same direction.
      if (compareResult == 0)
        compareResult = m_sort_ascending ? PolyhedraUtils.StrCmpLogicalW(a.Name, b.Name) : PolyhedraUtils.StrCmpLogicalW(b.Name, a.Name);

      return compareResult;
    }

    public void Refresh()
    {
      Objects.Refresh();
    }

    #region Bindings

    public string FilterText
    {
      get => m_filter_text;
      set
      {
        if (SetProperty(value, ref m_filter_text))
          Objects.Refresh();
      }
    }

    public int SelectedCategory
    {
      get => m_selected_category;
      set
      {
        // Goes back to the first row, since the previous row index may not exist in the newly
        // filtered list.
        if (SetProperty(value, ref m_selected_category))
        {
          Objects.Refresh();
          SelectedRow = 0;
        }
      }
    }

    public int SelectedRow
    {
      get => m_selected_row;
      set => SetProperty(value, ref m_selected_row);
    }

    public System.Drawing.Color ActiveLayerColor
    {
      get => m_active_layer_color;
      set => SetProperty(value, ref m_active_layer_color);
    }

    private PolyhedronItem m_selected_item;
    public PolyhedronItem SelectedItem
    {
      get => m_selected_item;
      set
      {
        if (SetProperty(value, ref m_selected_item) && m_selected_item != null)
        {
          m_preview_image = m_selected_item.PreviewImage;
          RaisePropertyChanged(() => PreviewImage);
        }
      }
    }

    public int SetSelectedRowByName(string name)
    {
      if (!string.IsNullOrEmpty(name))
      {
        var idx = 0;
        // The index is the position in Objects' enumeration. An empty name or no match returns 0
        // without changing SelectedRow.
        foreach (var c in Objects)
        {
          if (c.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
          {
            SelectedRow = idx;
            return idx;
          }
          idx++;
        }
      }

      return 0;
    }

    public void OnSelectedItemChanged(PolyhedronItem item)
    {
      // Sets the field directly rather than through SelectedItem, then raises the change itself.
      // Each non-null selection also copies the item's name to the clipboard.
      m_selected_item = item;
      if (m_selected_item != null)
      {
        m_clipboard.Text = m_selected_item.Name;
        PreviewImage = m_selected_item.PreviewImage;
        RaisePropertyChanged(() => SelectedItem);
      }
    }

    private Image m_preview_image;
    public Image PreviewImage
    {
      get => m_preview_image;
      set => SetProperty(value, ref m_preview_image);
    }

    public void OnSizeChanged(Size size)
    {
      // used to update the preview image shown for a polyhedron item
      ImageSize = size;
      // ImageSize is set first so that PolyhedronItem.PreviewImage sees the new size and renders
      // again.
      if (m_selected_item != null)
        PreviewImage = m_selected_item.PreviewImage;
    }

    private Size m_image_size;
    public Size ImageSize
    {
      get => m_image_size;
      set => SetProperty(value, ref m_image_size);
    }
    
    int m_selected_category;
    int m_selected_row;
    Color m_active_layer_color;
    
    #endregion

    #region Utilities
    
    public Type FindByName(string name)
    {
      Type type = null;

      if (!string.IsNullOrEmpty(name))
        type = Objects.Where(c => c.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault()?.Type;

      return type;
    }

    public Type FindByType(string name)
    {
      Type type = null;

      if (!string.IsNullOrEmpty(name))
        type = Objects.Where(c => c.TypeName.Equals(name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault()?.Type;

      return type;
    }

    #endregion
  }
}
