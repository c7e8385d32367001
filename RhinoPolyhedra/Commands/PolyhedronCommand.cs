/*
 * Creates a polyhedron in the active Rhino document. The command chooses a polyhedron type,
 * through a dialog when run interactively or by a typed name when scripted, and creates an
 * instance of it. It then asks for a centre and for a scale point or number, and adds the result
 * as curves, meshes or Breps. The last chosen category and name are kept in fields across runs.
 * Output type and colouring are read from Settings up front and written back only after a
 * successful placement. Faces are transformed in place before any conversion, so every output form
 * sees the scaled geometry.
 */
using PolyhedraCommon.Library;

using RhinoPolyhedra.Helpers;
using RhinoPolyhedra.ViewModels;
using RhinoPolyhedra.Views;

using System;
using System.Linq;

using Rhino;
using Rhino.Commands;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;

namespace RhinoPolyhedra.Commands
{
    public class PolyhedronCommand : Command
    {
        /// <summary>
        /// Kept across runs of this command instance and seeded into the view model; it is updated
        /// only after the dialog returns Success.
        /// </summary>
        private int m_selected_category;
        /// <summary>
        /// Null until a dialog run ends with an item selected; it is handed to the form so the grid
        /// reopens on the last chosen row.
        /// </summary>
        private string m_selected_name;
        public override string EnglishName => LOC.COMMANDNAME("Polyhedron");

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            var polyhedra = new PolyhedronViewModel
            {
                SelectedCategory = m_selected_category,
                ActiveLayerColor = doc.Layers.CurrentLayer.Color
            };


            // user interface to select a polyhedron
            Type type = null;
            if (RunMode.Interactive == mode)
            {
                PolyhedronForm ui = new PolyhedronForm();
                var dlg = new Rhino.UI.Forms.CommandDialog
                {
                    Title = LOC.STR("Polyhedron"),
                    Resizable = true,
                    DataContext = polyhedra,
                    Content = ui,
                    ClientSize = new Eto.Drawing.Size(380, 580),
                    MinimumSize = new Eto.Drawing.Size(340, 560),
                    Result = Result.Nothing,
                    SavePosition = true,
                    ShowHelpButton = false
                };

                // Content was just set to the form, so this match holds; it pre-selects the row
                // remembered from the previous successful run.
                if (dlg.Content is PolyhedronForm polyhedron_form)
                {
                    polyhedron_form.SetGridRowByName(m_selected_name);
                }

                var dialog_rc = dlg.ShowModal(RhinoEtoApp.MainWindow);
                // Any non-success result from the dialog is returned as is, and the remembered
                // category and name stay unchanged.
                if (Result.Success != dialog_rc)
                {
                    return dialog_rc;
                }

                m_selected_category = polyhedra.SelectedCategory;
                var selected_item = polyhedra.SelectedItem;
                // With no item selected, type stays null and the check below returns Failure,
                // although the category has already been remembered.
                if (null != selected_item)
                {
                    type = selected_item.Type;
                    m_selected_name = selected_item.Name;
                }
            }
            else
            {
                // If the command is run in scripted mode, prompt the user for
                // an input name, then find a match in the polyhedra library.
                var gs = new GetString();
                gs.SetCommandPrompt(LOC.STR("Name of polyhedron to create"));
                gs.GetLiteralString();
                if (Result.Success != gs.CommandResult())
                {
                    return gs.CommandResult();
                }

                var name = gs.StringResult().Trim();
                if (string.IsNullOrEmpty(name))
                {
                    return Result.Nothing;
                }

                // The name lookup is tried first, and the type lookup is used only when it yields
                // null.
                type = polyhedra.FindByName(name) ?? polyhedra.FindByType(name);
                if (null == type)
                {
                    RhinoApp.WriteLine(LOC.STR(name + " not found"));
                    return Result.Cancel;
                }
            }

            // Create an instance of the selected polyhedron
            if (null == type)
            {
                return Result.Failure;
            }

