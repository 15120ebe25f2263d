/*
 * Holds a fixed, ordered list of eight single-letter marker names, and exposes its count, a
 * read-only view of it and a case-sensitive membership test.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Rendalor.SELNOVAN.CombiView.Graph
{
	public static class MarkerNames
	{
		static readonly List<string> TheMarkerNames = new List<string>()
		{
			"A", "B", "C", "D", "E", "F", "G", "H"
		};

		public static int Count
		{
			get { return TheMarkerNames.Count; }
		}

		public static ReadOnlyCollection<string> Names
		{
			// Each call wraps the same list again, so callers cannot change it.
			get { return new ReadOnlyCollection<string>(TheMarkerNames); }
		}

		public static bool Contains(string name)
		{
			return TheMarkerNames.Contains(name);
		}
	}
}
