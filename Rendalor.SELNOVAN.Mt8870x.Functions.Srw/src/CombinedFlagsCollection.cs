namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	///     This class wraps the basic <see cref="Dictionary{TKey,TValue}" /> implementation
	///     to allow for storage of flags that are used to determine a combined boolean state.
	///     The implementation raises an event whenever the state of one of the flags has
	///     changed.  It does not determine whether or not the actual combined state has changed.
	/// </summary>
	public class CombinedFlagsCollection {
		/// <summary>
		/// Keys are flag names; duplicate names are rejected by Dictionary.Add, and an unknown name
		/// makes the indexer throw KeyNotFoundException.
		/// </summary>
		private Dictionary<string, bool> flags;

		/// <summary>
		///     Initializes a empty instance of the <see cref="CombinedFlagsCollection"></see> class.
		/// </summary>
		public CombinedFlagsCollection() {
			this.flags = new Dictionary<string, bool>();
		}

		/// <summary>
		///     Raised when some flag changes
		/// </summary>
		public event EventHandler<FlagStateChangedEventArgs> FlagStateChanged = (s, e) => { };

		/// <summary>
		///     Gets combined flag state.  Evaluates true if any flag is true
		/// </summary>
		public bool CombinedState {
			// With no flags, or with every flag false, this is false. For example, flags {a=false,
			// b=true} give true.
			get { return this.flags.Any(x => x.Value); }
		}

		/// <summary>
		///     Gets and sets the value associated with the specified flag.
		/// </summary>
		/// <param name="flagName">Name of an existing flag</param>
		/// <returns>Value associated with flagName</returns>
		public bool this[string flagName] {
			get { return this.flags[flagName]; }

			set {
				// Reading first means setting an unknown flag throws instead of silently adding
				// it, and setting a flag to its current value raises no event.
				if (this.flags[flagName] != value) {
					this.flags[flagName] = value;
					// Raised after the store, so handlers that read CombinedState see the new
					// value. The combined state itself may not have changed.
					this.FlagStateChanged(this, new FlagStateChangedEventArgs(flagName, value));
				}
			}
		}

		/// <summary>
		///     Adds the specified new flag, and sets it initially to false.
		/// </summary>
		/// <param name="flagName">Name of new flag</param>
		public void Add(string flagName) {
			// A new flag starts false, so adding it never changes CombinedState.
			this.Add(flagName, false);
		}

		/// <summary>
		///     Adds the specified new flag, and sets it initially.
		/// </summary>
		/// <param name="flagName">Name of new flag</param>
		/// <param name="initialState">Initial State of flag</param>
		public void Add(string flagName, bool initialState) {
			this.flags.Add(flagName, initialState);
		}

		/// <summary>
		///     Removes specified flag
		/// </summary>
		/// <param name="flagName">Name of flag to remove</param>
		public void Remove(string flagName) {
			// Removing a missing name is ignored. No event is raised here, even if removing a true
			// flag changes CombinedState.
			this.flags.Remove(flagName);
		}

		/// <summary>
		///     Removes all flags
		/// </summary>
		public void Clear() {
			// Raises no event, although CombinedState becomes false.
			this.flags.Clear();
		}
	}
}
