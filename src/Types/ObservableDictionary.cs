/*
 * Wraps a private Dictionary and forwards every IDictionary member to it, raising
 * DictionaryChanged with empty EventArgs after each successful mutation, so subscribers see the
 * new state. Lookups, enumeration and Contains never raise the event.
 */
using System;
using System.Collections.Generic;

namespace Utility.Types {

  public class ObservableDictionary<T1,T2> : IDictionary<T1,T2> {

    private readonly Dictionary<T1,T2> _dict;

    public event EventHandler DictionaryChanged;


    public ObservableDictionary() 
      => _dict = new Dictionary<T1,T2>();

    /// <summary>
    /// Copies the given entries, so later changes to the source dictionary are not seen here and
    /// raise no event.
    /// </summary>
    public ObservableDictionary(IDictionary<T1,T2> dictionary) 
      => _dict = new Dictionary<T1,T2>(dictionary);


    /// <summary> Returns the enumerator for the underlying Dictionary </summary>
    public IEnumerator<KeyValuePair<T1,T2>> GetEnumerator() 
      => _dict.GetEnumerator();
    
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
      => GetEnumerator();
    
    public void Add(KeyValuePair<T1, T2> item) {
      // Dictionary.Add throws on a duplicate key before the event line is reached, so a failed add
      // raises nothing.
      _dict.Add(item.Key, item.Value);

      OnDictionaryChanged();
    }

    public void Clear() {
      _dict.Clear();

      // Raised even when the dictionary was already empty.
      OnDictionaryChanged();
    }

    /// <summary> Calls ICollection.Contains() on the backing Dictionary </summary>
    public bool Contains(KeyValuePair<T1, T2> item) 
      => ((ICollection<KeyValuePair<T1, T2>>)_dict).Contains(item);
    
    public void CopyTo(KeyValuePair<T1, T2>[] array, int arrayIndex) 
      => ((ICollection<KeyValuePair<T1, T2>>)_dict).CopyTo(array, arrayIndex);
    
    public bool Remove(KeyValuePair<T1, T2> item) {
      // Through ICollection the pair is removed only when both key and value match; a matching key
      // with another value returns false and raises no event.
      var result = ((ICollection<KeyValuePair<T1, T2>>)_dict).Remove(item);

      if (result) OnDictionaryChanged();
      
      return result;
    }

    public int Count => _dict.Count;

    /// <summary> Always returns false as no collections are read-only </summary>
    public bool IsReadOnly => ((ICollection<KeyValuePair<T1, T2>>)_dict).IsReadOnly;


    /// <summary> Returns true if key is found in the backing dictionary </summary>
    public bool ContainsKey(T1 key) => _dict.ContainsKey(key);

    public void Add(T1 key, T2 value) {
      _dict.Add(key, value);

      OnDictionaryChanged();
    }

    public bool Remove(T1 key) {
      var result = _dict.Remove(key);

      if (result) OnDictionaryChanged();

      return result;
    }

    public bool TryGetValue(T1 key, out T2 value) 
      => _dict.TryGetValue(key, out value);

    public T2 this[T1 key] {
      get {
        // Explicit check so a missing key throws with this message.
        if (_dict.ContainsKey(key) is false)
          throw new KeyNotFoundException("No key to lookup.");

        return _dict[key];
      }
      set {
        _dict[key] = value;

        // Raised for inserts and overwrites alike, even when the stored value is unchanged.
        OnDictionaryChanged();
      }
    }

    public ICollection<T1> Keys => _dict.Keys;

    public ICollection<T2> Values => _dict.Values;


    private void OnDictionaryChanged() 
      => DictionaryChanged?.Invoke(this, new System.EventArgs());
    
  }

} // namespace
