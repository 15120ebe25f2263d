/*
 * Loads the grab and grabbing cursors once, when the class is first used, and shares them through
 * static properties.
 */
using System.Windows;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.Viewer.Cursors;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.Viewer
{
	public static class CommonResources
	{
		static Cursor grabCursor = GetCursor("CursorGrab");
		static Cursor grabbingCursor = GetCursor("CursorGrabbing");

		/// <summary>
		/// Builds a new Cursors dictionary per call and returns the Cursor of the TextBlock under
		/// id.
		/// </summary>
		static Cursor GetCursor(string id)
		{
			ResourceDictionary rd = new Cursors.Cursors();
			TextBlock tb = rd[id] as TextBlock;
			return tb.Cursor;
		}

		public static Cursor GrabCursor
		{
			get { return grabCursor; }
		}

		public static Cursor GrabbingCursor
		{
			get { return grabbingCursor; }
		}
	}
}
