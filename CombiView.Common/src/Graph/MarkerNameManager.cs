using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Graph
{
	/// <summary>
	/// Hands out names from MarkerNames, always the first unused one in list order, so a released
	/// name is reused before any later name.
	/// </summary>
	public class MarkerNameManager
	{
		private List<string> usedMarkerNames;

		public MarkerNameManager()
		{
			this.usedMarkerNames = new List<string>();
		}

		public string NextAvailableName
		{
			get
			{
				// Each read reserves a name, so reading twice uses two names. Once every name is
				// in use, a read throws.
				foreach (var name in MarkerNames.Names)
				{
					if (!this.usedMarkerNames.Contains(name))
					{
						this.usedMarkerNames.Add(name);
						return name;
					}
				}

				throw new InvalidOperationException(string.Format("No more marker names are available. All {0} have been assigned.", MarkerNames.Count));
			}
		}

		/// <summary>
		/// Releases the given name for use by others.
		/// </summary>
		/// <param name="name">The name.</param>
		public void ReleaseName(string name)
		{
			// Names outside the fixed list, null included, throw. A valid name that is not in use
			// is ignored.
			if (!MarkerNames.Contains(name))
			{
				throw new ArgumentException("Invalid marker name.", "name");
			}

			this.usedMarkerNames.Remove(name);
		}

		/// <summary>
		/// Resets the <see cref="MarkerNameManager"/> all to its initial state.
		/// </summary>
		public void Reset()
		{
			this.usedMarkerNames.Clear();
		}
	}
}
