/*
 * Builds the Rhino panel for picking a polyhedron. It stacks a preview image, a category
 * drop-down, and a search box above a five-column grid in a table layout, where the image and grid
 * rows take the extra height. The controls bind through the DataContext to a PolyhedronViewModel,
 * so the bindings have nothing to show until one is assigned. User actions go to the model:
 * selection changes call OnSelectedItemChanged, header clicks call SetSortMethod and image resizes
 * call OnSizeChanged. The model's updated PreviewImage then flows back into the image view.
 */
using System;
using System.Linq.Expressions;
using Eto.Drawing;
using Eto.Forms;
using RhinoPolyhedra.ViewModels;
using Rhino.UI;
using Rhino.UI.Controls;

// ReSharper disable UseObjectOrCollectionInitializer

namespace RhinoPolyhedra.Views
{
  /// <summary>
  ///   Default Eto form to show in Rhino
  /// </summary>
  class PolyhedronForm : Panel
  {
    readonly GridView m_grid;

    public PolyhedronForm()
    {
      var viewLabel = new LabelSeparator { Text = LOC.STR("View"), TabIndex = 0 };
      var categoryLabel = new LabelSeparator { Text = LOC.STR("Category"), TabIndex = 2 };
      var polyhedronLabel = new LabelSeparator { Text = LOC.STR("Polyhedron"), TabIndex = 4 };
      var image = CreateImageView();
      var categories = CreateDropDown();
      var searchBox = CreateSearchBox();
      m_grid = CreateGridView();

      Content = new TableLayout
        {
          Padding = new Padding(4),
          Spacing = new Size(4, 4),
          Rows =
            {
              viewLabel,
              new TableRow(new TableLayout
                  {
                    Padding = new Padding(4),
                    Spacing = new Size(4, 4),
                    Rows = { new TableRow(image) }
                  }
                ) { ScaleHeight = true },
              categoryLabel,
              new TableRow(new TableLayout
                  {
                    Padding = new Padding(4),
                    Spacing = new Size(4, 4),
                    Rows = { new TableRow(categories) }
                  }
                ),
              polyhedronLabel,
              new TableRow(new TableLayout
                  {
                    Padding = new Padding(4),
                    Spacing = new Size(4, 4),
                    Rows =
                        {
                          new TableRow(searchBox),
                          new TableRow(m_grid)
                        }
                  }) { ScaleHeight = true }
            }
        };
    }

    DropDown CreateDropDown()
    {
      var drop = new DropDown { TabIndex = 3 };
      // The drop-down index and SelectedCategory share one numbering, with index 0 being "All".
      // Picking a category moves focus to the grid.
      drop.BindDataContext(c => c.DataStore, (PolyhedronViewModel m) => m.Categories);
      drop.SelectedIndexBinding.BindDataContext((PolyhedronViewModel m) => m.SelectedCategory);
      drop.SelectedIndexChanged += (sender, e) => m_grid.Focus();
      return drop;
    }

    SearchBox CreateSearchBox()
    {
      var searchBox = new SearchBox { PlaceholderText = LOC.STR("Search") };
      searchBox.TextBinding.BindDataContext((PolyhedronViewModel m) => m.FilterText);
      // Refreshes on each key release, in addition to the refresh the FilterText setter makes when
      // the bound text changes.
      searchBox.KeyUp += (sender, e) => (DataContext as PolyhedronViewModel)?.Refresh();
      return searchBox;
    }
    
