/*
 * Keeps a list of pairs linking a related Revit element to an inserted one; pairs are added
 * through AddItem and removed by matching the inserted element's UniqueId.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace NorvaNix.ElementExtentions.StorageClasses
{
    public class InsertedElementData
    {
        public List<InsertedElementDataItem> Items;

        public InsertedElementData()
        {
            Items = new List<InsertedElementDataItem>();
        }

        public InsertedElementDataItem AddItem(Element RelatedElement, Element InsertedElement)
        {
            InsertedElementDataItem i = new InsertedElementDataItem();
            i.RelatedElement = RelatedElement;
            i.InsertedElement = InsertedElement;
            // Goes through the other overload so that a nulled Items list is rebuilt before
            // adding.
            this.AddItem(i);
            return i;

        }

        public void AddItem(InsertedElementDataItem item)
        {
            if (Items == null)
            {
                Items = new List<InsertedElementDataItem>();
            }
            Items.Add(item);

        }
        public void Delete(Element Inserted)
        {
            if (Items is not null)
            {
                foreach (var item in Items)
                {
                    if (item.InsertedElement.UniqueId == Inserted.UniqueId)
                    {
                        // Returning right after Remove ends the foreach before the changed list is
                        // enumerated again, which would throw; only the first match is removed.
                        Items.Remove(item);
                        return;
                    }
                }
            }
        }

    }

}
