/*
 * Holds one shared RoutedUICommand instance per user action, each built with display text, a name
 * and this class as owner. A CommandBinding matches by command object, so senders and handlers
 * must use the same instance; the fields are therefore created once in static initializers and
 * exposed only through get-only properties.
 */
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.Viewer
{
	public static class CombiViewUICommands
	{
		/// <summary>
		/// Commands raised by interaction with the graph: selecting or unselecting a marker or gate
		/// line, and hovering over a gate line.
		/// </summary>
		static RoutedUICommand selectMarker = new RoutedUICommand("User has (un)selected a marker on the graph", "SelectMarker", typeof(CombiViewUICommands));
		static RoutedUICommand selectGateLine = new RoutedUICommand("User has (un)selected a gate line on the graph", "SelectGateLine", typeof(CombiViewUICommands));
		static RoutedUICommand gateHover = new RoutedUICommand("The mouse is hovering over a gate line on the graph", "GateHover", typeof(CombiViewUICommands));

		/// <summary>
		/// Capture trace and view commands; Trace binds SelectPacket and SelectSegment, clears
		/// conflicting selections, then raises them again on its parent.
		/// </summary>
		static RoutedUICommand selectPacket = new RoutedUICommand("User has (un)selected a packet on the capture trace", "SelectPacket", typeof(CombiViewUICommands));
		static RoutedUICommand selectSegment = new RoutedUICommand("User has (un)selected a segemnt on the capture trace", "SelectSegment", typeof(CombiViewUICommands));
		static RoutedUICommand displayGraph = new RoutedUICommand("User chosen a graph to view", "DisplayGraph", typeof(CombiViewUICommands));
		static RoutedUICommand pleaseWait = new RoutedUICommand("Display the Please wait busy indicator", "PleaseWait", typeof(CombiViewUICommands));
		static RoutedUICommand hoverOverPacket = new RoutedUICommand("The user is hovering over a packet", "HoverOverPacket", typeof(CombiViewUICommands));
		/// <summary>
		/// The name string here is DisplayResults while the property is OpenResults; bindings go by
		/// the instance, not this name.
		/// </summary>
		static RoutedUICommand openResults = new RoutedUICommand("The user wants to open the results window", "DisplayResults", typeof(CombiViewUICommands));

		/// <summary>
		/// Graph commands whose text is short menu wording; a MenuItem given one of these commands
		/// and no header shows that text as its label.
		/// </summary>
		static RoutedUICommand autoscaleGraph = new RoutedUICommand("Autoscale", "AutoscaleGraph", typeof(CombiViewUICommands));
		static RoutedUICommand scaleGraph = new RoutedUICommand("Set Scaling...", "ScaleGraph", typeof(CombiViewUICommands));
		static RoutedUICommand restoreGraphView = new RoutedUICommand("Cancel Zoom", "RestoreGraphView", typeof(CombiViewUICommands));
		static RoutedUICommand toggleGraphPanning = new RoutedUICommand("Pan", "ToggleGraphPanning", typeof(CombiViewUICommands));
		static RoutedUICommand saveGraphData = new RoutedUICommand("Save Graph Data...", "SaveGraphData", typeof(CombiViewUICommands));
		static RoutedUICommand printGraphImage = new RoutedUICommand("Print Graph Image...", "PrintGraphImage", typeof(CombiViewUICommands));

		/// <summary>
		/// Results commands, with menu wording like the graph group above.
		/// </summary>
		static RoutedUICommand saveResultsData = new RoutedUICommand("Save Results Data...", "SaveResultsData", typeof(CombiViewUICommands));
		static RoutedUICommand printResultsTables = new RoutedUICommand("Print Results Tables...", "PrintResultsTables", typeof(CombiViewUICommands));

		/// <summary>
		/// Commands that act on analysis settings.
		/// </summary>
		static RoutedUICommand deleteAnalysisSettings = new RoutedUICommand("Delete settings...", "DeleteAnalysisSettings", typeof(CombiViewUICommands));
		static RoutedUICommand enableAnalysisSettings = new RoutedUICommand("Enable settings...", "EnableAnalysisSettings", typeof(CombiViewUICommands));

		/// <summary>
		/// The name strings DisplayReportedErrors and ClearReportedErrors differ from the property
		/// names that expose them.
		/// </summary>
		static RoutedUICommand displayErrorReports = new RoutedUICommand("Display reported errors...", "DisplayReportedErrors", typeof(CombiViewUICommands));
		static RoutedUICommand clearErrorReports = new RoutedUICommand("Clear reported errors.", "ClearReportedErrors", typeof(CombiViewUICommands));

		/// <summary>
		/// Get-only, so no caller can replace an instance that existing bindings and senders
		/// already refer to.
		/// </summary>
		public static RoutedUICommand HoverOverPacket
		{ get { return hoverOverPacket; } }

		public static RoutedUICommand SelectMarker
		{ get { return selectMarker; } }

		public static RoutedUICommand SelectGateLine
		{ get { return selectGateLine; } }

		public static RoutedUICommand GateHover
		{ get { return gateHover; } }

		public static RoutedUICommand SelectPacket
		{ get { return selectPacket; } }

		public static RoutedUICommand SelectSegment
		{ get { return selectSegment; } }

		public static RoutedUICommand DisplayGraph
		{ get { return displayGraph; } }

		public static RoutedUICommand PleaseWait
		{ get { return pleaseWait; } }

		public static RoutedUICommand OpenResults
		{ get { return openResults; } }

		public static RoutedUICommand AutoscaleGraph
		{ get { return autoscaleGraph; } }

		public static RoutedUICommand ScaleGraph
		{ get { return scaleGraph; } }

		public static RoutedUICommand RestoreGraphView
		{ get { return restoreGraphView; } }

		public static RoutedUICommand ToggleGraphPanning
		{ get { return toggleGraphPanning; } }

		public static RoutedUICommand SaveGraphData
		{ get { return saveGraphData; } }

		public static RoutedUICommand PrintGraphImage
		{ get { return printGraphImage; } }

		public static RoutedUICommand SaveResultsData
		{ get { return saveResultsData; } }

		public static RoutedUICommand PrintResultsTables
		{ get { return printResultsTables; } }

		public static RoutedUICommand DeleteAnalysisSettings
		{ get { return deleteAnalysisSettings; } }

		public static RoutedUICommand EnableAnalysisSettings
		{ get { return enableAnalysisSettings; } }

		public static RoutedUICommand DisplayErrorReports
		{ get { return displayErrorReports; } }

		public static RoutedUICommand ClearErrorReports
		{ get { return clearErrorReports; } }
	}
}
