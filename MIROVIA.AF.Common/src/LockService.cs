using System;
using System.Collections;
using System.Collections.Generic;

namespace MIROVIA.AF.Common
{
    public class LockService
    {
        static LockService _instance = null;
        Hashtable _Locks;

        public static LockService Instance()
        {
            if (_instance == null)
            {
                _instance = new LockService();
            }
            return _instance;
        }
        private LockService()
        {
            _Locks = new Hashtable();
        }

        public bool Lock(string type, string id)
        {
            // Default hold is 60 seconds.
            return this.Lock(type, id, 60);
        }
        // The table is shared by all threads: Lock and Free run one at a time.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public bool Lock(string type, string id, int sec)
        {
            lockitem l = new lockitem();
            l.Id = id;
            l.Type = type;
            l.Seconds = sec;
            l.Start = DateTime.Now;

            // Type and id are joined with no separator, so ("ab","c") and ("a","bc") share one
            // lock.
            string index = l.Type + l.Id;
            if (_Locks.ContainsKey(index))
            {
                lockitem ll = (lockitem)_Locks[index];
                // An entry younger than its own Seconds refuses the caller; an older one is
                // replaced, so locks lapse even without Free.
                if ((DateTime.Now - ll.Start).TotalSeconds < ll.Seconds)
                {
                    return false;
                }
                else
                {
                    _Locks.Remove(index);
                }
            }
            _Locks.Add(index, l);
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void Free(string type, string id)
        {
            string index = type + id;
            if (_Locks.ContainsKey(index))
            {
                _Locks.Remove(index);
            }
            // Free also sweeps every expired entry, the only place other keys' stale locks are
            // removed.
            List<string> expired = new List<string>();
            foreach (lockitem o in _Locks.Values)
            {
                lockitem ll = (lockitem)o;
                string index2 = ll.Type + ll.Id;
                TimeSpan t = (DateTime.Now - ll.Start);
                if (t.TotalSeconds >= ll.Seconds)
                {
                    expired.Add(index2);
                }
            }
            // Removal waits until after enumeration because a Hashtable cannot change while its
            // Values are being iterated.
            foreach (string index2 in expired)
            {
                _Locks.Remove(index2);
            }
        }


    }
    public class lockitem
    {
        public string Id;
        public int Seconds;
        public DateTime Start;
        public string Type;
    }
}
