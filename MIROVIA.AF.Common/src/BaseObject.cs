using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;


namespace MIROVIA.AF.Common
{
    /// <summary>
    /// Clone needs a public parameterless constructor and copies only public instance fields.
    /// </summary>
    public abstract class BaseObject : System.ICloneable
    {
        public object Clone()
        {
            object o = Activator.CreateInstance(GetType());

            // Both field arrays come from the same runtime type, so fis[i] is paired with the i-th
            // source field.
            FieldInfo[] fis = o.GetType().GetFields();
            int i = 0;



            foreach (FieldInfo fi in GetType().GetFields())
            {
                // Cloneable field values are cloned; anything else is copied as a reference and
                // stays shared with the source.
                Type t = fi.FieldType.GetInterface("ICloneable", true);
                if (t != null)
                {
                    ICloneable cloneableObject = (ICloneable)fi.GetValue(this);
                    fis[i].SetValue(o, cloneableObject == null ? null : cloneableObject.Clone());
                }
                else
                {
                    fis[i].SetValue(o, fi.GetValue(this));
                }

                // For collections, cloneable elements in the copied value are then replaced in
                // place: by position in lists, by key in dictionaries. Non-cloneable elements keep
                // their references. A collection still shared with the source is copied first.
                t = fi.FieldType.GetInterface("IEnumerable", true);
                if (t != null && fi.GetValue(this) != null)
                {
                    IEnumerable oldValue = (IEnumerable)fi.GetValue(this);
                    Type UL = fis[i].FieldType.GetInterface("IList", true);
                    Type UD = fis[i].FieldType.GetInterface("IDictionary", true);
                    int j = 0;
                    if (UL != null)
                    {
                        IList li = ((IList)fis[i].GetValue(o));
                        if (li == oldValue)
                        {
                            li = (IList)Activator.CreateInstance(li.GetType(), oldValue);
                            fis[i].SetValue(o, li);
                        }
                        foreach (object oldo in oldValue)
                        {
                            t = oldo.GetType().GetInterface("ICloneable", true);
                            if (t != null)
                            {
                                ICloneable cloneableObject = (ICloneable)oldo;
                                li[j] = cloneableObject.Clone();
                            }
                            j++;
                        }
                    }
                    else if (UD != null)
                    {
                        IDictionary di = ((IDictionary)fis[i].GetValue(o));
                        if (di == oldValue)
                        {
                            di = (IDictionary)Activator.CreateInstance(di.GetType(), oldValue);
                            fis[i].SetValue(o, di);
                        }
                        j = 0;
                        foreach (DictionaryEntry oldo in (IDictionary)oldValue)
                        {
                            t = oldo.Value.GetType().GetInterface("ICloneable", true);
                            if (t != null)
                            {
                                ICloneable cloneableObject = (ICloneable)oldo.Value;
                                di[oldo.Key] = cloneableObject.Clone();
                            }
                            j++;
                        }
                    }
                }
                i++;
            }


            return o;
        }
    }
}