    GridView CreateGridView()
    {
      // Single selection keeps SelectedItem and SelectedRow pointing at one item.
      var grid = new GridView
      {
        AllowColumnReordering = false,
        AllowMultipleSelection = false,
        TabIndex = 5
      };

      grid.BindDataContext(c => c.DataStore, (PolyhedronViewModel m) => m.Objects);
      // Links the grid's selected row and the model's SelectedRow both ways, with
      // SelectedRowsChanged telling the binding when the grid side changes.
      grid.BindDataContext(
        Binding.Delegate(
          (GridView c) => c.SelectedRow,
          (GridView c, int i) => c.SelectedRow = i,
          (GridView c, EventHandler<EventArgs> eh) => c.SelectedRowsChanged += eh,
          (GridView c, EventHandler<EventArgs> eh) => c.SelectedRowsChanged -= eh),
        Binding.Property((PolyhedronViewModel m) => m.SelectedRow));
      
      grid.SelectionChanged += (sender, args) =>
      {
        // Takes the model from the DataContext of the panel's parent control. When there is no
        // such model, the selection is ignored.
        var model = (Parent as Control)?.DataContext as PolyhedronViewModel;
        if (model != null)
        {
          var item = grid.SelectedItem as PolyhedronItem;
          model.OnSelectedItemChanged(item);
        }
      };

      // The column order Name, Notation, Vertices, Faces, Solid matches SortMethod's values 0 to
      // 4, which the header click handler relies on. Column reordering is disabled, so these
      // indexes stay fixed.
      grid.Columns.Add(new GridColumn
      {
        AutoSize = true,
        DataCell = new TextBoxCell { Binding = Binding.Property((PolyhedronItem r) => r.Name) },
        Editable = false,
        HeaderText = Rhino.UI.LOC.STR("Name"),
        Sortable = true
      });

      grid.Columns.Add(new GridColumn
      {
        AutoSize = true,
        DataCell = new TextBoxCell { Binding = Binding.Property((PolyhedronItem r) => r.Notation) },
        Editable = false,
        HeaderText = Rhino.UI.LOC.STR("Id"),
        Sortable = true
      });

      grid.Columns.Add(new GridColumn
      {
        AutoSize = true,
        DataCell = new TextBoxCell { Binding = Binding.Property((PolyhedronItem r) => r.VertexCount.ToString()) },
        Editable = false,
        HeaderText = Rhino.UI.LOC.STR("Vertices"),
        Sortable = true
      });

      grid.Columns.Add(new GridColumn
      {
        AutoSize = true,
        DataCell = new TextBoxCell { Binding = Binding.Property((PolyhedronItem r) => r.FaceCount.ToString()) },
        Editable = false,
        HeaderText = Rhino.UI.LOC.STR("Faces"),
        Sortable = true
      });

      grid.Columns.Add(new GridColumn
      {
        AutoSize = true,
        DataCell = new TextBoxCell { Binding = Binding.Property((PolyhedronItem r) => r.IsSolid ? Rhino.UI.LOC.STR("Yes") : Rhino.UI.LOC.STR("No")) },
        Editable = false,
        HeaderText = Rhino.UI.LOC.STR("Solid"),
        Sortable = true
      });

      grid.ColumnHeaderClick += (sender, e) =>
        {
          var model = (Parent as Control)?.DataContext as PolyhedronViewModel;
          if (model != null)
          {
            var selectedIndex = grid.Columns.IndexOf(e.Column);
            // Maps the clicked column's index to a SortMethod, e.g. index 2 (Vertices) becomes
            // VertexCount. Clicking the same header twice reverses the order.
            if (Enum.IsDefined(typeof(PolyhedronViewModel.SortMethod), selectedIndex))
            {
              model.SetSortMethod((PolyhedronViewModel.SortMethod)selectedIndex);
              m_grid.Focus();
            }
          }
        };

      return grid;
    }

    private ImageView CreateImageView()
    {
      var image = new ImageView
        {
          TabIndex = 1
        };

      // AfterDelay holds image updates for 0.1 seconds and restarts the wait on each change. In a
      // burst of changes, such as a resize, only the latest image is applied.
      image.BindDataContext(c => c.Image, Binding.Property((PolyhedronViewModel m) => m.PreviewImage).AfterDelay(0.1, true));

      image.SizeChanged += (sender, args) =>
        {
          var model = (Parent as Control)?.DataContext as PolyhedronViewModel;
          if (model != null)
          {
            // The model stores the new size and renders the selected item's preview again at that
            // size.
            model.OnSizeChanged(image.Size);
          }
        };
      return image;
    }

    public void SetGridRowByName(string name)
    {
      if (!string.IsNullOrEmpty(name))
      {
        var model = DataContext as PolyhedronViewModel;
        if (model != null)
        {
          // A name that matches nothing selects and scrolls to row 0.
          var row = model.SetSelectedRowByName(name);
          m_grid.ScrollToRow(row);
        }
      }
    }
  }

}
