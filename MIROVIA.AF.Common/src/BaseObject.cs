/*
 * Produces a member-wise copy of any derived object through reflection. A new instance of the
 * runtime type is created, then every public field is copied across, and values whose declared
 * type is cloneable are cloned rather than shared. List and dictionary fields get a second pass
 * that clones their cloneable elements. Non-public fields are not visited and keep what the
 * parameterless constructor gives them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;


namespace MIROVIA.AF.Common
{
    public abstract class BaseObject : System.ICloneable
    {
        public object Clone()
        {
            // The derived type needs a public parameterless constructor, and the new instance
            // starts from that constructor's state before any field is set.
            object clone = Activator.CreateInstance(GetType());

            // Both field arrays come from the same runtime type, so cloneFields[i] is paired with the
            // i-th source field.
            FieldInfo[] cloneFields = clone.GetType().GetFields();
            int i = 0;



            foreach (FieldInfo fi in GetType().GetFields())
            {
                // The test uses the declared field type, not the value: a field declared as object
                // that holds a cloneable value is copied by reference here.
                Type t = fi.FieldType.GetInterface("ICloneable", true);
                if (t != null)
                {
                    ICloneable cloneableObject = (ICloneable)fi.GetValue(this);
                    cloneFields[i].SetValue(clone, cloneableObject == null ? null : cloneableObject.Clone());
                }
                else
                {
                    cloneFields[i].SetValue(clone, fi.GetValue(this));
                }

                // For collections, cloneable elements in the copied value are then replaced in
                // place: by position in lists, by key in dictionaries. Non-cloneable elements keep
                // their references. A collection still shared with the source is copied first.
                t = fi.FieldType.GetInterface("IEnumerable", true);
                // Strings are enumerable but are neither lists nor dictionaries, so they pass this
                // check and stay as copied above.
                if (t != null && fi.GetValue(this) != null)
                {
                    IEnumerable oldValue = (IEnumerable)fi.GetValue(this);
                    Type listInterface = cloneFields[i].FieldType.GetInterface("IList", true);
                    Type dictionaryInterface = cloneFields[i].FieldType.GetInterface("IDictionary", true);
                    int j = 0;
                    if (listInterface != null)
                    {
                        IList list = ((IList)cloneFields[i].GetValue(clone));
                        if (list == oldValue)
                        {
                            // A List<Foo> field, for example, is not itself cloneable, so its
                            // reference was copied. Here a new list is built from the source
                            // elements, which needs a constructor that takes the old collection.
                            // Arrays were already copied by Clone and skip this step.
                            list = (IList)Activator.CreateInstance(list.GetType(), oldValue);
                            cloneFields[i].SetValue(clone, list);
                        }
                        foreach (object oldItem in oldValue)
                        {
                            // Each element must be non-null, since its runtime type is read.
                            // Replacing by index relies on the copy keeping the source's order.
                            t = oldItem.GetType().GetInterface("ICloneable", true);
                            if (t != null)
                            {
                                ICloneable cloneableObject = (ICloneable)oldItem;
                                list[j] = cloneableObject.Clone();
                            }
                            j++;
                        }
                    }
                    else if (dictionaryInterface != null)
                    {
                        IDictionary dictionary = ((IDictionary)cloneFields[i].GetValue(clone));
                        if (dictionary == oldValue)
                        {
                            dictionary = (IDictionary)Activator.CreateInstance(dictionary.GetType(), oldValue);
                            cloneFields[i].SetValue(clone, dictionary);
                        }
                        j = 0;
                        foreach (DictionaryEntry oldEntry in (IDictionary)oldValue)
                        {
                            t = oldEntry.Value.GetType().GetInterface("ICloneable", true);
                            if (t != null)
                            {
                                ICloneable cloneableObject = (ICloneable)oldEntry.Value;
                                dictionary[oldEntry.Key] = cloneableObject.Clone();
                            }
                            j++;
                        }
                    }
                }
                i++;
            }


            return clone;
        }
    }
}
