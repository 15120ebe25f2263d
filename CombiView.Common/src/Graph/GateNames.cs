using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.CombiView.Graph
{
	/// <summary>
	/// Provides a list of standard gate names.
	/// </summary>
	public static class GateNames
	{
		/// <summary>
		/// The list of gate names defined by this software application.
		/// </summary>
		static readonly List<string> TheGateNames = new List<string>
		{
			"1", "2", "3", "4", "5", "6", "7", "8"
		};

		/// <summary>
		/// Gets the number of gate names that can be defined.
		/// </summary>
		/// <value>The number of gate names that can be defined.</value>
		public static int Count
		{
			get
			{
				return TheGateNames.Count;
			}
		}

		/// <summary>
		/// Gets the read-only collection of the defined gate names.
		/// </summary>
		/// <value>The read-only collection of the defined gate names.</value>
		public static ReadOnlyCollection<string> Names
		{
			get
			{
				// A new wrapper on each call. Callers cannot change the list through it.
				return new ReadOnlyCollection<string>(TheGateNames);
			}
		}

		/// <summary>
		/// Determines whether the given name is among those defined in the collection of gate names.
		/// </summary>
		/// <param name="name">The name of the gate to locate.</param>
		/// <returns>True if the name is in the collection of gate names; otherwise false.</returns>
		public static bool Contains(string name)
		{
			return TheGateNames.Contains(name);
		}
	}
}
