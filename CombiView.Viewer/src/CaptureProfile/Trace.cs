/*
 * Shows a capture trace as a stack of segment elements and keeps it in step with its ITraceInfo
 * source. The constructor copies the capture time, offset and running flag, builds the elements,
 * appends a filler segment for any capture time not yet covered, then subscribes to the source's
 * change events. While a capture runs, segment elements are made non-mousable. SelectPacket and
 * SelectSegment commands from inner elements are caught here to clear conflicting selections, then
 * raised again on the parent.
 */
using System;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using System.Text;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.Data;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.Viewer.CaptureProfile
{
	public partial class Trace : InfoCollectionToElementStackPanel<ISegmentInfo,Segment>
	{
		/// <summary>
		/// Local copies of the source's values; the constructor writes them directly, so no
		/// PropertyChanged fires during construction.
		/// </summary>
		double captureTime;
		double captureOffset;
		bool captureIsRunning;
		/// <summary>
		/// Read only in the constructor, so later changes to this flag on the source are not picked
		/// up.
		/// </summary>
		bool multipleSegementSelectionAllowed;

		public Trace(ITraceInfo traceInfo, double scaleFactor)
			: base(traceInfo, scaleFactor)
		{
			UseLayoutRounding = false;
			SnapsToDevicePixels = false;
			captureTime = traceInfo.CaptureTime;
			captureOffset = traceInfo.CaptureOffset;
			captureIsRunning = traceInfo.CaptureIsRunning;

			// Real elements are built first so the filler segment is appended after them, at index
			// Count.
			DisplayElements();
			AddDummySegmentToEnd(traceInfo);
			multipleSegementSelectionAllowed = traceInfo.IsMultiSegmentSelectionAllowed;
			SetPacketSelectedBinding();
			SetSegmentSelectedBinding();

			// Subscribed only after the initial build, so no handler runs on a half-built panel.
			traceInfo.CollectionChanged += TraceInfoCollectionChangedHandler;
			traceInfo.PropertyChanged += TraceInfoPropertyChangedHandler;
			foreach (ISegmentInfo s in this)
			{
				this[s].IsMousable = !CaptureIsRunning;
			}
		}

		public double CaptureTime
		{
			get { return captureTime; }
			private set
			{
				// Exact comparison: any change to the double notifies, and an equal value raises
				// nothing.
				if (value != captureTime)
				{
					captureTime = value;
					OnPropertyChanged("CaptureTime");
				}
			}
		}
		
		public double CaptureOffset
		{
			get { return captureOffset; }
			private set
			{
				if (value != captureOffset)
				{
					captureOffset = value;
					OnPropertyChanged("CaptureOffset");
				}
			}
		}

		public bool CaptureIsRunning
		{
			get { return captureIsRunning; }
			private set
			{
				if (value != captureIsRunning)
				{
					captureIsRunning = value;
					OnPropertyChanged("CaptureIsRunning");
				}
			}
		}

		/// <summary>
		/// Clears selections that conflict with the chosen packet and leaves the packet's own flag
		/// alone. With multi-segment selection only the packet's segment is touched: that segment's
		/// flag is cleared, and its other packets are cleared unless it allows several. Otherwise
		/// every segment is deselected, all packets in other segments are cleared, and the packet's
		/// own segment follows the same multi-packet rule.
		/// </summary>
		internal void HandlePacketSelection(IPacketInfo chosenPacket)
		{
			if (multipleSegementSelectionAllowed)
			{
				ISegmentInfo chosenSegment = chosenPacket.SegmentContainer;
				chosenSegment.Selected = false;
				if (!chosenSegment.IsMultiPacketSelectionAllowed)
				{
					foreach (IPacketInfo p in chosenSegment)
					{
						if (p != chosenPacket)
						{
							p.Selected = false;
						}
					}
				}
			}
			else
			{
				foreach (ISegmentInfo s in this)
				{
					s.Selected = false;
					if (s != chosenPacket.SegmentContainer)
					{
						foreach (IPacketInfo p in s)
						{
							p.Selected = false;
						}
					}
					else
					{
						if (!s.IsMultiPacketSelectionAllowed)
						{
							foreach (IPacketInfo p in s)
							{
								if (p != chosenPacket)
								{
									p.Selected = false;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears every packet in every segment, the chosen one included, and every segment flag
		/// except the chosen segment's.
		/// </summary>
		internal void DeSelectedAllSegmentsBut(BaseSegmentInfo chosenSegment)
		{
			foreach (ISegmentInfo s in this)
			{
				if (s != chosenSegment)
				{
					s.Selected = false;
				}
				foreach (IPacketInfo p in s)
				{
					p.Selected = false;
				}
			}
		}

		protected override void HandleOutOfMemoryException(OutOfMemoryException e)
		{
			ClearElementDisplay();
			var message = new StringBuilder();
			message.AppendLine("The capture trace cannot be displayed as there is not enough memory.");
			message.AppendLine("Try reducing the number of packets being captured.");
			MessageBox.Show(message.ToString(), "Capture Profile", MessageBoxButton.OK, MessageBoxImage.Asterisk);
		}

		private void SetPacketSelectedBinding()
		{
			CommandBinding cb = new CommandBinding(CombiViewUICommands.SelectPacket);
			cb.Executed += PacketSelectedExecuted;
			this.CommandBindings.Add(cb);
		}

		private void SetSegmentSelectedBinding()
		{
			CommandBinding cb = new CommandBinding(CombiViewUICommands.SelectSegment);
			cb.Executed += SegmentSelectedExecuted;
			this.CommandBindings.Add(cb);
		}

		private void PacketSelectedExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			HandlePacketSelection(e.Parameter as IPacketInfo);
			PassUpTheCommand(e);
		}

		private void SegmentSelectedExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			// In multi-segment mode the selection is left as it stands; only the command is passed
			// on.
			if (!multipleSegementSelectionAllowed)
			{
				DeSelectedAllSegmentsBut(e.Parameter as BaseSegmentInfo);
			}
			PassUpTheCommand(e);
		}

		/// <summary>
		/// WPF marks a routed command handled once a CommandBinding runs it, so it is executed
		/// again with the same parameter, targeted at Parent, for bindings higher up the tree.
		/// </summary>
		private void PassUpTheCommand(ExecutedRoutedEventArgs e)
		{
			RoutedUICommand routedUICommand = e.Command as RoutedUICommand;
			routedUICommand.Execute(e.Parameter, (IInputElement)Parent);
		}

		private void TraceInfoCollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Invoke runs the update on this panel's dispatcher thread and blocks the caller until
			// it finishes, so the source may raise the event from another thread.
			this.Dispatcher.Invoke(new Action(()=>
			{
				ITraceInfo traceInfo = sender as ITraceInfo;
				AddDummySegmentToEnd(traceInfo);
				foreach (ISegmentInfo s in this)
				{
					this[s].IsMousable = !CaptureIsRunning;
				}
			}));
		}

		private void AddDummySegmentToEnd(ITraceInfo traceInfo)
		{
			if ((traceInfo == null) || (traceInfo.Count == 0))
			{
				return;
			}
			// Example: CaptureTime 10 and TotalTime 7.5 give 2.5, so a filler starting at
			// StartTime + 7.5 and lasting 2.5 is appended; a gap of 0.000001 or less is skipped.
			double remainingTime = traceInfo.CaptureTime - traceInfo.TotalTime;
			if (remainingTime > 0.000001)
			{
				double dummyStartTime = StartTime + traceInfo.TotalTime;
				DummySegmentInfo dummySegmentInfo = DummySegmentInfo.CreateEmptySegment(dummyStartTime, remainingTime);
				AddNewElement(Count, dummySegmentInfo);
			}
		}

		private void TraceInfoPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
		{
			ITraceInfo traceInfo = sender as ITraceInfo;
			// Only these three names are handled and others are ignored; a change in running state
			// also refreshes mousability of every element.
			if (e.PropertyName == "CaptureIsRunning")
			{
				CaptureIsRunning = traceInfo.CaptureIsRunning;
				foreach (ISegmentInfo s in this)
				{
					this[s].IsMousable = !CaptureIsRunning;
				}
			}
			else if(e.PropertyName == "CaptureTime")
			{
				CaptureTime = traceInfo.CaptureTime;
			}
			else if(e.PropertyName == "CaptureOffset")
			{
				CaptureOffset = traceInfo.CaptureOffset;
			}
		}
	}
}
