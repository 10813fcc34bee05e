// Stand-in for the Revit API (RevitAPI.dll): the shared parameter file, read and written in
// Revit's tab-separated text format.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// The definition of a shared parameter in a shared parameter file.
    /// </summary>
    public class ExternalDefinition : Definition
    {
        internal ExternalDefinition(DefinitionGroup ownerGroup, ExternalDefinitionCreationOptions options)
            : base(options.Name, options.Type, new ForgeTypeId())
        {
            OwnerGroup = ownerGroup;
            GUID = options.GUID;
            Description = options.Description;
            Visible = options.Visible;
        }

        public Guid GUID { get; }
        public DefinitionGroup OwnerGroup { get; }
        public string Description { get; }
        public bool Visible { get; }
    }

    public class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ForgeTypeId dataType)
        {
            Name = name;
            Type = dataType;
        }

        public string Name { get; set; }
        public ForgeTypeId Type { get; set; }
        public Guid GUID { get; set; }
        public string Description { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
    }

    public class Definitions : IEnumerable<Definition>
    {
        private readonly List<ExternalDefinition> _definitions = new List<ExternalDefinition>();
        private readonly DefinitionGroup _group;

        internal Definitions(DefinitionGroup group)
        {
            _group = group;
        }

        public int Size => _definitions.Count;

        public Definition get_Item(string name)
        {
            return _definitions.FirstOrDefault(d => d.Name == name);
        }

        /// <summary>
        /// Adds the definition (with a new GUID when none is given) and writes the file.
        /// </summary>
        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            Definition definition = Add(options);
            _group.file.Write();
            return definition;
        }

        internal ExternalDefinition Add(ExternalDefinitionCreationOptions options)
        {
            if(options.GUID == Guid.Empty)
            {
                options.GUID = Guid.NewGuid();
            }

            var definition = new ExternalDefinition(_group, options);
            _definitions.Add(definition);
            return definition;
        }

        public IEnumerator<Definition> GetEnumerator()
        {
            return _definitions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class DefinitionGroup
    {
        internal readonly DefinitionFile file;

        internal DefinitionGroup(DefinitionFile file, string name)
        {
            this.file = file;
            Name = name;
            Definitions = new Definitions(this);
        }

        public string Name { get; }
        public Definitions Definitions { get; }
    }

    public class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        internal readonly List<DefinitionGroup> groups = new List<DefinitionGroup>();
        private readonly DefinitionFile _file;

        internal DefinitionGroups(DefinitionFile file)
        {
            _file = file;
        }

        public int Size => groups.Count;

        public DefinitionGroup get_Item(string name)
        {
            return groups.FirstOrDefault(g => g.Name == name);
        }

        public DefinitionGroup Create(string name)
        {
            var group = new DefinitionGroup(_file, name);
            groups.Add(group);
            _file.Write();
            return group;
        }

        public IEnumerator<DefinitionGroup> GetEnumerator()
        {
            return groups.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A shared parameter file. The data type column holds the spec name in upper case (LENGTH,
    /// TEXT, INTEGER, YESNO, ...).
    /// </summary>
    public class DefinitionFile
    {
        internal DefinitionFile(string filename)
        {
            Filename = filename;
            Groups = new DefinitionGroups(this);
            var groupsById = new Dictionary<string, DefinitionGroup>();
            foreach(string[] cells in File.ReadAllLines(filename).Select(l => l.Split('\t')))
            {
                if(cells[0] == "GROUP")
                {
                    Groups.groups.Add(groupsById[cells[1]] = new DefinitionGroup(this, cells[2]));
                }
                else if(cells[0] == "PARAM")
                {
                    groupsById[cells[5]].Definitions.Add(new ExternalDefinitionCreationOptions(cells[2], new ForgeTypeId("spec:" + cells[3].ToLowerInvariant()))
                    {
                        GUID = new Guid(cells[1]),
                        Visible = cells[6] == "1",
                        Description = cells[7]
                    });
                }
            }
        }

        public string Filename { get; }
        public DefinitionGroups Groups { get; }

        internal void Write()
        {
            var lines = new List<string>
            {
                "# This is a Revit shared parameter file.",
                "# Do not edit manually.",
                "*META\tVERSION\tMINVERSION",
                "META\t2\t1",
                "*GROUP\tID\tNAME"
            };
            lines.AddRange(Groups.groups.Select((g, i) => "GROUP\t" + (i + 1) + "\t" + g.Name));
            lines.Add("*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE\tDESCRIPTION\tUSERMODIFIABLE\tHIDEWHENNOVALUE");
            lines.AddRange(Groups.groups.SelectMany((g, i) => g.Definitions.Cast<ExternalDefinition>().Select(d =>
                string.Join("\t", "PARAM", d.GUID.ToString(), d.Name, d.GetDataType().TypeId.Substring("spec:".Length).ToUpperInvariant(), "", i + 1, d.Visible ? 1 : 0, d.Description, 1, 0))));
            File.WriteAllLines(Filename, lines);
        }
    }
}
