/*
 * Builds capture information from an integer array: a status, a segment count, then that many
 * segment records, each read by SegmentInfo.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	[TypeConverter( typeof( CaptureInfoTypeConverter ) )]
	public class CaptureInfo : CaptureInfoExtended
	{
		internal CaptureInfo( int[] values )
		{
			int i = 0;

			this.Status = values[i++];
			this.NumberOfSegments = values[i++];

			this.SegmentInfo = new List<SegmentInfo>();
			for ( int n = 0; n < NumberOfSegments; n++ )
			{
				// Passing i by ref lets the next segment start reading where this one stopped.
				this.SegmentInfo.Add( new SegmentInfo( values, ref i ) );
			}
		}
	}
}
