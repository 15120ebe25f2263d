/*
 * Builds a status from strings: an extension code, an overall flag and a segment count, then one
 * record per segment. Each record is read by TrueMimoSegmentStatus, which advances the shared
 * index by reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	[TypeConverter(typeof(TrueMimoStatusTypeConverter))]
	public class TrueMimoStatus
	{
		public const int NumberOfValues = 3;
		public const int NumberOfSegmentsIndex = 2;

		internal TrueMimoStatus(string[] values)
		{
			this.SegmentStatus = new List<TrueMimoSegmentStatus>();
			// Only the three header entries are checked here; segment records are read past them
			// without any further length check in this constructor.
			if (values.Length >= TrueMimoStatus.NumberOfValues)
			{
				int index = 0;         // the current position to access value array

				this.ExtensionCode = Convert.ToInt32(values[index++]);
				// Only the exact string "1" counts as true, so "true" or " 1" gives false.
				this.OverallStatus = values[index++].Equals("1");
				this.NumberOfSegments = Convert.ToInt32(values[index++]);
				for (int i = 0; i < this.NumberOfSegments; i++)
				{
					var segmet = new TrueMimoSegmentStatus(values, ref index);
					this.SegmentStatus.Add(segmet);
				}
			}
			else
			{
				// ExtensionCode stays 0 on this path, and SegmentStatus is an empty list rather
				// than null.
				this.OverallStatus = false;
				this.NumberOfSegments = 0;
			}
		}

		public bool OverallStatus
		{
			get; private set;
		}

		public int ExtensionCode
		{
			get; private set;
		}

		public int NumberOfSegments
		{
			get; private set;
		}

		public List<TrueMimoSegmentStatus> SegmentStatus
		{
			get; private set;
		}
	}
}
