namespace Freeze.Tests
{
    using Grasshopper.Kernel;
    using System;
    using System.Linq;
    using Xunit;

    public class LoadTests
    {
        [Fact]
        public void HostFindsInfoAndBothComponents()
        {
            var types = typeof(FreezeInfo).Assembly.GetExportedTypes();
            var info = (GH_AssemblyInfo)Activator.CreateInstance(types.Single(typeof(GH_AssemblyInfo).IsAssignableFrom));
            Assert.Equal("Freeze", info.Name);
            Assert.Equal(new Guid("14313527-7d6b-4291-b5c4-3065e13b7188"), info.Id);
            var components = types.Where(typeof(GH_Component).IsAssignableFrom).Select(type => (GH_Component)Activator.CreateInstance(type));
            Assert.Equal(new[] { "CyvaLor > Control > Freeze 24x24", "CyvaLor > Control > Freeze UnFreeze 24x24" },
                components.Select(c => $"{c.Category} > {c.SubCategory} > {c.Name} {c.Icon_24x24.Width}x{c.Icon_24x24.Height}").OrderBy(s => s));
        }
    }
}
