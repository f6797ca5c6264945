/*
 * Copies a dictionary with the same capacity and key comparer, storing a Clone of each value and
 * reusing keys as they are. How deep each copy goes depends on the value type's Clone, and a null
 * value throws.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace CommLibrary
{
    public static class clDictionaryClone
    {
        public static Dictionary<TKey, TValue> CloneDictionaryCloningValues<TKey, TValue>(Dictionary<TKey, TValue> original) where TValue : ICloneable
        {
            Dictionary<TKey, TValue> ret = new Dictionary<TKey, TValue>(original.Count,
                                                                        original.Comparer);

            foreach (KeyValuePair<TKey, TValue> entry in original)
            {
                ret.Add(entry.Key, (TValue)entry.Value.Clone());
            }

            return ret;

        }
    }
}
