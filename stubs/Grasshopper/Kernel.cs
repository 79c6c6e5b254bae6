// A plain stand-in for the Grasshopper SDK: only what the Freeze plug-in calls, and what a host
// needs to create, feed, expire and solve its components. It is not Grasshopper.
namespace Grasshopper.Kernel
{
    using Grasshopper.Kernel.Data;
    using Grasshopper.Kernel.Types;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    public enum GH_Exposure { primary }

    public enum GH_ParamAccess { item, tree }

    public enum GH_RuntimeMessageLevel { Warning }

    public abstract class GH_AssemblyInfo
    {
        public abstract string Name { get; }

        public abstract Bitmap Icon { get; }

        public abstract string Description { get; }

        public abstract Guid Id { get; }

        public abstract string AuthorName { get; }

        public abstract string AuthorContact { get; }
    }

    public class GH_Param
    {
        public string Name;

        public bool Optional;

        public GH_Structure<IGH_Goo> Data = new GH_Structure<IGH_Goo>();

        public void SetData(IEnumerable<object> items)
        {
            Data = new GH_Structure<IGH_Goo>();
            foreach (var item in items)
            {
                Data.Append(new GH_ObjectWrapper(item), 0);
            }
        }
    }

    public class GH_OutputParamManager : List<GH_Param>
    {
        public void AddGenericParameter(string name, string nickname, string description, GH_ParamAccess access)
        {
            // Nickname, description and access are ignored here, whereas Grasshopper keeps them on
            // the new parameter.
            Add(new GH_Param { Name = name });
        }
    }

    public class GH_InputParamManager : GH_OutputParamManager
    {
        public void AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access, bool @default)
        {
            Add(new GH_Param { Name = name });
            this.Last().SetData(new object[] { @default });
        }
    }

    public interface IGH_DataAccess
    {
        bool GetData<T>(int index, ref T destination);

        bool GetDataTree(int index, out GH_Structure<IGH_Goo> tree);

        bool SetDataTree(int index, GH_Structure<IGH_Goo> tree);
    }

    public abstract class GH_Component : IGH_DataAccess
    {
        protected GH_Component(string name, string nickname, string description, string category, string subCategory)
        {
            Name = name;
            Category = category;
            SubCategory = subCategory;
            RegisterInputParams(Inputs);
            RegisterOutputParams(Outputs);
        }

        public string Name { get; }

        public string Category { get; }

        public string SubCategory { get; }

        public abstract Guid ComponentGuid { get; }

        public abstract GH_Exposure Exposure { get; }

        protected abstract Bitmap Icon { get; }

        public Bitmap Icon_24x24 => Icon;

        public GH_InputParamManager Inputs { get; } = new GH_InputParamManager();

        public GH_OutputParamManager Outputs { get; } = new GH_OutputParamManager();

        public List<string> Messages { get; } = new List<string>();

        public bool DownstreamExpired { get; private set; }

        protected abstract void RegisterInputParams(GH_InputParamManager pManager);

        protected abstract void RegisterOutputParams(GH_OutputParamManager pManager);

        protected abstract void SolveInstance(IGH_DataAccess DA);

        public void AddRuntimeMessage(GH_RuntimeMessageLevel level, string text) => Messages.Add(level + ": " + text);

        public void ExpireSolution()
        {
            DownstreamExpired = false;
            ExpireDownStreamObjects();
        }

        /// <summary>
        /// In this stub it only sets a flag, whereas in Grasshopper it expires the connected
        /// downstream objects.
        /// </summary>
        protected virtual void ExpireDownStreamObjects() => DownstreamExpired = true;

        public void Solve()
        {
            Messages.Clear();
            Outputs.ForEach(param => param.Data = new GH_Structure<IGH_Goo>());
            SolveInstance(this);
        }

        bool IGH_DataAccess.GetData<T>(int index, ref T destination)
        {
            // Only a first stored value already of type T is returned here, whereas Grasshopper
            // also tries to convert the goo to T.
            if (Inputs[index].Data.AllData.FirstOrDefault()?.Value is T value)
            {
                destination = value;
                return true;
            }
            return false;
        }

        bool IGH_DataAccess.GetDataTree(int index, out GH_Structure<IGH_Goo> tree)
        {
            tree = Inputs[index].Data;
            return tree.AllData.Any();
        }

        bool IGH_DataAccess.SetDataTree(int index, GH_Structure<IGH_Goo> tree)
        {
            Outputs[index].Data = tree;
            return true;
        }
    }
}

namespace Grasshopper.Kernel.Types
{
    public interface IGH_Goo
    {
        object Value { get; }
    }

    public class GH_ObjectWrapper : IGH_Goo
    {
        public GH_ObjectWrapper(object value) => Value = value;

        public object Value { get; }

        public override string ToString() => Value.ToString();
    }
}

namespace Grasshopper.Kernel.Data
{
    using Grasshopper.Kernel.Types;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Branches are keyed by an int here, whereas Grasshopper's GH_Structure keys them by GH_Path.
    /// </summary>
    public class GH_Structure<T> : SortedDictionary<int, List<T>> where T : IGH_Goo
    {
        public IEnumerable<T> AllData => Values.SelectMany(branch => branch);

        public void Append(T data, int path)
        {
            if (!ContainsKey(path))
            {
                this[path] = new List<T>();
            }
            this[path].Add(data);
        }

        public override string ToString() => string.Join(" ", this.Select(branch => $"{{{branch.Key}}} {string.Join(", ", branch.Value)}"));
    }
}
