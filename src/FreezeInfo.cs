/*
 * Supplies the Grasshopper plug-in's assembly metadata: its name, identifying Guid, no icon, and
 * empty description and author fields.
 */
namespace Freeze
{
    using Grasshopper.Kernel;
    using System;
    using System.Drawing;

    public class FreezeInfo : GH_AssemblyInfo
    {
        public override string Name => "Freeze";

        public override Bitmap Icon => null;

        public override string Description => "";

        public override Guid Id => new Guid("14313527-7d6b-4291-b5c4-3065e13b7188");

        public override string AuthorName => "";

        public override string AuthorContact => "";
    }
}
