/*
 * Stores data about one family type: its file path, family and type names with rename flags,
 * category settings and its current type parameters. The indexer looks up a parameter from that
 * list by name.
 */
using System.Collections.Generic;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.Utilities;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager
{
    public class FamilyTypeInfo
    {
        public string    filePath;
        public string    typeName;
        public string    familyName;
        public bool      renamedFamily;
        public bool      renamedType;
        public bool      changeCategory;
        public bool      createSubcategories;
        public string    CategoryName;
        /// <summary>
        /// Neither constructor sets this, so it stays -1 until assigned directly, as do
        /// CategoryName and createSubcategories.
        /// </summary>
        public long      CategoryId = -1;
        
        public List<ParameterData> typeParamsCurrent;

        public FamilyTypeInfo()
        {
            
        }
        /// <summary>
        /// The fileName argument is stored in filePath.
        /// </summary>
        public FamilyTypeInfo(string fileName, string familyName, bool renamedFamily, string typeName, bool renamedType, List<ParameterData> typeParamsCurrent, bool changeCategory)
        {
            this.filePath = fileName;
            this.familyName = familyName;
            this.typeName = typeName;
            this.typeParamsCurrent = typeParamsCurrent;
            this.renamedFamily = renamedFamily;
            this.renamedType = renamedType;
            this.changeCategory = changeCategory;
        }


        public ParameterData this[string name]
        {
            get
            {
                // Skips the search when CollectionUtils reports the list null or empty, returning
                // null instead.
                if (!CollectionUtils.IsNullOrEmptyIList(typeParamsCurrent))
                {
                    // List.Find returns the first parameter whose name equals name exactly,
                    // case-sensitively, or null when none matches.
                    return typeParamsCurrent.Find(x => x.ParameterName == name);
                }
                return null;
            }
        }
    }
}
