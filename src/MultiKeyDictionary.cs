/*
 * Keeps a two-level table where a first key selects an inner dictionary indexed by a second key.
 */
using System.Collections.Generic;

//! <summary>
//! 多主键表
//! </summary>
public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    //! <summary>
    //! 索引器
    //! </summary>
    public new Dictionary<T2, T3> this[T1 key] {
        get {
            // Reading a missing key adds an empty inner dictionary, so a plain read changes Count.
            if (!base.ContainsKey(key)) {
                base.Add(key, new Dictionary<T2, T3>());
            }
            Dictionary<T2, T3> value;
            base.TryGetValue(key, out value);
            return value;
        }
    }
    //! <summary>
    //! 双键检索
    //! </summary>
    public bool ContainsKey(T1 key1, T2 key2) {
        // Unlike the indexer, this check never adds entries; a missing key1 leaves value null.
        Dictionary<T2, T3> value;
        base.TryGetValue(key1, out value);
        if (value == null)
            return false;
        return value.ContainsKey(key2);
    }
}
