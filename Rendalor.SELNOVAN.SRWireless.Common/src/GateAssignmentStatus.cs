using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Contains information regarding the Gate assignment.
	/// </summary>
	[TypeConverter(typeof(GateAssignmentStatusTypeConverter))]
	public class GateAssignmentStatus
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the GateAssignmentStatus class.
		/// </summary>
		/// <param name="values">An array of integers containing gate assignment  data.</param>
		internal GateAssignmentStatus(int[] values)
		{
			// Values are indexed directly, so exactly 8 entries (gates 1 to 8 in order) are
			// expected. Fewer entries throw, and extra entries are ignored. Any nonzero value
			// counts as assigned.
			this.Gate1Assigned = Convert.ToBoolean(values[0]);
			this.Gate2Assigned = Convert.ToBoolean(values[1]);
			this.Gate3Assigned = Convert.ToBoolean(values[2]);
			this.Gate4Assigned = Convert.ToBoolean(values[3]);
			this.Gate5Assigned = Convert.ToBoolean(values[4]);
			this.Gate6Assigned = Convert.ToBoolean(values[5]);
			this.Gate7Assigned = Convert.ToBoolean(values[6]);
			this.Gate8Assigned = Convert.ToBoolean(values[7]);
		}

		#endregion

		#region Public Fields

		/// <summary>
		/// Gets if gate 1 is auto-assigned, false if has to be manually assigned.
		/// </summary>
		public bool Gate1Assigned
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets if gate 2 is auto-assigned, false if has to be manually assigned.
		/// </summary>
		public bool Gate2Assigned
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets if gate 3 is auto-assigned, false if has to be manually assigned.
		/// </summary>
		public bool Gate3Assigned
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets if gate 4 is auto-assigned, false if has to be manually assigned.
		/// </summary>
		public bool Gate4Assigned
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets if gate 5 is auto-assigned, false if has to be manually assigned.
		/// </summary>
		public bool Gate5Assigned
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets if gate 6 is auto-assigned, false if has to be manually assigned.
		/// </summary>
		public bool Gate6Assigned
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets if gate 7 is auto-assigned, false if has to be manually assigned.
		/// </summary>
		public bool Gate7Assigned
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets if gate 8 is auto-assigned, false if has to be manually assigned.
		/// </summary>
		public bool Gate8Assigned
		{
			get;
			private set;
		}

		#endregion
	}
}
