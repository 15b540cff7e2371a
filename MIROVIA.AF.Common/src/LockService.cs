/*
 * Keeps in-memory, time-limited claims on an item named by a type and an id, in one process-wide
 * table reached through Instance. Lock grants a claim if none is held or the held one has outlived
 * its duration. Free drops a claim and sweeps out every other expired one, so stale entries leave
 * when retaken or on the next Free.
 */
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

        /// <summary>
        /// A claim lasts 60 seconds when no duration is given.
        /// </summary>
        public bool Lock(string type, string id)
        {
            return this.Lock(type, id, 60);
        }
        // The table is shared by all threads: Lock and Free run one at a time.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public bool Lock(string type, string id, int sec)
        {
            lockitem item = new lockitem();
            item.Id = id;
            item.Type = type;
            item.Seconds = sec;
            item.Start = DateTime.Now;

            // The key is the plain concatenation of type and id: "Order" and "42" give "Order42".
            string key = item.Type + item.Id;
            if (_Locks.ContainsKey(key))
            {
                lockitem held = (lockitem)_Locks[key];
                // A claim expires once the elapsed seconds reach its duration. One taken for 60
                // seconds at 10:00:00 makes a second Lock fail at 10:00:59 and succeed at
                // 10:01:00.
                if ((DateTime.Now - held.Start).TotalSeconds < held.Seconds)
                {
                    return false;
                }
                else
                {
                    _Locks.Remove(key);
                }
            }
            _Locks.Add(key, item);
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void Free(string type, string id)
        {
            string key = type + id;
            if (_Locks.ContainsKey(key))
            {
                _Locks.Remove(key);
            }
            // Expired keys are gathered first and removed afterwards, since a Hashtable cannot be
            // changed while it is being enumerated.
            List<string> expired = new List<string>();
            foreach (lockitem item in _Locks.Values)
            {
                string itemKey = item.Type + item.Id;
                if ((DateTime.Now - item.Start).TotalSeconds >= item.Seconds)
                {
                    expired.Add(itemKey);
                }
            }
            foreach (string expiredKey in expired)
            {
                _Locks.Remove(expiredKey);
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
