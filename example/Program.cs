/*
 * Acts as a console host for a plug-in assembly: after listing it, each input line is split on
 * semicolons. The first field names a component, and each later field feeds one input in order as
 * comma-separated items. The component is then expired and solved, and its first output, its
 * expiry flag and its messages are printed.
 */
namespace Freeze.Example
{
    using Grasshopper.Kernel;
    using System;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Does the host's part: loads the plug-in file given, lists it, then runs a component for each
    /// line of standard input.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var types = Assembly.LoadFrom(args[0]).GetExportedTypes();
            // Single throws unless exactly one exported type is assignable to GH_AssemblyInfo.
            var info = (GH_AssemblyInfo)Activator.CreateInstance(types.Single(typeof(GH_AssemblyInfo).IsAssignableFrom));
            Console.WriteLine($"{info.Name} {info.Id}");
            // Components are created once, so each keeps its state across all later input lines.
            var components = types.Where(typeof(GH_Component).IsAssignableFrom).Select(type => (GH_Component)Activator.CreateInstance(type)).ToList();
            foreach (var component in components)
            {
                Console.WriteLine($"{component.Category} > {component.SubCategory} > {component.Name}: {component.Exposure}, icon {component.Icon_24x24.Size}");
            }
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var fields = line.Split(';');
                var name = fields[0].Trim();
                var component = components.FirstOrDefault(candidate => candidate.Name == name);
                if (component == null)
                {
                    Console.WriteLine($"No component named {name}");
                    continue;
                }
                for (int i = 0; i < component.Inputs.Count; i++)
                {
                    // A missing field becomes an empty string, so that input gets no items; for
                    // example, "Freeze; ; a, b" leaves input 0 empty and gives input 1 "a" and
                    // "b".
                    var items = (fields.ElementAtOrDefault(i + 1) ?? "").Split(',').Select(item => item.Trim()).Where(item => item != "");
                    // Items that parse as true or false become bools; all others stay strings.
                    component.Inputs[i].SetData(items.Select(item => bool.TryParse(item, out var flag) ? flag : (object)item));
                }
                // ExpireSolution clears DownstreamExpired first, so the printed flag reflects only
                // this line.
                component.ExpireSolution();
                component.Solve();
                Console.WriteLine($"{component.Name}: [{component.Outputs[0].Data}], downstream expired: {component.DownstreamExpired}");
                component.Messages.ForEach(message => Console.WriteLine("  " + message));
            }
        }
    }
}
