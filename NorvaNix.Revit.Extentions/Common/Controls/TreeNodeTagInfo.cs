/*
 * Holds a category id, a type id, an optional family id and a preview bitmap. One constructor
 * fills the category-and-type case and the other also takes a family; every value can be replaced
 * later through its property.
 */
using System.Drawing;
using Autodesk.Revit.DB;

namespace NorvaNix.Revit.Extentions.Common.Controls
{
    public class TreeNodeTagInfo
    {
        private ElementId _categoryId;
        private System.Drawing.Bitmap _previewImage;
        private ElementId _typeId;
        /// <summary>
        /// The category-and-type constructor never sets this field, so it stays null there; check
        /// FamilyId before using it.
        /// </summary>
        private ElementId _familyId;

        /// <summary>
        /// No constructor sets this flag and nothing here ties it to PreviewImage, so it starts
        /// false even when the image is null.
        /// </summary>
        public bool NoImage { get; set; }

        /// <summary>
        /// Конструктор для категории - типа
        /// </summary>
        public TreeNodeTagInfo(ElementId catId, ElementId typeId, Bitmap image)
        {
            _categoryId = catId;
            _typeId = typeId;
            _previewImage = image;
        }

        /// <summary>
        /// Конструктор для категории - семейства - типа
        /// </summary>
        public TreeNodeTagInfo(ElementId catId, ElementId famId, ElementId typeId, Bitmap image)
        {
            _categoryId = catId;
            _typeId = typeId;
            _familyId = famId;
            _previewImage = image;
        }

        public ElementId TypeId
        {
            get => _typeId;
            set => _typeId = value;
        }

        public ElementId FamilyId
        {
            get => _familyId;
            set => _familyId = value;
        }

        public System.Drawing.Bitmap PreviewImage
        {
            get => _previewImage;
            set => _previewImage = value;
        }

        public ElementId CategoryId
        {
            get => _categoryId;
            set => _categoryId = value;
        }
    }
}
