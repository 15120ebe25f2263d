/*
 * Read-only view over an ObservableCollection of disposable items: outside code can enumerate,
 * index and count, while only subclasses can change the contents. Every change to the inner
 * collection is forwarded as CollectionChanged plus a PropertyChanged for Count. The exception is
 * Replace, which adds items silently and then sends one Reset. Clear and Dispose dispose each item
 * before emptying the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.Data
{
	public abstract class ProtectedObservableList<TItem> : IEnumerable<TItem>,
														   INotifyCollectionChanged, 
														   IDisposable, 
														   INotifyPropertyChanged where TItem : IDisposable
	{
		private ObservableCollection<TItem> items;
		/// <summary>
		/// While this is true, ItemsCollectionChanged forwards nothing.
		/// </summary>
		private bool supressCollectionChangedEvent;

		protected ProtectedObservableList()
		{
			items = new ObservableCollection<TItem>();
			items.CollectionChanged += ItemsCollectionChanged;
		}

		#region Events

		public event NotifyCollectionChangedEventHandler CollectionChanged;
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Public Properties

		public int Count 
		{ 
			get { return items.Count; }
		}

		protected virtual IList<TItem> Items 
		{
			get { return items;  }
		}
		#endregion

		#region Public Methods
		public TItem this[int index] 
		{
			get { return items[index];}
		}

		public IEnumerator<TItem> GetEnumerator() 
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(Boolean disposing) 
		{
			if (disposing) 
			{
				Clear();
			}
		}
		#endregion

		#region Event Handlers

		protected void OnItemsCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			NotifyCollectionChangedEventHandler handler = CollectionChanged;
			if (handler != null)
			{
				handler(this, e);
			}                    
		}

		protected void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this,e);
			}
		}

		protected virtual void Replace(ICollection<TItem> newItems)
		{
			// Replacing with 3 items would otherwise send a reset plus 3 add events. With the flag
			// set, listeners get a single Reset and one Count change at the end.
			supressCollectionChangedEvent = true;
			// Unlike Clear, this method does not dispose the items it removes.
			Items.Clear();
			foreach (var item in newItems)
			{
				Items.Add(item);
			}
			
			supressCollectionChangedEvent = false;

			ItemsCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		protected virtual void Clear()
		{
			// Each item is disposed before the collection is emptied, and the single items.Clear
			// below then raises one Reset.
			foreach (TItem item in items)
			{
				var disposableItem = (IDisposable) item;
				disposableItem.Dispose();
			}

			items.Clear();
		}

		protected virtual void Add(TItem item) 
		{
			items.Add(item);
			
		}

		protected virtual void Remove(TItem item) 
		{
			items.Remove(item);
		}

		protected virtual void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		protected virtual void Insert(int index, TItem item)
		{
			items.Insert(index, item);
		}

		protected virtual int IndexOf(TItem item)
		{
			return (items.IndexOf(item));
		}

		private void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (!supressCollectionChangedEvent)
			{
				OnItemsCollectionChanged(e);
				// Count is announced after every forwarded change, even one that leaves it the
				// same.
				OnPropertyChanged(new PropertyChangedEventArgs("Count"));
			}
		}
		#endregion
	}


}
