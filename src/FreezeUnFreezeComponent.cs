/*
 * Passes a data tree of any type to the output unless frozen, then repeats the last tree seen
 * unfrozen. Frozen state is stored in a field that the ExpireDownStreamObjects override reads to
 * stop expiring downstream objects while frozen.
 */
namespace Freeze
{
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Data;
    using Grasshopper.Kernel.Types;
    using System;
    using System.Drawing;

    public class FreezeUnFreezeComponent : GH_Component
    {
        /// <summary>
        /// Starts true, so downstream expiry is held back until a solve passes data through.
        /// </summary>
        private bool gboFreeze = true;

        private GH_Structure<IGH_Goo> gooData = new GH_Structure<IGH_Goo>();

        private GH_Structure<IGH_Goo> gooDataOld = new GH_Structure<IGH_Goo>();

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override Bitmap Icon => Properties.Resources.Freeze;

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid => new Guid("56075487-6e4a-48ae-9887-2da9d9048614");

        public FreezeUnFreezeComponent() : base("Freeze UnFreeze", "Freeze UnFreeze", "Freeze with UnFreeze latest Any value", "CyvaLor", "Control")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddBooleanParameter("Freeze", "Freeze", "Freeze Signal", GH_ParamAccess.item, false);
            pManager.AddBooleanParameter("UnFreeze", "UnFreeze", "UnFreeze Signal", GH_ParamAccess.item, true);
            pManager.AddGenericParameter("Any", "Any", "Any Object to Freeze", GH_ParamAccess.tree);
            pManager[0].Optional = true;
            pManager[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("Any", "Any", "Any output depend on Freeze and UnFreeze", GH_ParamAccess.tree);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            bool freeze = false;
            bool unFreeze = true;
            // With no tree on Any, the solve returns without touching the output or the frozen
            // state.
            if (!DA.GetDataTree(2, out gooData))
            {
                return;
            }
            // The non-short-circuit operators make both GetData calls run, and a missing input
            // counts like its default. Only Freeze false with UnFreeze true passes data through.
            // Freeze true with UnFreeze true, or Freeze false with UnFreeze false, both freeze.
            if ((!DA.GetData(0, ref freeze) | !freeze) & (!DA.GetData(1, ref unFreeze) | unFreeze))
            {
                gboFreeze = false;
                // This is the only place the output tree is replaced. Frozen solves keep the
                // earlier one.
                gooDataOld = gooData;
            }
            else
            {
                gboFreeze = true;
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Any are Freezed");
            }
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
