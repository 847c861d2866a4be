/*
 * Wraps a private List and forwards IList members, raising ListChanged with empty EventArgs after
 * each change: Add, Insert, indexer set, Clear, RemoveAt and a successful Remove. Reads never
 * raise it.
 */
using System;
using System.Collections.Generic;

namespace Utility.Types {
 
  public class ObservableList<T> : IList<T> {
    readonly List<T> _list;

    public ObservableList() 
      => _list = new List<T>();

    /// <summary>
    /// Copies the collection, so later changes to it are not reflected here.
    /// </summary>
    public ObservableList(IEnumerable<T> collection) 
      => _list = new List<T>(collection);


    public event EventHandler ListChanged;


    public int Count => _list.Count;

    public bool IsReadOnly => ((IList<T>)_list).IsReadOnly;


    /// <summary> Returns the element located at index, or sets it </summary>
    public T this[int index] {
      get { return _list[index]; }
      // Raised even if the new value equals the old one.
      set {  _list[index] = value; OnListChanged(); }
    }
    

    public IEnumerator<T> GetEnumerator() => _list.GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      => GetEnumerator();


    public void Add(T item) {
      _list.Add(item);
      
      OnListChanged();
    }

    public void Clear() {
      _list.Clear();

      // Raised even when the list was already empty.
      OnListChanged();
    }

    /// <summary> Returns true if the current item is in the backing list </summary>
    public bool Contains(T item) => _list.Contains(item);

    public void CopyTo(T[] array, int arrayIndex) 
      => _list.CopyTo(array, arrayIndex);
    
    public bool Remove(T item) {
      var result = _list.Remove(item);

      // Only the first equal item is removed, and the event fires only when one was found.
      if (result) OnListChanged();

      return result;
    }


    public int IndexOf(T item) => _list.IndexOf(item);
    
    public void Insert(int index, T item) {
      _list.Insert(index, item);

      OnListChanged();
    }
    
    public void RemoveAt(int index) {
      // An out-of-range index throws before the event, so nothing changes and nothing is raised.
      _list.RemoveAt(index);

      OnListChanged();
    }


    void OnListChanged() => ListChanged?.Invoke(this, new System.EventArgs());

  }
}
