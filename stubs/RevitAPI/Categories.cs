// Stand-in for the Revit API (RevitAPI.dll): categories, sub-categories and their line styles.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum GraphicsStyleType
    {
        Projection,
        Cut
    }

    /// <summary>
    /// An RGB colour. Files that also import System.Drawing must write Autodesk.Revit.DB.Color.
    /// </summary>
    public class Color
    {
        public Color(byte red, byte green, byte blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
    }

    /// <summary>
    /// A category or sub-category, with its line colour, line weights and material.
    /// </summary>
    public class Category
    {
        private readonly Dictionary<GraphicsStyleType, int> _lineWeights = new Dictionary<GraphicsStyleType, int>
        {
            [GraphicsStyleType.Projection] = 1,
            [GraphicsStyleType.Cut] = 1
        };

        internal Category(Document document, string name, Category parent)
        {
            Id = document.NewId();
            Name = name;
            Parent = parent;
        }

        public ElementId Id { get; }
        public string Name { get; }
        public Category Parent { get; }
        public CategoryNameMap SubCategories { get; } = new CategoryNameMap();
        public Color LineColor { get; set; } = new Color(0, 0, 0);
        public Material Material { get; set; }

        public int? GetLineWeight(GraphicsStyleType graphicsStyleType)
        {
            return _lineWeights[graphicsStyleType];
        }

        public void SetLineWeight(int lineWeight, GraphicsStyleType graphicsStyleType)
        {
            _lineWeights[graphicsStyleType] = lineWeight;
        }
    }

    public class CategoryNameMap : IEnumerable
    {
        internal readonly List<Category> categories = new List<Category>();

        public int Size => categories.Count;

        public bool Contains(string key)
        {
            return get_Item(key) != null;
        }

        /// <summary>
        /// The category of that name, or null.
        /// </summary>
        public Category get_Item(string key)
        {
            return categories.FirstOrDefault(c => c.Name == key);
        }

        public IEnumerator GetEnumerator()
        {
            return categories.GetEnumerator();
        }
    }

    /// <summary>
    /// The top-level categories of a document. Stand-in: every name is a built-in category, made
    /// the first time it is asked for.
    /// </summary>
    public class Categories : CategoryNameMap
    {
        private readonly Document _document;

        internal Categories(Document document)
        {
            _document = document;
        }

        public new Category get_Item(string key)
        {
            Category category = base.get_Item(key);
            if(category == null)
            {
                categories.Add(category = new Category(_document, key, null));
            }

            return category;
        }

        public Category NewSubcategory(Category parentCategory, string name)
        {
            var subcategory = new Category(_document, name, parentCategory);
            parentCategory.SubCategories.categories.Add(subcategory);
            return subcategory;
        }
    }

    public class Settings
    {
        internal Settings(Document document)
        {
            Categories = new Categories(document);
        }

        public Categories Categories { get; }
    }
}
