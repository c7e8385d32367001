/*
 * Provides a hidden Rhino command that asks for an output folder, through a folder dialog in
 * interactive runs or a typed prompt otherwise, then builds every polyhedron listed by the view
 * model and writes each one to its own 3dm file. RunCommand checks the folder, creates an instance
 * of each listed type, and hands each shape whose Create succeeds to WritePolyhedronToFile, which
 * meshes it, attaches a preview image and writes the file. At the end it prints the number of
 * shapes, files written and files that failed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;
using PolyhedraCommon.Library;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.FileIO;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;
using Eto.Forms;
using RhinoPolyhedra.ViewModels;

namespace RhinoPolyhedra.Commands
{
    [CommandStyle(Style.Hidden)]
    public class TestExportAllPolyhedrons : Rhino.Commands.Command
    {
        public override string EnglishName => nameof(TestExportAllPolyhedrons);

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            string path = null;

            if (mode == RunMode.Interactive)
            {
                // The picker opens at Rhino's working folder; if the dialog is cancelled, path
                // stays null and the empty-path check below ends the command.
                var pathDialog = new SelectFolderDialog
                {
                    Directory = Rhino.ApplicationSettings.FileSettings.WorkingFolder,
                    Title = LOC.STR("Select output folder")
                };

                if (pathDialog.ShowDialog(null) == DialogResult.Ok)
                {
                    path = pathDialog.Directory;
                }
            }
            else
            {
                var getPath = new GetString();
                getPath.SetCommandPrompt("Output folder");
                getPath.Get();

                // A cancelled prompt or any other non-success result is returned unchanged as the
                // command's result.
                if (getPath.CommandResult() != Result.Success)
                {
                    return getPath.CommandResult();
                }

                path = getPath.StringResult().Trim();
            }

            if (string.IsNullOrEmpty(path))
            {
                return Result.Nothing;
            }

            if (!Directory.Exists(path))
            {
                RhinoApp.WriteLine(LOC.STR("Path not found."));
                return Result.Nothing;
            }

            var viewModel = new PolyhedronViewModel();
            var objectCount = viewModel.Objects.Count;
            var successCount = 0;
            var failureCount = 0;

            foreach (var item in viewModel.Objects)
            {
                // Lets Rhino process pending events between shapes so the application stays
                // responsive during a long loop.
                RhinoApp.Wait();

                // A type that does not construct to a Polyhedron, or whose Create returns false,
                // is counted as neither a success nor a failure, so the two counts can add up to
                // less than objectCount.
                if (Activator.CreateInstance(item.Type) is Polyhedron polyhedron)
                {
                    if (polyhedron.Create())
                    {
                        if (WritePolyhedronToFile(polyhedron, path))
                        {
                            successCount++;
                        }
                        else
                        {
                            failureCount++;
                        }
                    }
                }
            }

            RhinoApp.WriteLine($"Total shapes = {objectCount}, files created = {successCount}, files not created = {failureCount}");

            return Result.Success;
        }

        private static bool WritePolyhedronToFile(Polyhedron polyhedron, string path)
        {
            if (polyhedron == null || string.IsNullOrEmpty(path))
            {
                return false;
            }

            var success = false;

            using (var file = new File3dm())
            {
                var layer = new Layer
                {
                    Name = "Default",
                    Color = Color.Black
                };

                file.AllLayers.Add(layer);
                // The layer just added is the last entry in the table, so its index is Count minus
                // one.
                var layerIndex = file.AllLayers.Count - 1;

                var attributes = new ObjectAttributes
                {
                    WireDensity = -1,
                    LayerIndex = layerIndex
                };

                var meshList = new List<Mesh>();

                // A solid shape becomes a single mesh, while any other shape becomes one mesh per
                // face; both calls are passed 0.01.
                if (polyhedron.IsSolid)
                {
                    var solidMesh = polyhedron.ToMesh(0.01);
                    if (solidMesh != null)
                    {
                        meshList.Add(solidMesh);
                    }
                }
                else
                {
                    var faceMeshes = polyhedron.ToMeshFaces(0.01);
                    if (faceMeshes != null)
                    {
                        meshList.AddRange(faceMeshes);
                    }
                }

                Bitmap preview = null;
                if (meshList.Count > 0)
                {
                    // Builds one black colour for each mesh, giving a colour list the same length
                    // as the mesh list.
                    var colorList = Enumerable.Repeat(Color.Black, meshList.Count).ToList();
                    preview = DrawingUtilities.CreateMeshPreviewImage(meshList, colorList, new Size(1024, 1024));
                }

                if (preview != null)
                {
                    file.SetPreviewImage(preview);
                }

                foreach (var mesh in meshList)
                {
                    file.Objects.AddMesh(mesh, attributes);
                }

                // For example, a category of "Platonic" and a name of "Cube" give
                // "Platonic-Cube.3dm" inside the chosen folder.
                var fileName = Path.Combine(path, $"{polyhedron.Category}-{polyhedron.Name}.3dm");

                // Writes the file in version 6 format, then disposes the preview bitmap once the
                // write has finished.
                success = file.Write(fileName, 6);
                preview?.Dispose();
            }

            return success;
        }
    }
}
