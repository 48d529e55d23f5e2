 /*
  * Abstract registry that keeps an ordered list of items and a dictionary from index to item.
  * Subclasses define how an item yields its index and which indexes are valid. Every lookup except
  * Get checks validity first.
  */
 using System;
 using System.Collections.Generic;
 using Dravarix.Core.PmlNet;
 
 namespace Dravarix.Core.Arrangement.Cache
 {
   public abstract class Registry<TU, T> where TU : class where T : class
   {
     protected IList<T> Items { get; } = new List<T>();
     protected IDictionary<TU, T> Dictionary { get; } = new Dictionary<TU, T>();
 
     protected abstract TU GetIndex(T item);
     protected abstract bool IsValid(TU index);
 
     /// <summary>
     /// A duplicate item, a null index or an index already in use is reported through PmlLog.Error
     /// and ignored; none of them throws.
     /// </summary>
     public void Register ( T item )
     {
       if ( Items.Contains ( item ) )
       {
         PmlLog.Error ( $"Item {item} already added." );
         return;
       }
       var index = GetIndex ( item );
       if ( index == null )
       {
         PmlLog.Error ( $"Index of item {item} is null." );
         return;
       }
       if ( Dictionary.Keys.Contains ( index ) )
       {
         PmlLog.Error ( $"Index {index} of item {item} already added." );
         return;
       }
       Items.Add(item);
       Dictionary.AddNonNull(GetIndex(item), item);
     }
 
     /// <summary>
     /// An item not yet stored is first registered under its own index, and then also stored under
     /// the given index.
     /// </summary>
     public void RegisterByIndex(TU index, T item)
     {
       if (!Items.Contains(item)) Register(item);
       Dictionary.AddNonNull(index, item);
     }
 
     public bool Contains(TU index) => IsValid(index) && Dictionary.Keys.Contains(index);
 
     /// <summary>
     /// An invalid index returns false with a null item, without touching the dictionary.
     /// </summary>
     public bool TryGet(TU index, out T item)
     {
       if (!IsValid(index))
       {
         item = null;
         return false;
       }
 
       return Dictionary.TryGetValue(index, out item);
     }
 
     public T GetOrNull(TU index)
     {
       if (!IsValid(index)) return null;
       Dictionary.TryGetValue(index, out var result);
       return result;
     }
 
     /// <summary>
     /// Get skips IsValid and uses the dictionary indexer, so an absent key throws
     /// KeyNotFoundException and a stored null throws NullReferenceException.
     /// </summary>
     public T Get(TU index)
     {
       var item = Dictionary[index];
       if (item == null) throw new NullReferenceException();
       else return item;
     }
 
   }
 }
