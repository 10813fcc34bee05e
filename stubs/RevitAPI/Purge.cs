// Stand-in for the Revit API (RevitAPI.dll): the elements a purge deletes.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>
        /// The elements that Purge Unused would delete. Stand-in: the families loaded into the
        /// document (nothing places an instance of them) and the materials that no category or
        /// sub-category and no parameter value names; the categories given are not looked at.
        /// </summary>
        public ISet<ElementId> GetUnusedElements(ISet<ElementId> categories)
        {
            var used = Settings.Categories.categories.SelectMany(c => c.SubCategories.categories.Append(c)).Select(c => c.Material?.Id)
                .Concat((FamilyManager?.types ?? new List<FamilyType>()).SelectMany(t => t.values.Values))
                .Concat(_elements.SelectMany(e => e.parameters).Select(p => p.value))
                .OfType<ElementId>().ToList();
            return new HashSet<ElementId>(_elements.Where(e => e is Material && !used.Contains(e.Id) || e is Family && e != OwnerFamily).Select(e => e.Id));
        }
    }
}
