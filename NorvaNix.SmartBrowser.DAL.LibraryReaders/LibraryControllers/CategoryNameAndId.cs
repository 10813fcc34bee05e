/*
 * Pairs a category name with a numeric id; equality and hashing use only the id, so two instances
 * with the same id but different names match in sets and dictionaries.
 */
using System;

namespace NorvaNix.SmartBrowser.DAL.LibraryReaders.LibraryControllers
{
    public class CategoryNameAndId : IEquatable<CategoryNameAndId>
    {
        public string Name { get; set; }
        public long Id { get; set; }=-1;

        public CategoryNameAndId( string name, long id)
        {
            Name = name;
            Id = id;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CategoryNameAndId);
        }

        public bool Equals(CategoryNameAndId other)
        {
            // A null other gives a null other?.Id, and a long compared with null is false, so no
            // instance equals null.
            return Id == other?.Id;
        }
      

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