            // Activator needs a parameterless constructor; a type that does not derive from
            // Polyhedron gives null through the as cast, which is handled just below.
            Polyhedron polyhedron = System.Activator.CreateInstance(type) as Polyhedron;
            // Create must succeed before Faces is read, because the point getter and every
            // conversion below use those faces.
            if (null == polyhedron || !polyhedron.Create())
            {
                return Result.Failure;
            }

            var gp_center = new GetPoint();
            gp_center.SetCommandPrompt(LOC.STR("Center of " + polyhedron.Name));
            gp_center.Get();
            if (Result.Success != gp_center.CommandResult())
            {
                return gp_center.CommandResult();
            }

            var center = gp_center.Point();

            // Stored values are used when present; otherwise the defaults are Mesh output with no
            // colouring.
            var output_type = Settings.GetEnumValue("Output", OutputType.Mesh);
            var colorize = Settings.GetBool("Colorize", false);

            var gp = new GetPolyhedronPoint(center);
            gp.SetCommandPrompt(LOC.STR("Scale factor or reference point"));
            // Numbers are accepted but zero is rejected. Negative entries are made positive
            // further down, so typing -2 scales exactly as 2 does.
            gp.AcceptNumber(true, false);
            gp.SetBasePoint(center, true);
            gp.DrawLineFromPoint(center, true);
            gp.SetPolylines(polyhedron.Faces);

            var option_color = new OptionToggle(colorize, LOC.COV("No"), LOC.COV("Yes"));
            var xform = Transform.Identity;
            var rc = Result.Failure;
            // The loop repeats only after an option click. Options are rebuilt on each pass
            // because the Colorize toggle appears only while the output is Mesh or Surface.
            for (;;)
            {
                gp.ClearCommandOptions();
                int output_index = polyhedron.IsSolid
                    ? gp.AddOptionEnumList(LOC.CON("Output"), output_type)
                    : gp.AddOptionEnumList(LOC.CON("Output"), output_type, OutputType.Curve, OutputType.Mesh, OutputType.Surface);
                // -1 is used when the toggle is hidden, so it never matches a real option index.
                var color_index = (output_type == OutputType.Mesh || output_type == OutputType.Surface)
                    ? gp.AddOptionToggle(LOC.CON("Colorize"), ref option_color)
                    : -1;

                var get_rc = gp.Get();

                if (get_rc == GetResult.Option)
                {
                    var option = gp.Option();
                    if (null != option)
                    {
                        if (output_index == option.Index)
                        {
                            // The list index maps onto enum declaration order, so picking index 2
                            // yields Surface. This works because the explicit list for non-solids
                            // uses that same order.
                            OutputType[] values = Enum.GetValues(typeof(OutputType)).Cast<OutputType>().ToArray();
                            output_type = values[option.CurrentListOptionIndex];
                        }
                        else if (color_index == option.Index)
                        {
                            colorize = option_color.CurrentValue;
                        }
                    }
                    continue;
                }

                if (get_rc == GetResult.Point)
                {
                    RhinoView view = gp.View();
                    if (null != view)
                    {
                        // rc becomes Success only when the transform is computed and valid;
                        // otherwise it stays Failure and the loop ends.
                        if (gp.CalculateTransform(view.ActiveViewport, gp.Point(), out xform))
                        {
                            rc = xform.IsValid ? Result.Success : Result.Failure;
                        }
                    }
                }
                else if (get_rc == GetResult.Number)
                {
                    RhinoView view = gp.View();
                    if (null != view)
                    {
                        if (gp.CalculateTransform(view.ActiveViewport, Math.Abs(gp.Number()), out xform))
                        {
                            rc = xform.IsValid ? Result.Success : Result.Failure;
                        }
                    }
                }
                else
                {
                    // Any other result, such as escape, cancels the command without saving
                    // settings.
                    rc = Result.Cancel;
                }

                break;
            }

            if (Result.Success != rc)
            {
                return rc;
            }

