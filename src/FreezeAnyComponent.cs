/*
 * Passes a data tree of any type from the Any input to the output, or, while Freeze is true, keeps
 * sending the last tree seen unfrozen. SolveInstance picks the output tree and stores the frozen
 * state, which the overridden ExpireDownStreamObjects reads to hold back downstream expiry while
 * frozen.
 */
namespace Freeze
{
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Data;
    using Grasshopper.Kernel.Types;
    using System;
    using System.Drawing;

    public class FreezeAnyComponent : GH_Component
    {
        private bool gboFreeze = true;

        private GH_Structure<IGH_Goo> gooData = new GH_Structure<IGH_Goo>();

        /// <summary>
        /// Tree sent to the output. It changes only on unfrozen solves, so it stays empty if the
        /// first solve is frozen.
        /// </summary>
        private GH_Structure<IGH_Goo> gooDataOld = new GH_Structure<IGH_Goo>();

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid => new Guid("986c74d5-2afb-404f-8b83-1a8067594b61");

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override Bitmap Icon => Properties.Resources.Freeze;

        public FreezeAnyComponent() : base("Freeze", "Freeze", "Freeze latest Any Type and Value", "CyvaLor", "Control")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddBooleanParameter("Freeze", "Freeze", "Freeze Signal", GH_ParamAccess.item, false);
            pManager.AddGenericParameter("Any", "Any", "Any Object to Freeze", GH_ParamAccess.tree);
            pManager[0].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("Any", "Any", "Any Object depend on Freeze and Any", GH_ParamAccess.tree);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            bool freeze = false;
            // Without a tree on Any, the solve stops before setting the output or the frozen
            // state.
            if (!DA.GetDataTree(1, out gooData))
            {
                return;
            }
            // If nothing is read, freeze stays false and the tree passes through.
            DA.GetData(0, ref freeze);
            // Example: an unfrozen solve with tree A outputs A, and a later solve with tree B and
            // Freeze true still outputs A.
            if (!freeze)
            {
                gooDataOld = gooData;
            }
            else
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Any are Freezed");
            }
            // The frozen state is stored for ExpireDownStreamObjects, which Grasshopper also calls
            // outside SolveInstance.
            gboFreeze = freeze;
            ExpireDownStreamObjects();
            DA.SetDataTree(0, gooDataOld);
        }

        protected override void ExpireDownStreamObjects()
        {
            if (!gboFreeze)
            {
                base.ExpireDownStreamObjects();
            }
        }
    }
}
