using System;
using System.Runtime.InteropServices;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Simplex;

namespace Simplex
{
/// <summary>
/// CurlNoise gh component 
/// </summary>
public class CurlNoiseComponent : GH_Component
{
    /// <summary>
    /// Initializes a new instance of the CurlNoiseComponent class.
    /// </summary>
    public CurlNoiseComponent()
        : base("CurlNoise", "Curl",
            "Generates a curl noise vector for a given 3D point.  Based on code by Ken Perlin, Robert Bridson",
            "Math", "Noise")
    {
    }

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
        pManager.AddPointParameter("Points", "P", "3D Points to evaluate noise for", GH_ParamAccess.item, new Point3d(0.0,0.0,0.0));
        pManager.AddNumberParameter("Scale", "S", "Change noise scale", GH_ParamAccess.item, 1.0);
        pManager.AddNumberParameter("Offset", "T", "Change noise time value", GH_ParamAccess.item, 0.6);
        pManager.AddBooleanParameter("3D", "D", "True = 3D noise, False = 2D noise", GH_ParamAccess.item, true);

    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
        pManager.Register_VectorParam("Curl Vector", "V", "Curl Vector");
        pManager.Register_ColourParam("Colour", "C", "Vector Colour XYZ-RGB");
    }

    /// <summary>
    /// The main content of the component
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
        // declare inputs variables
        Point3d noisePt = new Point3d();
        double scale = double.NaN;
        double offset = double.NaN;
        bool threeD = true;


        // access the input parameters individually 
        if (!DA.GetData(0, ref noisePt)) { return; }
        // If any input cannot be read the solve stops and no outputs are set.
        if (!DA.GetData(1, ref scale)) { return; }
        if (!DA.GetData(2, ref offset)) { return; }
        if (!DA.GetData(3, ref threeD)) { return; }

        float scaleF = (float)scale;
        float offsetF = (float)offset;

        // create new xyz inputs for noise function
        float x = (float)noisePt.X* scaleF + offsetF;
        float y = (float)noisePt.Y * scaleF + offsetF;
        float z = (float)noisePt.Z * scaleF + offsetF;

        // The sampling step is in scaled noise space, so a larger Scale makes it smaller relative
        // to the input points.
        float step = 1;
        
        // X derivative = dNx/dy - dNy/dz
        float d0 = Noise.Generate(x, y + step, z);
        float d1 = Noise.Generate(x, y - step, z);
        // Central difference over one noise unit either side: (N(y+1) - N(y-1)) / 2.
        float diffA = (d0 - d1) / (2.0f * step);

        d0 = Noise.Generate(x, y, z + step);
        d1 = Noise.Generate(x, y, z - step);
        float diffB = (d0 - d1) / (2.0f * step);

        float curlNX = diffA - diffB;


        // Y derivative = dNx/dz - dNz/dx
        d0 = Noise.Generate(x, y, z + step);
        d1 = Noise.Generate(x, y, z - step);
        diffA = (d0 - d1) / (2.0f * step);

        d0 = Noise.Generate(x+ step, y, z);
        d1 = Noise.Generate(x - step , y, z);
        diffB = (d0 - d1) / (2.0f * step);

        float curlNY = diffA - diffB;

        // Z derivative = dNz/dx - dNx/dy
        d0 = Noise.Generate(x +step, y, z );
        d1 = Noise.Generate(x - step, y, z );
        diffA = (d0 - d1) / (2.0f * step);

        d0 = Noise.Generate(x, y + step, z);
        d1 = Noise.Generate(x, y - step, z );
        diffB = (d0 - d1) / (2.0f * step);

        float curlNZ = diffA - diffB;


        // use this method for 3D sampler
        Vector3d curl = new Vector3d(curlNX, curlNY, curlNZ);

        if (threeD == false)
        {
            // use this method for 2D sampler
            d0 = Noise.Generate(x, y + step);
            d1 = Noise.Generate(x, y - step);
            diffA = (d0 - d1) / (2.0f * step);

            d0 = Noise.Generate(x + step, y);
            d1 = Noise.Generate(x - step, y);
            diffB = (d0 - d1) / (2.0f * step);

            // The 2D curl rotates the gradient by a quarter turn, (dN/dy, -dN/dx, 0), so the
            // vector runs along the noise contours and has no Z part.
            curl = new Vector3d(diffA, -diffB, 0);
        }

        // The curl vector is output at its raw length; only the colour below uses the unitized
        // copy.
        DA.SetData(0, curl);
        curl.Unitize();


        //ColourRGB vector for visualization
        int R = (int)Math.Floor(Noise.Remap((float)curl.X, -1, 1, 0, 255));
        int G = (int)Math.Floor(Noise.Remap((float)curl.Y, -1, 1, 0, 255));
        int B = (int)Math.Floor(Noise.Remap((float)curl.Z, -1, 1, 0, 255));
        GH_Colour col = new GH_Colour(Color.FromArgb(R, G, B));
        DA.SetData(1, col);
    }

    public override void DrawViewportWires(Grasshopper.Kernel.IGH_PreviewArgs args)
    {
    }

    /// <summary>
    /// Provides an Icon for every component that will be visible in the User Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
        get { return CurlNoise.Properties.Resources
            .CurlVector; }
    }

    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
        // Grasshopper uses this ID to find the component in saved definitions.
        get { return new Guid("4ad179d5-31a9-4e79-a336-4fc3c618c33b"); }
    }
}
}
