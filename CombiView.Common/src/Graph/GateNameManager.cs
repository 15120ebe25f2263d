using System;
using System.Collections.Generic;
using System.Globalization;

namespace Rendalor.SELNOVAN.CombiView.Graph
{
	/// <summary>
	/// Manages the name allocation for gates.
	/// </summary>
	public class GateNameManager
	{
		/// <summary>
		/// Holds each issued name once. The list is at most GateNames.Count long, so linear lookups
		/// stay cheap.
		/// </summary>
		List<string> usedGateNames;

		/// <summary>
		/// Initializes a new instance of the <see cref="GateNameManager"/> class.
		/// </summary>
		public GateNameManager()
		{
			this.usedGateNames = new List<string>();
		}

		/// <summary>
		/// Gets the next available gate name.
		/// </summary>
		/// <value>The string representing the gate name.</value>
		/// <exception cref="InvalidOperationException">
		/// This exception is thrown if all gate names are assigned.
		/// </exception>
		public string NextAvailableName
		{
			get
			{
				// Always returns the lowest free name in list order, so a released name is reused
				// before any higher one.
				foreach (string name in GateNames.Names)
				{
					if (!this.usedGateNames.Contains(name))
					{
						this.usedGateNames.Add(name);
						return name;
					}
				}

				// If we get here, we have run out of names and it's an error
				throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "No more gate names are available. " + 
					"All {0} have been assigned.", GateNames.Count));			
			}
		}

		/// <summary>
		/// Releases a gate name for reuse.
		/// </summary>
		/// <param name="name">The gate name to release.</param>
		public void ReleaseName(string name)
		{
			// An unknown name throws. A known name that was never issued is removed silently,
			// which does nothing.
			if (!GateNames.Contains(name))
			{
				throw new ArgumentException("Invalid gate name.", "name");
			}

			// Remove it from the list of used names to make it "available"
			this.usedGateNames.Remove(name);
		}

		/// <summary>
		/// Resets state 
		/// </summary>
		public void Reset()
		{
			this.usedGateNames.Clear();
		}
	}
}