            // Settings are saved only after a valid transform, so a cancelled run keeps the
            // previous defaults.
            Settings.SetEnumValue("Output", output_type);
            Settings.SetBool("Colorize", colorize);

            // The faces are changed in place, before any conversion, so curves, meshes and Breps
            // all come out scaled and placed.
            foreach (var face in polyhedron.Faces)
            {
                face.Transform(xform);
            }

            var attributes = doc.CreateDefaultAttributes();
            attributes.Name = polyhedron.Name;

            // A new colour map is made for each run only when colouring is on; its null state
            // doubles as the colorize flag below. Curves take no colour, so they keep the layer's.
            var colormap = (colorize ? new ColorMap() : null);
            if (null != colormap && OutputType.Curve != output_type)
            {
                attributes.ColorSource = ObjectColorSource.ColorFromObject;
            }

            // Output is Curves
            if (OutputType.Curve == output_type)
            {
                // Every curve goes into one new group, so the faces can be selected together.
                attributes.AddToGroup(doc.Groups.Add());
                var curves = polyhedron.ToCurves(doc.ModelAbsoluteTolerance);
                foreach (var curve in curves)
                {
                    doc.Objects.AddCurve(curve, attributes);
                }
            }
            // Output is Meshes
            else if (OutputType.Mesh == output_type)
            {
                // A solid with no colouring becomes one joined mesh. Otherwise each face becomes
                // its own mesh so it can carry its own object colour.
                if (polyhedron.IsSolid && null == colormap)
                {
                    Mesh mesh = polyhedron.ToMesh(doc.ModelAbsoluteTolerance);
                    if (null != mesh)
                    {
                        doc.Objects.AddMesh(mesh, attributes);
                    }
                }
                else
                {
                    attributes.AddToGroup(doc.Groups.Add());
                    var meshes = polyhedron.ToMeshFaces(doc.ModelAbsoluteTolerance);
                    foreach (var mesh in meshes)
                    {
                        if (null != colormap)
                        {
                            attributes.ColorSource = ObjectColorSource.ColorFromObject;
                            // The same attributes object is reused, so each AddMesh takes the
                            // colour set just before it.
                            attributes.ObjectColor = colormap.GetColor(mesh);
                        }

                        doc.Objects.AddMesh(mesh, attributes);
                    }
                }
            }
            // Output is BReps
            else if (OutputType.Surface == output_type)
            {
                // A wire density of -1 suppresses the isocurve display on the added Breps.
                attributes.WireDensity = -1;
                if (polyhedron.IsSolid)
                {
                    Brep brep = polyhedron.ToBrep(doc.ModelAbsoluteTolerance);
                    if (null != brep)
                    {
                        if (null != colormap)
                        {
                            foreach (var face in brep.Faces)
                            {
                                // A solid Brep is a single object, so its colours are set per face
                                // rather than through ObjectColor.
                                colormap.SetBrepFaceColor(face);
                            }
                        }
                        doc.Objects.AddBrep(brep, attributes);
                    }
                }
                else
                {
                    attributes.AddToGroup(doc.Groups.Add());
                    var breps = polyhedron.ToSurfaces(doc.ModelAbsoluteTolerance);
                    foreach (var brep in breps)
                    {
                        if (null != colormap)
                        {
                            attributes.ColorSource = ObjectColorSource.ColorFromObject;
                            // As with the meshes, the shared attributes are recoloured before each
                            // Brep is added.
                            attributes.ObjectColor = colormap.GetColor(brep);
                        }
                        doc.Objects.AddBrep(brep, attributes);
                    }
                }
            }

            // The views are redrawn once, after all objects have been added.
            doc.Views.Redraw();
            return Result.Success;
        }

        /// <summary>
        /// Member order is significant, because option list indices are mapped back to these values
        /// by position.
        /// </summary>
        private enum OutputType
        {
            Curve,
            Mesh,
            Surface
        }
    }
}
