namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using Rendalor.SELNOVAN.SRWireless.Common;

	/// <summary>
	///     Configured limits for a standard
	/// </summary>
	public class ConfigLimitsStd : ICollection<MeasurementLimit> {
		/// <summary>
		/// All ICollection members forward to this collection, so the view and the Limits property
		/// both see the same list and its change notifications.
		/// </summary>
		private ObservableCollection<MeasurementLimit> limits; // NOSONAR
		private WirelessStandard wirelessStandard; // NOSONAR
		private LimitBandwidth bandwidth; // NOSONAR

		/// <summary>
		/// Only set in the constructor; there is no setter, so the name is fixed for the life of
		/// the instance.
		/// </summary>
		private string name = string.Empty;

		/// <summary>
		///     Initializes a new instance of the <see cref="ConfigLimitsStd" /> class.
		/// </summary>
		/// <param name="name">The name of the Config</param>
		/// <param name="wirelessStandard">The wireless standard</param>
		/// <param name="bandwidth">Bandwidth</param>
		public ConfigLimitsStd(string name, WirelessStandard wirelessStandard, LimitBandwidth bandwidth) {
			this.name = name;
			this.wirelessStandard = wirelessStandard;
			this.bandwidth = bandwidth;
			// Starts empty; limits are added one at a time through Add, and duplicates are not
			// rejected.
			this.limits = new ObservableCollection<MeasurementLimit>();
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="ConfigLimitsStd" /> class.
		/// </summary>
		/// <param name="name">The name of the Config</param>
		public ConfigLimitsStd(string name)
			: this(name, WirelessStandard.None, LimitBandwidth.None) {
		}

		/// <summary>
		///     Gets a name of the Standard/Bandwidth combination
		/// </summary>
		public string Name {
			get { return this.name; }
		}

		/// <summary>
		///     Gets the limits
		/// </summary>
		public ObservableCollection<MeasurementLimit> Limits {
			get { return this.limits; }
		}

		/// <summary>
		///     Gets the wireless standard
		/// </summary>
		public WirelessStandard WirelessStandard {
			get { return this.wirelessStandard; }
		}

		/// <summary>
		///     Gets the bandwidth
		/// </summary>
		public LimitBandwidth Bandwidth {
			get { return this.bandwidth; }
		}

		/// <summary>
		///     ICollection<MeasurementLimit> member - returns the number of items in the collection
		/// </summary>
		public int Count {
			get { return this.limits.Count; }
		}

		/// <summary>
		///     ICollection<MeasurementLimit> member - returns false as the collection is never readonly
		/// </summary>
		public bool IsReadOnly {
			// Always false, so callers may add, remove and clear through the interface.
			get { return false; }
		}

		/// <summary>
		///     Indicates whether any limit has been changed
		/// </summary>
		public bool Changed {
			get {
				// An empty collection reports false. The loop does not stop at the first changed
				// limit, so every limit's ValueChanged getter is read each time.
				bool retVal = false;

				foreach (MeasurementLimit limit in this.limits) {
					if (limit.ValueChanged) {
						retVal = true;
					}
				}

				return retVal;
			}
		}


		/// <summary>
		///     Indexed property that gets the limit at the specified index
		/// </summary>
		/// <param name="index">the collection index</param>
		/// <returns>The limit at the selected index</returns>
		public MeasurementLimit this[int index] {
			// Read-only indexer; an index outside 0..Count-1 throws from the underlying
			// collection.
			get { return this.limits[index]; }
		}

		/// <summary>
		///     ICollection<MeasurementLimit> member - adds a new limit to the collection
		/// </summary>
		/// <param name="limit">The item to add</param>
		public void Add(MeasurementLimit limit) {
			this.limits.Add(limit);
		}

		/// <summary>
		///     ICollection<MeasurementLimit> member - removes limit from the collection
		/// </summary>
		/// <param name="item">The item to remove</param>
		/// <returns>a <see langword="bool" /> indicating whether the operation was successful</returns>
		public bool Remove(MeasurementLimit item) {
			return this.limits.Remove(item);
		}

		/// <summary>
		///     ICollection<MeasurementLimit> member - clears all limits from the collection
		/// </summary>
		public void Clear() {
			this.limits.Clear();
		}

		/// <summary>
		///     ICollection<MeasurementLimit> member - determines whether the collection contains the item
		/// </summary>
		/// <param name="item">The item to search for</param>
		/// <returns>a <see langword="bool" /> indicating whether or not the item was found in the collection</returns>
		public bool Contains(MeasurementLimit item) {
			return this.limits.Contains(item);
		}

		/// <summary>
		///     ICollection<MeasurementLimit> member - returns a typed enumerator to enumerate the collection
		/// </summary>
		/// <returns>Typed enumerator</returns>
		public IEnumerator<MeasurementLimit> GetEnumerator() {
			// Both enumerator overloads return the same custom enumerator type over this instance
			// rather than the inner collection's enumerator.
			return new ConfigLimitsStdEnumerator(this);
		}

		/// <summary>
		///     IEnumerable member - returns an enumerator to enumerate the collection
		/// </summary>
		/// <returns>Typed enumerator</returns>
		IEnumerator IEnumerable.GetEnumerator() {
			return new ConfigLimitsStdEnumerator(this);
		}

		/// <summary>
		///     ICollection<MeasurementLimit> member - copies the limits to an array
		/// </summary>
		/// <param name="array">dst parameter</param>
		/// <param name="arrayIndex">dst index</param>
		public void CopyTo(MeasurementLimit[] array, int arrayIndex) {
			this.limits.CopyTo(array, arrayIndex);
		}

		/// <summary>
		///     Copies the elements of the ICollection<MeasurementLimit> to an Array, starting at a particular Array index.
		/// </summary>
		/// <param name="array">
		///     The one-dimensional Array that is the destination of the elements copied from from
		///     ICollection<MeasurementLimit>. The Array must have zero-based indexing.
		/// </param>
		/// <param name="index">
		///     The zero-based index in array at which copying begins.
		/// </param>
		public void CopyTo(Array array, int index) {
			((ICollection)this.limits).CopyTo(array, index);
		}
	}
}
