/*
 * Keeps an ordered list of capture segments in step with the segment list held by the module
 * driver, and saves, restores and checks that list. The full constructor disarms any armed
 * trigger, may load calibration data, and then reads each instrument segment into a CaptureSegment
 * built by the factory. Property changes on segments are queued under a mutex and written to the
 * instrument by ApplyPendingChanges. Trigger type and path loss compensation are recomputed as
 * Trigger, Enabled and FrequencyMHz change. The constructor subscribes its own Group* handlers to
 * its group events, so each raise of those events relinks MIMO masters with their slaves and pairs
 * 80+80 segments. Restore checks a loaded file against mainframe slot rules and installed options
 * before clearing and rebuilding the list.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Text.RegularExpressions;
    using System.Xml.Serialization;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Discovery;
    using Rendalor.SELNOVAN.Mt8870x.Driver;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
    using Rendalor.SELNOVAN.Mt8870x.Functions;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;
    using System.Windows;
    using visa32cs;
    
    /// <summary>
    /// The [NonSerialized] fields hold the live driver, mutex, factory, path loss control and
    /// options. Only the four-argument constructor sets them; the parameterless one leaves the
    /// driver, factory and path loss control null.
    /// </summary>
    [Serializable]
    public class CaptureConfig : BindableObject, INotifyCollectionChanged, ISegmentContainer, IDisposable
    {
        /// <summary>
        /// Cap on the local list. CreateNewSegment, CreateNewDefaultSegment and AddSegment show a
        /// warning and add nothing once Count equals it. ThrowIfAtMaximumNumberOfSegments throws at
        /// the same point instead.
        /// </summary>
        public const int MaximumNumberOfSegments = 64;

        /// <summary>
        /// Bit masks tested against the integer returned by MeasurementStatus in
        /// CheckTriggerNotArmed. For example, a status of 3 has both the completed and the armed
        /// bit set.
        /// </summary>
        public const int MeasurementCompletedBit = 1;
        public const int MeasurementArmedBit = 2;

        /// <summary>
        /// Default auto-level time. It is copied into every segment that is read or added, and
        /// pushed to all current segments when AutoLevelTime changes.
        /// </summary>
        private double autoLevelTime = 0.005;
        /// <summary>
        /// Local mirror of the instrument's segment list. A segment's zero-based position plus one
        /// is the segment number used by GetIndex, GetSegment and RemoveSegment.
        /// </summary>
        private ObservableCollection<CaptureSegment> segments;
        /// <summary>
        /// Segments whose properties changed since the last successful ApplyPendingChanges.
        /// SegmentPropertyChanged adds each segment at most once, and both adding and applying
        /// happen under pendingChangesMutex.
        /// </summary>
        private List<CaptureSegment> segmentsPendingChanges;
        /// <summary>
        /// Exposed through LastSegmentSettings. Restore empties this instance and fills it from the
        /// loaded file, so the same object is kept.
        /// </summary>
        private SegmentSettingsCollection lastSegmentSettings;

        // These variables are for serializing purposes only.
        private ResultWindowsLayoutData windowLayout;

        /// <summary>
        /// A Mutex is owned by the thread that acquired it, so WaitOne and ReleaseMutex must run on
        /// the same thread; the try/finally blocks pair them.
        /// </summary>
        [NonSerialized]
        private Mutex pendingChangesMutex;
        /// <summary>
        /// Null after the parameterless constructor. AddSegment then skips its instrument calls,
        /// and the Is* checks skip the model query.
        /// </summary>
        [NonSerialized]
        private Mt8870xSrw mt8870xSrw;
        /// <summary>
        /// Its PathLossUpdated event is subscribed in the full constructor and unsubscribed in
        /// Dispose(bool).
        /// </summary>
        [NonSerialized]
        private PathLossControl pathLossControl;
        /// <summary>
        /// Creates the CaptureSegment subclass that matches a WirelessStandard.
        /// ReadActiveSegmentFromMT8870x depends on it, so it must exist before any segment is read.
        /// </summary>
        [NonSerialized]
        private CaptureSegmentFactory captureSegmentFactory;
        private int numberOfStreams;

        /// <summary>
        /// Each event field starts as an empty anonymous delegate that no caller can name, so add
        /// and remove cannot take it out. The field therefore stays non-null, and raise sites call
        /// it without a null check.
        /// </summary>
        private EventHandler autoLevelEvent = delegate { };

        /// <summary>
        /// Raised by Save. Subscribers fill LayoutData on the event args, and Save then copies that
        /// into windowLayout.
        /// </summary>
        private EventHandler<SegmentResultWindowsLayoutEventArgs> requestResultWindowsLayout = delegate { };

        /// <summary>
        /// Raised by Restore with the loaded layout, after the segments have been rebuilt.
        /// </summary>
        private EventHandler<SegmentResultWindowsLayoutEventArgs> restoreResultWindowsLayout = delegate { };
        
        [NonSerialized]
        private Mt8870xOptions mt8870xOptions;

        /// <summary>
        /// SegmentsCollectionChanged forwards the inner ObservableCollection's notifications here,
        /// with that inner collection as sender.
        /// </summary>
        private NotifyCollectionChangedEventHandler collectionChanged = delegate { };
        /// <summary>
        /// The constructor subscribes this object's own handlers to these five events. Raising any
        /// of them therefore relinks the segments, and external subscribers run as well.
        /// </summary>
        private EventHandler<GroupMimoSettingsEventArgs> groupMimoSettingsEvent = delegate { };
        private EventHandler groupSequential80_80SisoSettingsEvent = delegate { };
        private EventHandler groupConcurrent80_80SisoSettingsEvent = delegate { };
        private EventHandler groupSequential80_80TMimoSettingsEvent = delegate { };
        private EventHandler groupConcurrent80_80TMimoSettingsEvent = delegate { };

        private TriggerType triggerType;
        /// <summary>
        /// One-based list position that InitialiseSegment writes into each newly read
        /// WlanSequentialMimoSegment as its MasterSegmentNumber. AddSequentialMimoSegment and
        /// ReadAllSegmentsFromMT8870x set it before creating segments.
        /// </summary>
        private int sequentialMimoMasterSegmentNumber;
        /// <summary>
        /// The slot checks compare this with
        /// AppletRequirement.SrwApplicationHas2xTMIMO2x2SupportVersion to decide whether slot 3 may
        /// host True MIMO and 80+80 groups.
        /// </summary>
        private Version srwApplicationVersion;

        /// <summary>
        /// Builds an empty configuration with no driver, factory or path loss control attached.
        /// Only the collections, the mutex and the self-subscriptions are set up.
        /// </summary>
        internal CaptureConfig()
        {
            mt8870xSrw = null;
            captureSegmentFactory = null;
            pathLossControl = null;
            this.segments = new ObservableCollection<CaptureSegment>();
            this.segmentsPendingChanges = new List<CaptureSegment>();
            this.pendingChangesMutex = new Mutex();
            // The inner collection is hooked before anything is added, so every later add or
            // remove updates Count and reaches CollectionChanged subscribers.
            this.segments.CollectionChanged += this.SegmentsCollectionChanged;
            // With these self-subscriptions, raising a group event is all that is needed to
            // regroup, whether Restore raises it or one of the Add*Segment methods.
            this.GroupMimoSettingsEvent += this.GroupMimoSettings;
            this.GroupSequential80_80SisoSettingsEvent += this.GroupSequential80_80SisoSettings;
            this.GroupConcurrent80_80SisoSettingsEvent += this.GroupConcurrent80_80SisoSettings;
            this.GroupSequential80_80TMimoSettingsEvent += this.GroupSequential80_80TMimoSettings;
            this.GroupConcurrent80_80TMimoSettingsEvent += this.GroupConcurrent80_80TMimoSettings;
            this.lastSegmentSettings = new SegmentSettingsCollection();
        }

        /// <summary>
        /// pathLossControl must not be null, because its event is subscribed without a check. The
        /// driver, options and path loss control are stored and the factory is built before the two
        /// calls below, which use all of them.
        /// </summary>
        internal CaptureConfig(Mt8870xSrw mt8870xSrw, PathLossControl pathLossControl, Mt8870xOptions mt8870xOptions, Version srwApplicationVersion)
            : this()
        {
            this.mt8870xSrw = mt8870xSrw;
            this.mt8870xOptions = mt8870xOptions;
            this.pathLossControl = pathLossControl;
            this.pathLossControl.PathLossUpdated += this.PathLossUpdatedHandler;
            this.srwApplicationVersion = srwApplicationVersion;
            this.captureSegmentFactory = CaptureSegmentFactory.Create(mt8870xSrw, mt8870xOptions);

            // This must run before the read below: InitializeInstrument clears an armed trigger
            // first.
            this.InitializeInstrument();
            this.ReadAllSegmentsFromMT8870x();
        }

        /// <summary>
        /// The accessors replace the compiler-generated ones with an explicit lock-free update.
        /// Every other event in this class repeats the same pattern on its own field.
        /// </summary>
        public event EventHandler AutoLevelEvent
        {
            add
            {
                EventHandler handler = autoLevelEvent;
                EventHandler loadEventHandler;

                // Optimistic update: a combined delegate is built from the snapshot and installed
                // only if the field still holds that snapshot. CompareExchange returns the value
                // it found, so a concurrent change makes handler differ and the loop retries with
                // the newer list.
                do
                {
                    loadEventHandler = handler;

                    EventHandler tempEventHanlder = (EventHandler)Delegate.Combine(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref autoLevelEvent, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler);
            }

            remove
            {
                EventHandler handler = autoLevelEvent;
                EventHandler loadEventHandler;

                // Same retry loop using Delegate.Remove. Removing a handler that was never added
                // returns the list unchanged, so the first exchange succeeds.
                do
                {
                    loadEventHandler = handler;

                    EventHandler tempEventHanlder = (EventHandler)Delegate.Remove(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref autoLevelEvent, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler);
            }
        }

        /// <summary>
        /// Event handler for requesting the window layout from CombiView at the time that the data is read from the module.
        /// </summary>
        public event EventHandler<SegmentResultWindowsLayoutEventArgs> RequestResultWindowsLayout
        {
            add
            {
                EventHandler<SegmentResultWindowsLayoutEventArgs> handler = requestResultWindowsLayout;
                EventHandler<SegmentResultWindowsLayoutEventArgs> loadEventHandler;

                // Same compare-and-swap retry as AutoLevelEvent, applied to
                // requestResultWindowsLayout.
                do
                {
                    loadEventHandler = handler;

                    EventHandler<SegmentResultWindowsLayoutEventArgs> tempEventHanlder = (EventHandler<SegmentResultWindowsLayoutEventArgs>)Delegate.Combine(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<SegmentResultWindowsLayoutEventArgs>>(ref requestResultWindowsLayout, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler);
                
            }

            remove
            {
                EventHandler<SegmentResultWindowsLayoutEventArgs> handler = requestResultWindowsLayout;
                EventHandler<SegmentResultWindowsLayoutEventArgs> loadEventHandler;

                do
                {
                    loadEventHandler = handler;

                    EventHandler<SegmentResultWindowsLayoutEventArgs> tempEventHanlder = (EventHandler<SegmentResultWindowsLayoutEventArgs>)Delegate.Remove(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<SegmentResultWindowsLayoutEventArgs>>(ref requestResultWindowsLayout, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler);
                
            }
        }

        /// <summary>
        /// Event handler for restoring the window layout in CombiView
        /// </summary>
        public event EventHandler<SegmentResultWindowsLayoutEventArgs> RestoreResultWindowsLayout
        {
            add
            {
                EventHandler<SegmentResultWindowsLayoutEventArgs> handler = restoreResultWindowsLayout;
                EventHandler<SegmentResultWindowsLayoutEventArgs> loadEventHandler;

                do
                {
                    loadEventHandler = handler;

                    EventHandler<SegmentResultWindowsLayoutEventArgs> tempEventHanlder = (EventHandler<SegmentResultWindowsLayoutEventArgs>)Delegate.Combine(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<SegmentResultWindowsLayoutEventArgs>>(ref restoreResultWindowsLayout, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler);
                
            }

            remove
            {
                EventHandler<SegmentResultWindowsLayoutEventArgs> handler = restoreResultWindowsLayout;
                EventHandler<SegmentResultWindowsLayoutEventArgs> loadEventHandler;

                do
                {
                    loadEventHandler = handler;

                    EventHandler<SegmentResultWindowsLayoutEventArgs> tempEventHanlder = (EventHandler<SegmentResultWindowsLayoutEventArgs>)Delegate.Remove(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<SegmentResultWindowsLayoutEventArgs>>(ref restoreResultWindowsLayout, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler);
                
            }
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                NotifyCollectionChangedEventHandler handler = collectionChanged;
                NotifyCollectionChangedEventHandler loadEventHandler;

                do
                {
                    loadEventHandler = handler;

                    NotifyCollectionChangedEventHandler tempEventHanlder = (NotifyCollectionChangedEventHandler)Delegate.Combine(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<NotifyCollectionChangedEventHandler>(ref collectionChanged, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler); 
            }

            remove
            {
                NotifyCollectionChangedEventHandler handler = collectionChanged;
                NotifyCollectionChangedEventHandler loadEventHandler;

                do
                {
                    loadEventHandler = handler;

                    NotifyCollectionChangedEventHandler tempEventHanlder = (NotifyCollectionChangedEventHandler)Delegate.Remove(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<NotifyCollectionChangedEventHandler>(ref collectionChanged, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler); 
            }
        }

        /// <summary> Event handler for triggering a MIMO settings group update from CombiView. </summary>
        public event EventHandler<GroupMimoSettingsEventArgs> GroupMimoSettingsEvent
        {
            add
            {
                EventHandler<GroupMimoSettingsEventArgs> handler = groupMimoSettingsEvent;
                EventHandler<GroupMimoSettingsEventArgs> loadEventHandler;

                do
                {
                    loadEventHandler = handler;

                    EventHandler<GroupMimoSettingsEventArgs> tempEventHanlder = (EventHandler<GroupMimoSettingsEventArgs>)Delegate.Combine(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<GroupMimoSettingsEventArgs>>(ref groupMimoSettingsEvent, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler);
                
            }

            remove
            {
                EventHandler<GroupMimoSettingsEventArgs> handler = groupMimoSettingsEvent;
                EventHandler<GroupMimoSettingsEventArgs> loadEventHandler;

                do
                {
                    loadEventHandler = handler;

                    EventHandler<GroupMimoSettingsEventArgs> tempEventHanlder = (EventHandler<GroupMimoSettingsEventArgs>)Delegate.Remove(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<GroupMimoSettingsEventArgs>>(ref groupMimoSettingsEvent, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler);
                
            }
        }

        /// <summary> Event handler for triggering a Sequential 80+80 SISO settings group update from CombiView. </summary>
        public event EventHandler GroupSequential80_80SisoSettingsEvent
        {
            add
            {
                EventHandler handler = groupSequential80_80SisoSettingsEvent;
                EventHandler loadEventHandler;

                do
                {
                    loadEventHandler = handler;

                    EventHandler tempEventHanlder = (EventHandler)Delegate.Combine(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref groupSequential80_80SisoSettingsEvent, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler);
                
            }

            remove
            {
                EventHandler handler = groupSequential80_80SisoSettingsEvent;
                EventHandler loadEventHandler;

                do
                {
                    loadEventHandler = handler;

                    EventHandler tempEventHanlder = (EventHandler)Delegate.Remove(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref groupSequential80_80SisoSettingsEvent, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler);
                
            }
        }

        /// <summary> Event handler for triggering a Concurrent 80+80 SISO settings group update from CombiView. </summary>
        public event EventHandler GroupConcurrent80_80SisoSettingsEvent
        {
            add
            {
                EventHandler handler = groupConcurrent80_80SisoSettingsEvent;
                EventHandler loadEventHandler;

                do
                {
                    loadEventHandler = handler;

                    EventHandler tempEventHanlder = (EventHandler)Delegate.Combine(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref groupConcurrent80_80SisoSettingsEvent, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler);
                
            }

            remove
            {
                EventHandler handler = groupConcurrent80_80SisoSettingsEvent;
                EventHandler loadEventHandler;

                do
                {
                    loadEventHandler = handler;

                    EventHandler tempEventHanlder = (EventHandler)Delegate.Remove(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref groupConcurrent80_80SisoSettingsEvent, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler);                
            }
        }

        /// <summary> Event handler for triggering a Sequential 80+80 TMIMO settings group update from CombiView. </summary>
        public event EventHandler GroupSequential80_80TMimoSettingsEvent
        {
            add
            {
                EventHandler handler = groupSequential80_80TMimoSettingsEvent;
                EventHandler loadEventHandler;

                do
                {
                    loadEventHandler = handler;

                    EventHandler tempEventHanlder = (EventHandler)Delegate.Combine(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref groupSequential80_80TMimoSettingsEvent, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler); 
            }

            remove
            {
                EventHandler handler = groupSequential80_80TMimoSettingsEvent;
                EventHandler loadEventHandler;

                do
                {
                    loadEventHandler = handler;

                    EventHandler tempEventHanlder = (EventHandler)Delegate.Remove(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref groupSequential80_80TMimoSettingsEvent, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler);                
            }
        }

        /// <summary> Event handler for triggering a Concurrent 80+80 TMIMO settings group update from CombiView. </summary>
        public event EventHandler GroupConcurrent80_80TMimoSettingsEvent
        {
            add
            {
                EventHandler handler = groupConcurrent80_80TMimoSettingsEvent;
                EventHandler loadEventHandler;

                do
                {
                    loadEventHandler = handler;

                    EventHandler tempEventHanlder = (EventHandler)Delegate.Combine(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref groupConcurrent80_80TMimoSettingsEvent, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler); 
            }

            remove
            {
                EventHandler handler = groupConcurrent80_80TMimoSettingsEvent;
                EventHandler loadEventHandler;

                do
                {
                    loadEventHandler = handler;

                    EventHandler tempEventHanlder = (EventHandler)Delegate.Remove(loadEventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref groupConcurrent80_80TMimoSettingsEvent, tempEventHanlder, loadEventHandler);
                } while (handler != loadEventHandler); 
            }
        }

        /// <summary>
        /// Static, and needs no driver. It projects every segment type the factory knows onto its
        /// standard, and the projection is re-evaluated on each read because Select is deferred.
        /// </summary>
        [XmlIgnore]
        public static IEnumerable<WirelessStandard> AvailableStandards
        {
            get
            {
                return CaptureSegmentFactory.SegmentTypes.Select(segmentTypeInfo => segmentTypeInfo.Standard);
            }
        }

        /// <summary>
        /// True as soon as one segment has a non-empty Error; an empty list gives false.
        /// </summary>
        [XmlIgnore]
        public bool HasInvalidSettings 
        {
            get
            {
                bool hasInvalidSettings = false;

                foreach (CaptureSegment segment in segments)
                {
                    if (!string.IsNullOrEmpty(segment.Error))
                    {
                        hasInvalidSettings = true;
                        break;
                    }
                }

                return hasInvalidSettings;
            }
        }

        [XmlIgnore]
        public Mt8870xOptions Mt8870xOptions
        {
            get
            {
                return this.mt8870xOptions;
            }
        }

        /// <summary>
        /// Returns the live collection. Adding or removing through it bypasses the instrument calls
        /// and the segment limit in AddSegment and RemoveSegment.
        /// </summary>
        public ObservableCollection<CaptureSegment> Segments
        {
            get
            {
                return segments;
            }
        }

        /// <summary>
        /// Callers holding this reference see Restore's new contents, because Restore refills the
        /// same instance.
        /// </summary>
        public SegmentSettingsCollection LastSegmentSettings
        {
            get
            {
                return lastSegmentSettings;
            }
        }

        public ResultWindowsLayoutData WindowLayout
        {
            get
            {
                return this.windowLayout;
            }
            set
            {
                windowLayout = value;
            }
        }

        /// <summary>
        /// Raises PropertyChanged only when the value actually differs.
        /// </summary>
        [XmlIgnore]
        public int NumberOfStreams
        {
            get
            {
                return this.numberOfStreams;
            }

            set
            {
                if (this.numberOfStreams != value)
                {
                    this.numberOfStreams = value;
                    OnPropertyChanged(() => this.NumberOfStreams);
                }
            }
        }

        /// <summary>
        /// Written by GetTriggerType after segment changes. Like NumberOfStreams, it notifies only
        /// on a real change.
        /// </summary>
        public TriggerType TriggerType
        {
            get
            {
                return this.triggerType;
            }

            set
            {
                if (this.triggerType != value)
                {
                    this.triggerType = value;
                    this.OnPropertyChanged(() => this.TriggerType);
                }
            }
        }
       


        /// <summary>
        /// The getter reads the list directly. The private setter ignores its value and exists only
        /// so that SegmentsCollectionChanged can raise PropertyChanged for Count.
        /// </summary>
        [XmlIgnore]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "This is a fake property wrapping the internal list count property.")]
        public int Count
        {
            get
            {
                return segments.Count;
            }

            private set
            {
                OnPropertyChanged(() => this.Count);
            }
        }

        /// <summary>
        /// Sums the durations of enabled segments and converts milliseconds to seconds. For
        /// example, enabled segments of 2 ms and 3 ms plus a disabled 5 ms segment give 0.005.
        /// </summary>
        [XmlIgnore]
        public double CaptureTime
        {
            get
            {
                if (segments == null || segments.Count == 0)
                {
                    return 0;
                }

                double captureTime = 0.0;

                foreach (CaptureSegment captureSegment in segments)
                {
                    if (captureSegment.Enabled) 
                    {
                        captureTime += captureSegment.DurationMilliSeconds / 1000.0;
                    }
                }

                return captureTime;
            }
        }

        /// <summary>
        /// Only the first segment decides. An empty list or an Immediate trigger gives 0; otherwise
        /// its TriggerDelay is divided by 1000, so 250 becomes 0.25.
        /// </summary>
        [XmlIgnore]
        public double TriggerDelay
        {
            get
            {
                if (segments == null || segments.Count == 0)
                {
                    return 0;
                }

                if (segments[0].Trigger == SegmentTrigger.Immediate)
                {
                    return 0;
                }

                return segments[0].TriggerDelay / 1000.0;
            }
        }

        /// <summary>
        /// Assigning the current value does nothing. A new value is written to each listed segment.
        /// Segments added later receive it from AddSegment or
        /// ReadActiveSegmentAndAddToInternalList.
        /// </summary>
        [XmlIgnore]
        public double AutoLevelTime
        {
            get
            {
                return autoLevelTime;
            }

            set
            {
                if (value != autoLevelTime)
                {
                    autoLevelTime = value;

                    foreach (CaptureSegment captureSegment in Segments)
                    {
                        captureSegment.AutoLevelTime = autoLevelTime;
                    }
                }
            }
        }

        /// <summary>
        /// Zero-based, unlike GetSegment and GetIndex, which use one-based segment numbers: index 0
        /// is segment number 1.
        /// </summary>
        [XmlIgnore]
        public CaptureSegment this[int index]
        {
            get
            {
                return segments[index];
            }
        }

        /// <summary>
        /// An empty list writes no file. Otherwise, RequestResultWindowsLayout subscribers supply
        /// the current layout, which is stored in windowLayout before the serializer writes the
        /// whole object.
        /// </summary>
        public void Save(string filePath)
        {
            if (this.Segments.Count > 0)
            {
                SegmentResultWindowsLayoutEventArgs eventArgs = new SegmentResultWindowsLayoutEventArgs(this.segments);
                this.requestResultWindowsLayout(this, eventArgs);

                this.windowLayout = eventArgs.LayoutData;

                CaptureConfigSerializer captureConfigSerializer = new CaptureConfigSerializer();
                captureConfigSerializer.WriteToFile(filePath, this);
            }
        }

        /// <summary>
        /// All checks run before Clear. A file that fails a slot or option check therefore throws
        /// FileLoadException and leaves the current segments on the instrument and in the list
        /// untouched.
        /// </summary>
        public void Restore(string filePath)
        {
            CaptureConfigSerializer captureConfigSerializer = new CaptureConfigSerializer();
            CaptureConfig newCaptureConfig = captureConfigSerializer.ReadFromFile(filePath);
            string srwResourceAddress = string.Empty;
            bool isTruMimo = false;

            // Because of the else-if chain, only the first matching group kind is checked. For
            // example, a file with both True MIMO and concurrent 80+80 True MIMO segments gets
            // only the True MIMO slot check. Sequential 80+80 SISO segments on their own get no
            // slot check and leave isTruMimo false.
            if (newCaptureConfig.IsTrueMimo() == true)
            {
                this.CheckCaptureConfigurationValiddForTMimo(newCaptureConfig);
                isTruMimo = true;
            }
            else if (newCaptureConfig.IsSequential80_80TMimo() == true)
            {
                this.CheckCaptureConfigurationValiddForSequential80_80TMimo(newCaptureConfig);
                isTruMimo = true;
            }
            else if (newCaptureConfig.IsConcurrent80_80Siso() == true)
            {
                this.CheckCaptureConfigurationValiddForConcurrent80_80Siso(newCaptureConfig);
                isTruMimo = true;
            }
            else if (newCaptureConfig.IsConcurrent80_80TMimo() == true)
            {
                this.CheckCaptureConfigurationValiddForConcurrent80_80TMimo(newCaptureConfig);
                isTruMimo = true;
            }

            // Every segment in the file is checked against the installed options and the model,
            // whichever group kind was detected.
            this.CheckCaptureConfigAgainstOptions(newCaptureConfig);
            // Direct cast: the driver identity must be an MU887000xIdentity, or an
            // InvalidCastException is thrown.
            int mainframeSlotNumber = ((MU887000xIdentity)mt8870xSrw.Identity).MainframeSlotNumber;

            // Take the IP address of this module from a VISA resource string
            Type sessionType = this.mt8870xSrw.SessionType();
            // The module address is extracted only for VISA sessions. The regex takes the first
            // group of four dot-separated numbers of one to three digits in the resource string.
            // With no match, srwResourceAddress keeps its initial value.
            if (sessionType.Equals(typeof(visa32)))
            {
                Match ipAddressMatch = Regex.Match(this.mt8870xSrw.Identity.Resource, "\\d{1,3}\\.\\d{1,3}\\.\\d{1,3}\\.\\d{1,3}");
                if (ipAddressMatch.Success)
                {
                    srwResourceAddress = ipAddressMatch.Value;
                }
            }

            // Clears both the instrument list and the local list. If the instrument still reports
            // segments, TryClearMT8870xSegmentList throws and nothing from the file is added.
            this.Clear();
            // first marks whether the loop is inside a run of adjacent WlanSequentialMimoSegment
            // entries. startMasterSegmentNumber holds the one-based position of that run's first
            // entry.
            bool first = false;
            int startMasterSegmentNumber = 1;

            int indexMultiMimoConfig = 0;
            for (indexMultiMimoConfig = 0; indexMultiMimoConfig < newCaptureConfig.Segments.Count; ++indexMultiMimoConfig)
            {
                // Each run of adjacent sequential MIMO segments takes its first member as master,
                // and only a stored MasterSegmentNumber of 0 is filled in. For example, CW, Seq,
                // Seq, CW, Seq with zeros gives master 2 to positions 2 and 3, and master 5 to
                // position 5.
                if (newCaptureConfig.Segments[indexMultiMimoConfig] is WlanSequentialMimoSegment)
                {
                    WlanSequentialMimoSegment multiMimo;
                    multiMimo = newCaptureConfig.Segments[indexMultiMimoConfig] as WlanSequentialMimoSegment;

                    if (first == false)
                    {
                        first = true;
                        startMasterSegmentNumber = indexMultiMimoConfig + 1;
                    }

                    int masterSegmentNumber = multiMimo.MasterSegmentNumber;
                    if (masterSegmentNumber == 0)
                    {
                        multiMimo.MasterSegmentNumber = startMasterSegmentNumber;
                    }
                }
                else
                {
                    // Any other segment type ends the run, so the next sequential MIMO segment
                    // starts a new group.
                    first = false;
                }

                // Applies only to group kinds flagged above and only on the slot 1 module: a
                // segment whose stored IP address equals this module's own address is rewritten to
                // the literal below.
                if (isTruMimo && (mainframeSlotNumber == 1) && (newCaptureConfig.Segments[indexMultiMimoConfig].IpAddress == srwResourceAddress))
                {
                    newCaptureConfig.Segments[indexMultiMimoConfig].IpAddress = "0.0.0.0";
                }

                // AddSegment initialises each deserialized segment against this driver, appends
                // its standard on the instrument and applies its settings. At the segment limit it
                // shows a warning and this segment is not added.
                this.AddSegment(newCaptureConfig.Segments[indexMultiMimoConfig]);
            }

            // The loaded last-used settings replace the current ones entirely.
            this.LastSegmentSettings.Clear();
            foreach (SegmentSettings settings in newCaptureConfig.LastSegmentSettings)
            {
                this.LastSegmentSettings.Add(settings);
            }

            // Raising all five group events makes MIMO masters collect their slaves and pairs the
            // 80+80 segments. The four 80+80 handlers all call Group80_80Segments, which throws if
            // the list holds an odd number of 80+80 segments.
            this.groupMimoSettingsEvent(this, new GroupMimoSettingsEventArgs(false));
            this.groupSequential80_80SisoSettingsEvent(this, EventArgs.Empty);
            this.groupConcurrent80_80SisoSettingsEvent(this, EventArgs.Empty);
            this.groupSequential80_80TMimoSettingsEvent(this, EventArgs.Empty);
            this.groupConcurrent80_80TMimoSettingsEvent(this, EventArgs.Empty);

            // A file without a layout keeps the previous windowLayout. The restore event fires
            // only when there are segments to lay out.
            if (newCaptureConfig.WindowLayout != null)
            {
                this.windowLayout = newCaptureConfig.WindowLayout;

                if (this.Segments.Count > 0)
                {
                    SegmentResultWindowsLayoutEventArgs eventArgs = new SegmentResultWindowsLayoutEventArgs(this.segments, this.windowLayout);
                    this.restoreResultWindowsLayout(this, eventArgs);
                }
            }

            // For the flagged group kinds, a modal dialog lists every segment except number 1 with
            // the IP address it now holds.
            if (isTruMimo == true) 
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("The loaded settings contain slave segments with the following IP Addresses:");
                sb.AppendLine("");
                foreach (CaptureSegment captureSegment in this.Segments)
                {
                    if (captureSegment.SegmentNumber != 1)
                    {
                        sb.AppendFormat("[{0}] : {1}", captureSegment.SegmentNumber, captureSegment.IpAddress);
                        sb.AppendLine("");
                    }
                }
                sb.AppendLine("");
                sb.AppendLine("Please change them if they are not correct.");

                MessageBox.Show(sb.ToString(), "Check Segment IP Addresses", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Under the mutex, each queued segment configures its power setting for the given
        /// auto-level flag and then applies its settings. If a segment reports an Error, an
        /// ArgumentException with that text is thrown. Later segments are skipped and the list is
        /// not cleared, so every queued segment, including those already applied, is applied again
        /// on the next call.
        /// </summary>
        public void ApplyPendingChanges(bool autoLevel)
        {
            this.pendingChangesMutex.WaitOne();

            try
            {
                if (this.segmentsPendingChanges.Count > 0)
                {
                    foreach (CaptureSegment captureSegment in this.segmentsPendingChanges)
                    {
                        captureSegment.ConfigureApplyPowerSetting(autoLevel);
                        if (!string.IsNullOrEmpty(captureSegment.Error))
                        {
                            throw new ArgumentException(captureSegment.Error);
                        }

                        captureSegment.ApplySettings();
                    }

                    this.segmentsPendingChanges.Clear();
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Released in finally, so an exception from a segment does not leave other threads
                // blocked in WaitOne.
                this.pendingChangesMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Refreshes only the auto-level power of each segment through ReadAutoLevePower; no other
        /// setting is re-read.
        /// </summary>
        public void ReadSettings()
        {
            foreach (CaptureSegment segment in this.segments)
            {
                segment.ReadAutoLevePower();
            }
        }

        /// <summary>
        /// Converts the zero-based list position to a one-based segment number. A segment that is
        /// not in the list keeps IndexOf's -1.
        /// </summary>
        public int GetIndex(CaptureSegment captureSegment)
        {
            int index = this.segments.IndexOf(captureSegment);

            if (index >= 0)
            {
                index = index + 1;
            }
            
            return index;
        }

        public int GetCount()
        {
            return this.segments.Count();
        }

        /// <summary>
        /// Takes a one-based segment number: 1 returns the first segment, and 0 throws
        /// ArgumentOutOfRangeException from the collection.
        /// </summary>
        public CaptureSegment GetSegment(int segmentIndex)
        {
            return this.Segments[segmentIndex - 1];
        }

        /// <summary>
        /// True when every segment is CW, and also for an empty list.
        /// </summary>
        public bool IsCwOnly()
        {
            foreach (CaptureSegment captureSegment in this.segments)
            {
                if (captureSegment.Standard != WirelessStandard.CW) 
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The instrument removes the segment by the one-based number from GetIndex, and the count
        /// is then compared. If it did not drop by exactly one, InvalidOperationException is thrown
        /// before the local list changes, which keeps both lists aligned. On success the segment
        /// leaves the list and the pending queue and is disposed, so it must not be reused.
        /// </summary>
        public void RemoveSegment(CaptureSegment segment)
        {
            int segmentCountBeforeRemove = mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
            this.mt8870xSrw.Config.SRWireless.Segment.Remove(this.GetIndex(segment));
            int segmentCountAfterRemove = mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;

            if (segmentCountAfterRemove != (segmentCountBeforeRemove - 1))
            {
                throw new InvalidOperationException("Tried to remove a segment from the list but the operation failed.  The number of segments in the list remained unchanged.");
            }

            this.segments.Remove(segment);
            this.segmentsPendingChanges.Remove(segment);
            segment.Dispose();
        }

        /// <summary>
        /// The instrument list is cleared first; the local lists are emptied only after that
        /// succeeded.
        /// </summary>
        public void Clear()
        {
            this.TryClearMT8870xSegmentList();

            this.segments.Clear();
            this.segmentsPendingChanges.Clear();
        }

        /// <summary>
        /// The standard comes from the first installed option in a fixed priority: CW, 802.11n, ac,
        /// ax, be, then Bluetooth. For example, with only the ax and Bluetooth options installed,
        /// an 802.11ax segment is appended. The segment is then read back from the instrument, as
        /// in CreateNewSegment.
        /// </summary>
        public CaptureSegment CreateNewDefaultSegment()
        {
            if (this.segments.Count == MaximumNumberOfSegments)
            {
                MessageBox.Show("No more segments can be added.", "CombiView", MessageBoxButton.OK, MessageBoxImage.Warning);
                
                return null;
            }

            if (this.mt8870xOptions.AveragePowerAndFrequencyTxMeasurementsOptionOn)
            {
                this.mt8870xSrw.Config.SRWireless.Segment.Append(WirelessStandard.CW);
            }
            else if (this.mt8870xOptions.Wlan80211agbnTxMeasurementsOptionOn)
            {
                this.mt8870xSrw.Config.SRWireless.Segment.Append(WirelessStandard.WLan_N);
            }
            else if (this.mt8870xOptions.Wlan80211acTxMeasurementsOptionOn)
            {
                this.mt8870xSrw.Config.SRWireless.Segment.Append(WirelessStandard.WLan_AC);
            }
            else if (this.mt8870xOptions.Wlan80211axTxMeasurementsOptionOn)
            {
                this.mt8870xSrw.Config.SRWireless.Segment.Append(WirelessStandard.WLan_AX);
            }
            else if (this.mt8870xOptions.Wlan80211beTxMeasurementsOptionOn)
            {
                this.mt8870xSrw.Config.SRWireless.Segment.Append(WirelessStandard.WLan_BE);
            }
            else if (this.mt8870xOptions.BluetoothTxMeasurementsOptionOn)
            {
                this.mt8870xSrw.Config.SRWireless.Segment.Append(WirelessStandard.Bluetooth);
            }

            return this.ReadActiveSegmentAndAddToInternalList();
        }

        /// <summary>
        /// Walks the list in order. Each True MIMO master clears its slaves and restarts the
        /// numbering, and each following slave is attached to the most recent master, numbered from
        /// 1. For M, S, S, M, S the slaves get 1 and 2, then 1 under the second master.
        /// </summary>
        public void GroupMimoSegments()
        {
            int mimoSlaveNumber = 0;
            WlanTrueMimoMasterSegment masterSegment = null;
            foreach (CaptureSegment captureSegment in this.Segments)
            {
                if (captureSegment is WlanTrueMimoMasterSegment)
                {
                    masterSegment = captureSegment as WlanTrueMimoMasterSegment;
                    masterSegment.ClearMimoSlaves();
                    mimoSlaveNumber = 0;
                }

                if (captureSegment is WlanTrueMimoSlaveSegment)
                {
                    WlanTrueMimoSlaveSegment slaveSegment = captureSegment as WlanTrueMimoSlaveSegment;
                    slaveSegment.AddMimoMaster(++mimoSlaveNumber, masterSegment);
                    masterSegment.AddMimoSlave(slaveSegment);
                }
            }
        }

        /// <summary>
        /// Returns nothing, so callers cannot tell whether the segment limit stopped the append.
        /// </summary>
        public void AppendMultiSegment(WirelessStandard standard)
        {
            this.CreateNewSegment(standard);
        }

        /// <summary>
        /// The master number is fixed before the loop as the position the first new segment will
        /// take. For example, with 3 existing segments and numberOfSegments 2, both new segments
        /// get MasterSegmentNumber 4 through InitialiseSegment. The group event then relinks the
        /// MIMO segments.
        /// </summary>
        public void AddSequentialMimoSegment(int numberOfSegments)
        {
            this.sequentialMimoMasterSegmentNumber = this.Segments.Count + 1;
            for (int segment = 0; segment < numberOfSegments; segment++)
            {
                WlanSequentialMimoSegment multiSegment = (WlanSequentialMimoSegment)this.CreateNewSegment(WirelessStandard.WLan_Sequential_Mimo);
            }

            this.groupMimoSettingsEvent(this, new GroupMimoSettingsEventArgs(true));
        }

        /// <summary>
        /// numberOfSegments includes the master: 4 creates one master and three slaves numbered 1
        /// to 3. They are linked both ways here, and GroupMimoSegments links them again when the
        /// event is raised.
        /// </summary>
        public void AddTrueMimoSegment(int numberOfSegments)
        {
            WlanTrueMimoMasterSegment masterSegment = (WlanTrueMimoMasterSegment)this.CreateNewSegment(WirelessStandard.WLan_True_Mimo_M);
            for (int slaveCount = 1; slaveCount < numberOfSegments; slaveCount++)
            {
                WlanTrueMimoSlaveSegment slaveSegment = (WlanTrueMimoSlaveSegment)this.CreateNewSegment(WirelessStandard.WLan_True_Mimo_S);
                slaveSegment.AddMimoMaster(slaveCount, masterSegment);
                masterSegment.AddMimoSlave(slaveSegment);
            }

            this.groupMimoSettingsEvent(this, new GroupMimoSettingsEventArgs(true));
        }

        /// <summary>
        /// Appends two sequential 80+80 SISO segments. The event then pairs all 80+80 segments in
        /// the list two at a time, in list order.
        /// </summary>
        public void AddSequential80_80SisoSegmentgroup()
        {
            WlanSeq80_80SisoSegment segment80_80_1 = (WlanSeq80_80SisoSegment)this.CreateNewSegment(WirelessStandard.Wlan_Seq_80_80_Siso);
            WlanSeq80_80SisoSegment segment80_80_2 = (WlanSeq80_80SisoSegment)this.CreateNewSegment(WirelessStandard.Wlan_Seq_80_80_Siso);
            
            this.groupSequential80_80SisoSettingsEvent(this, EventArgs.Empty);
        }

        public void AddConcurrent80_80SisoSegmentgroup()
        {
            WlanConcurrent80_80SisoMasterSegment segment80_80_SISO_Master = (WlanConcurrent80_80SisoMasterSegment)this.CreateNewSegment(WirelessStandard.Wlan_Concurrent_80_80_Siso_M);
            WlanConcurrent80_80SisoSlaveSegment segment80_80_SISO_Slave = (WlanConcurrent80_80SisoSlaveSegment)this.CreateNewSegment(WirelessStandard.Wlan_Concurrent_80_80_Siso_S);

            this.groupConcurrent80_80SisoSettingsEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Appends two masters, then two slaves per extra stream: 2 × numberOfStreams segments in
        /// all. For example, numberOfStreams 2 adds M, M, S, S in that order, which is the order
        /// the pairing in Group80_80Segments walks.
        /// </summary>
        public void AddSequential80_80TMimoSegmentgroup(int numberOfStreams)
        {
            WlanSeq80_80TMimoMasterSegment masterSegment80_80 = (WlanSeq80_80TMimoMasterSegment)this.CreateNewSegment(WirelessStandard.Wlan_Seq_80_80_True_Mimo_M);
            WlanSeq80_80TMimoMasterSegment masterSegment80_80_pair = (WlanSeq80_80TMimoMasterSegment)this.CreateNewSegment(WirelessStandard.Wlan_Seq_80_80_True_Mimo_M);
            for (int slaveCount = 1; slaveCount < numberOfStreams; slaveCount++)
            {
                WlanSeq80_80TMimoSlaveSegment slaveSegment80_80 = (WlanSeq80_80TMimoSlaveSegment)this.CreateNewSegment(WirelessStandard.Wlan_Seq_80_80_True_Mimo_S);
                WlanSeq80_80TMimoSlaveSegment slaveSegment80_80_pair = (WlanSeq80_80TMimoSlaveSegment)this.CreateNewSegment(WirelessStandard.Wlan_Seq_80_80_True_Mimo_S);
            }

            this.groupSequential80_80TMimoSettingsEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Appends one master and one slave, then two more slaves per extra stream. For example,
        /// numberOfStreams 3 appends M followed by five S segments, six in all.
        /// </summary>
        public void AddConcurrent80_80TMimoSegmentgroup(int numberOfStreams)
        {
            WlanConcurrent80_80TMimoMasterSegment masterSegment80_80 = (WlanConcurrent80_80TMimoMasterSegment)this.CreateNewSegment(WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_M);
            WlanConcurrent80_80TMimoSlaveSegment slaveSegment80_80 = (WlanConcurrent80_80TMimoSlaveSegment)this.CreateNewSegment(WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_S);
            
            for (int slaveCount = 1; slaveCount < numberOfStreams; slaveCount++)
            {
                WlanConcurrent80_80TMimoSlaveSegment slaveSegment80_80_stream_n = (WlanConcurrent80_80TMimoSlaveSegment)this.CreateNewSegment(WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_S);
                WlanConcurrent80_80TMimoSlaveSegment slaveSegment80_80_pair_stream_n = (WlanConcurrent80_80TMimoSlaveSegment)this.CreateNewSegment(WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_S);
            }

            this.groupConcurrent80_80TMimoSettingsEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns null after a warning when the list is full. Callers that cast the result and use
        /// it must allow for that.
        /// </summary>
        public CaptureSegment CreateNewSegment(WirelessStandard standard)
        {
            if (this.segments.Count == MaximumNumberOfSegments)
            {
                MessageBox.Show("No more segments can be added.", "CombiView", MessageBoxButton.OK, MessageBoxImage.Warning);
                return null;
            }

            // The instrument appends first; the local object is only created from what the
            // instrument then reports.
            this.mt8870xSrw.Config.SRWireless.Segment.Append(standard);

            // The new segment becomes the current segment, read it to setup 
            // the internal object and to throw an exception if we must
            CaptureSegment capturSegment = this.ReadActiveSegmentAndAddToInternalList();

            return capturSegment;
        }

        /// <summary>
        /// Refreshes the static Model from the driver. Without a driver, Model keeps whatever value
        /// was last stored, possibly by another instance, since the field is static.
        /// </summary>
        public void ChkModel()
        {
            if (mt8870xSrw != null)
            {
                Model = this.mt8870xSrw.GetModel2();
            }
        }

        /// <summary>
        /// Sequential MIMO and both True MIMO kinds count. Like most Is* checks here, it refreshes
        /// the static Model first when a driver is attached; Is80_80 does not.
        /// </summary>
        public bool IsMimo()
        {
            if (this.mt8870xSrw != null)
            {
                Model = this.mt8870xSrw.GetModel2();
            }

            foreach (CaptureSegment segment in this.Segments)
            {
                if (segment is WlanSequentialMimoSegment || segment is WlanTrueMimoSlaveSegment || segment is WlanTrueMimoMasterSegment) 
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only True MIMO master or slave segments count; sequential MIMO does not.
        /// </summary>
        public bool IsTrueMimo()
        {
            if (this.mt8870xSrw != null)
            {
                Model = this.mt8870xSrw.GetModel2();
            }

            foreach (CaptureSegment segment in this.Segments)
            {
                if (segment is WlanTrueMimoSlaveSegment || segment is WlanTrueMimoMasterSegment)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Any of the seven 80+80 segment types makes this true. It makes no model query.
        /// </summary>
        public bool Is80_80()
        {
            foreach (CaptureSegment segment in this.Segments)
            {
                if (segment is WlanSeq80_80SisoSegment || segment is WlanConcurrent80_80SisoMasterSegment || segment is WlanConcurrent80_80SisoSlaveSegment || segment is WlanSeq80_80TMimoMasterSegment || segment is WlanSeq80_80TMimoSlaveSegment || segment is WlanConcurrent80_80TMimoMasterSegment || segment is WlanConcurrent80_80TMimoSlaveSegment)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only WlanSeq80_80SisoSegment counts; the concurrent SISO kinds are checked by
        /// IsConcurrent80_80Siso.
        /// </summary>
        public bool IsSequential80_80Siso()
        {
            if (this.mt8870xSrw != null)
            {
                Model = this.mt8870xSrw.GetModel2();
            }

            foreach (CaptureSegment segment in this.Segments)
            {
                if (segment is WlanSeq80_80SisoSegment)
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsConcurrent80_80Siso()
        {
            if (this.mt8870xSrw != null)
            {
                Model = this.mt8870xSrw.GetModel2();
            }

            foreach (CaptureSegment segment in this.Segments)
            {
                if (segment is WlanConcurrent80_80SisoMasterSegment || segment is WlanConcurrent80_80SisoSlaveSegment)
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsSequential80_80TMimo()
        {
            if (this.mt8870xSrw != null)
            {
                Model = this.mt8870xSrw.GetModel2();
            }

            foreach (CaptureSegment segment in this.Segments)
            {
                if (segment is WlanSeq80_80TMimoMasterSegment || segment is WlanSeq80_80TMimoSlaveSegment)
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsConcurrent80_80TMimo()
        {
            if (this.mt8870xSrw != null)
            {
                Model = this.mt8870xSrw.GetModel2();
            }

            foreach (CaptureSegment segment in this.Segments)
            {
                if (segment is WlanConcurrent80_80TMimoMasterSegment || segment is WlanConcurrent80_80TMimoSlaveSegment)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Takes a segment built elsewhere; Restore passes deserialized ones. With a driver
        /// attached, the segment is initialised with the driver, options and this container, added
        /// locally, its standard is appended on the instrument, and its settings are written with
        /// ApplySettings(true). Without a driver the instrument steps are skipped. Auto-level time,
        /// path loss compensation and trigger type are then brought in line.
        /// </summary>
        public void AddSegment(CaptureSegment captureSegment)
        {
            if (this.segments.Count == MaximumNumberOfSegments)
            {
                MessageBox.Show("No more segments can be added.", "CombiView", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            if (this.mt8870xSrw != null)
            {
                captureSegment.Initialize(this.mt8870xSrw, this.mt8870xOptions, this);
            }

            // Subscribed before the steps below, so any PropertyChanged they raise already queues
            // the segment as pending.
            captureSegment.PropertyChanged += this.SegmentPropertyChanged;

            // Will validate the settings against the Mt8870x
            this.segments.Add(captureSegment);

            if (this.mt8870xSrw != null)
            {
                this.mt8870xSrw.Config.SRWireless.Segment.Append(captureSegment.Standard);
                captureSegment.ApplySettings(true);
            }

            captureSegment.AutoLevelTime = AutoLevelTime;
            // Uses the segment's FrequencyMHz, which the settings above may have set.
            this.UpdatePathLossCompensationForSegment(captureSegment);
            this.GetTriggerType();
        }

        /// <summary>
        /// Standard dispose pattern: managed cleanup runs here, and finalization is suppressed.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the mutex and every segment, and detaches this object's own handlers from its
        /// events and from the path loss control. It works after either constructor, because the
        /// path loss subscription is removed only when a control is attached.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.pendingChangesMutex != null)
                {
                    this.pendingChangesMutex.Dispose();
                }

                if (this.segments != null)
                {
                    this.segments.CollectionChanged -= this.SegmentsCollectionChanged;
                    foreach (CaptureSegment segment in this.segments)
                    {
                        segment.Dispose();
                    }
                }

                this.GroupMimoSettingsEvent -= this.GroupMimoSettings;
                this.GroupSequential80_80SisoSettingsEvent -= this.GroupSequential80_80SisoSettings;
                this.GroupConcurrent80_80SisoSettingsEvent -= this.GroupConcurrent80_80SisoSettings;
                this.GroupSequential80_80TMimoSettingsEvent -= this.GroupSequential80_80TMimoSettings;
                this.GroupConcurrent80_80TMimoSettingsEvent -= this.GroupConcurrent80_80TMimoSettings;

                if (this.pathLossControl != null)
                {
                    this.pathLossControl.PathLossUpdated -= this.PathLossUpdatedHandler;
                }
            }
        }

        /// <summary>
        /// Deep copy by XML round trip. The segment is serialized into memory, the stream is
        /// rewound to position 0 so Deserialize reads from the start, and a new object is built.
        /// Only what XmlSerializer writes survives: public read/write members without [XmlIgnore].
        /// </summary>
        private static CaptureSegment CloneCaptureSegment(CaptureSegment segment)
        {
            XmlSerializer xs = new XmlSerializer(typeof(CaptureSegment));

            using (MemoryStream memoryStream = new MemoryStream())
            {
                xs.Serialize(memoryStream, (object)segment);
                memoryStream.Position = 0;
                return (CaptureSegment)xs.Deserialize(memoryStream);
            }
        }

        /// <summary>
        /// Collects every Wlan80_80BaseSegment in the whole list, not only a newly added group, and
        /// pairs them two at a time in list order. For A, B, C, D, A becomes primary paired with B,
        /// and C becomes primary paired with D. An odd count throws InvalidOperationException
        /// before any segment is changed.
        /// </summary>
        private void Group80_80Segments()
        {
            List<CaptureSegment> segmentsToGroup = Segments.Where(x => x is Wlan80_80BaseSegment).ToList();

            if (segmentsToGroup.Count % 2 != 0)
            {
                throw new InvalidOperationException("Uneven number of sequential 80+80 segments.");
            }

            for (int segmentIndex = 0; segmentIndex < segmentsToGroup.Count; segmentIndex += 2)
            {
                Wlan80_80BaseSegment primarySegment = segmentsToGroup[segmentIndex] as Wlan80_80BaseSegment;
                Wlan80_80BaseSegment secondarySegment = segmentsToGroup[segmentIndex + 1] as Wlan80_80BaseSegment;

                // Links are set in both directions, so either member of a pair can reach the
                // other.
                primarySegment.IsPrimary = true;
                primarySegment.PairedSegment = secondarySegment;

                secondarySegment.IsSecondary = true;
                secondarySegment.PairedSegment = primarySegment;
            }
        }

        /// <summary>
        /// Searches all children of this module's parent identity for the given slot number. The
        /// foreach casts each child to MU887000xIdentity, so a child of another identity type
        /// throws InvalidCastException.
        /// </summary>
        private bool MainframeSlotIsOccupied(int slotNumber)
        {
            bool isOccupied = false;
            foreach (MU887000xIdentity identity in this.mt8870xSrw.Identity.Parent.Children)
            {
                if (identity.MainframeSlotNumber == slotNumber)
                {
                    isOccupied = true;
                    break;
                }
            }

            return isOccupied;
        }
        private void GroupMimoSettings(object sender, GroupMimoSettingsEventArgs e)
        {
            this.GroupMimoSegments();
        }

        /// <summary>
        /// The four 80+80 handlers all regroup every 80+80 segment, so raising any one of their
        /// events relinks every 80+80 kind.
        /// </summary>
        private void GroupSequential80_80SisoSettings(object sender, EventArgs e)
        {
            this.Group80_80Segments();
        }

        private void GroupConcurrent80_80SisoSettings(object sender, EventArgs e)
        {
            this.Group80_80Segments();
        }

        private void GroupSequential80_80TMimoSettings(object sender, EventArgs e)
        {
            this.Group80_80Segments();
        }

        private void GroupConcurrent80_80TMimoSettings(object sender, EventArgs e)
        {
            this.Group80_80Segments();
        }

        /// <summary>
        /// The count is read back after Clear. Any segment the instrument still reports raises
        /// InvalidOperationException, so callers never empty the local list while the instrument
        /// keeps segments.
        /// </summary>
        private void TryClearMT8870xSegmentList()
        {
            this.mt8870xSrw.Config.SRWireless.Segment.Clear();

            if (this.mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments != 0)
            {
                throw new InvalidOperationException("Tried to clear the segment list but the operation failed.  There are still segments in the list.");
            }
        }

        /// <summary>
        /// After disarming, calibration data is loaded only when IsVersion311Framework matches. The
        /// language is switched to SCPI for the diagnostic writes and back to Native afterwards,
        /// leaving later driver calls in Native mode. IsVersion311Framework also sets the static
        /// Model.
        /// </summary>
        private void InitializeInstrument()
        {
            // If the trigger is armed, abort the trigger wait; otherwise all API's will time out.
            this.CheckTriggerNotArmed();

            if (IsVersion311Framework() == true)
            {
                this.mt8870xSrw.System.Language = Rendalor.SELNOVAN.Mt8870x.Driver.Types.RemoteLanguageMode.SCPI;
                ApplyCalData();
                this.mt8870xSrw.System.Language = Rendalor.SELNOVAN.Mt8870x.Driver.Types.RemoteLanguageMode.Native;
            }
        }

        /// <summary>
        /// If the armed bit is set, the measurement is aborted and the status is polled until the
        /// completed bit appears. retryCount starts at 10 and the loop runs while the value before
        /// the decrement is positive. With no completion it therefore polls 11 times, sleeping 50
        /// ms after each, about 550 ms in all, and then returns without error.
        /// </summary>
        private void CheckTriggerNotArmed()
        {
            int measurementStatus = this.mt8870xSrw.MeasurementStatus();

            if ((measurementStatus & MeasurementArmedBit) == MeasurementArmedBit)
            {
                this.mt8870xSrw.Abort.ShortRangeWireless();

                int retryCount = 10;
                int retryCountResetValue;
                do
                {
                    measurementStatus = this.mt8870xSrw.MeasurementStatus();
                    if ((measurementStatus & MeasurementCompletedBit) == MeasurementCompletedBit)
                    {
                        // Seeing the completed bit sets the counter to 0, so the loop condition
                        // fails and the loop exits at once, without sleeping.
                        retryCount = 0;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(50);
                    }

                    retryCountResetValue = retryCount;
                    retryCount = retryCountResetValue - 1;
                }
                while (retryCountResetValue > 0);
            }
        }

        /// <summary>
        /// Seven diagnostic commands sent one after another in this fixed order, with no reply
        /// read. InitializeInstrument wraps them in the SCPI language mode.
        /// </summary>
        private void ApplyCalData()
        {
            mt8870xSrw.Diagnostics.Write("MCLOADINI 1");
            mt8870xSrw.Diagnostics.Write("MCLOADINI 2");
            mt8870xSrw.Diagnostics.Write("MCLOADINI 4");
            mt8870xSrw.Diagnostics.Write("MCLOADINI 8");
            mt8870xSrw.Diagnostics.Write("MCLOADINI 10");
            mt8870xSrw.Diagnostics.Write("MCLOADINI 14");
            mt8870xSrw.Diagnostics.Write("MCLOADINI 28");
        }

        /// <summary>
        /// Static, so all instances share the last model string read by any of them. It starts
        /// empty until the first query.
        /// </summary>
        public static string Model = "";

        public static String GetModel()
        {
            return Model;
        }
        
        /// <summary>
        /// Stores the second comma-separated field of the *IDN? reply, the model field in the IEEE
        /// 488.2 layout, in Model. The version reply must consist of exactly four dot-separated
        /// integers and matches only major 0, minor 0, patch at most 200 and build 0. For example,
        /// parts 0, 0, 150, 0 give true; patch 201 or major 1 gives false.
        /// </summary>
        private bool IsVersion311Framework()
        {
            string response = mt8870xSrw.Diagnostics.Query("*IDN?");
            string[] v = response.Split(',');

            Model = v[1].ToString();

            string strVer = mt8870xSrw.Diagnostics.Query("STAT:SRW:VERS?");
            string[] nums = strVer.Split('.');
            // A reply with any other number of parts, or a part that is not an integer or
            // overflows Int32, gives false rather than throwing.
            if (nums.Length == 4)
            {
                int nMajorVer, nMinorVer, nPatch, nBuild;
                try
                {
                    nMajorVer = Convert.ToInt32(nums[0]);
                    nMinorVer = Convert.ToInt32(nums[1]);
                    nPatch = Convert.ToInt32(nums[2]);
                    nBuild = Convert.ToInt32(nums[3]);
                }
                catch (FormatException)
                {
                    return false;
                }
                catch (OverflowException)
                {
                    return false;
                }
                if (nMajorVer == 0 && nMinorVer == 0 && nPatch <= 200 && nBuild == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The first segment that is effectively enabled decides. Its Level trigger gives
        /// TriggerType.Level, and any other trigger gives None. If no segment is enabled, the
        /// result is also None. For example, segment 1 disabled and segment 2 enabled with a Level
        /// trigger gives Level.
        /// </summary>
        private void GetTriggerType()
        {
            if (this.segments.Count == 0)
            {
                this.TriggerType = TriggerType.None;
                return;
            }

            TriggerType triggerType = TriggerType.None;
            bool enabled;

            foreach (CaptureSegment segment in this.Segments)
            {
                enabled = false;

                // Queued segments use PendingEnabledState, so the result reflects edits that
                // ApplyPendingChanges has not yet written.
                if (this.segmentsPendingChanges.Contains(segment))
                {
                    enabled = segment.PendingEnabledState;
                }
                else
                {
                    enabled = segment.Enabled;
                }

                if (enabled)
                {
                    triggerType = (segment.Trigger == SegmentTrigger.Level) ? TriggerType.Level : TriggerType.None;
                    break;
                }
            }

            this.TriggerType = triggerType;
        }

        /// <summary>
        /// Same limit test as the add methods, but it throws NotSupportedException instead of
        /// showing a warning.
        /// </summary>
        private void ThrowIfAtMaximumNumberOfSegments()
        {
            if (this.segments.Count == MaximumNumberOfSegments)
            {
                throw new NotSupportedException(string.Format("The maximum number of segments allowed is {0}", MaximumNumberOfSegments));
            }
        }

        /// <summary>
        /// Assigning Count runs its private setter, which raises PropertyChanged for Count. The
        /// original sender and args are then forwarded unchanged.
        /// </summary>
        private void SegmentsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.Count = this.segments.Count;
            this.collectionChanged(sender, e);
        }

        /// <summary>
        /// Builds the local list from the instrument by making each segment number from 1 to
        /// NumberOfSegments active in turn and reading it. An ArgumentException during any read
        /// discards everything and falls back to one default segment. The return value is then 1,
        /// or 0 when no option allows a default.
        /// </summary>
        private int ReadAllSegmentsFromMT8870x()
        {
            int numberOfSegments = mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
            // The standard checked here is the one the instrument reports before the loop. During
            // construction the list is empty, so the master number becomes 1.
            if ((numberOfSegments > 0) && (mt8870xSrw.Config.SRWireless.Standard == WirelessStandard.WLan_Sequential_Mimo))
            {
                this.sequentialMimoMasterSegmentNumber = this.Segments.Count + 1;
            }

            try
            {
                for (int segmentNumber = 0; segmentNumber < numberOfSegments; segmentNumber++)
                {
                    // Active is one-based, so loop index 0 selects segment 1. The read below acts
                    // on whichever segment is active.
                    mt8870xSrw.Config.SRWireless.Segment.Active = segmentNumber + 1;
                    this.ReadSegmentAndAddToInternalList();
                }

                // Runs after all reads, so every True MIMO slave's master is already in the list.
                this.groupMimoSettingsEvent(this, new GroupMimoSettingsEventArgs(false));
            }
            catch (ArgumentException)
            {
                numberOfSegments = this.ResetMT8870xSegments();
            }

            return numberOfSegments;
        }

        private void ReadSegmentAndAddToInternalList()
        {
            this.ReadActiveSegmentAndAddToInternalList();
        }

        /// <summary>
        /// Adding to the list raises CollectionChanged and updates Count before the trigger type is
        /// recomputed.
        /// </summary>
        private CaptureSegment ReadActiveSegmentAndAddToInternalList()
        {
            CaptureSegment captureSegmentNew = this.ReadActiveSegmentFromMT8870x();
            captureSegmentNew.AutoLevelTime = this.AutoLevelTime;
            this.segments.Add(captureSegmentNew);
            this.GetTriggerType();
            return captureSegmentNew;
        }

        /// <summary>
        /// The segment class is chosen by the standard the instrument reports for the active
        /// segment. Defaults are applied before ReadSettings, so values read from the instrument
        /// overwrite the defaults. The correction flag is copied from pathLossControl, which must
        /// be set, so this path needs the full constructor.
        /// </summary>
        private CaptureSegment ReadActiveSegmentFromMT8870x()
        {
            WirelessStandard seriviceStandard = mt8870xSrw.Config.SRWireless.Standard;
            CaptureSegment captureSegment = this.captureSegmentFactory.CreateSegment(seriviceStandard, this);

            this.InitialiseSegment(captureSegment, seriviceStandard);
            captureSegment.ApplyDefaultSettings();
            captureSegment.ReadSettings();
            captureSegment.PropertyChanged += this.SegmentPropertyChanged;
            captureSegment.CorrIsApplied = this.pathLossControl.CorrectionIsApplied;
            return captureSegment;
        }

        /// <summary>
        /// Returns the number of segments left on the instrument: 1 when an option allowed a
        /// default segment, 0 otherwise. It uses the same option priority as
        /// CreateNewDefaultSegment.
        /// </summary>
        private int ResetMT8870xSegments()
        {
            // Start with a clean sheet
            this.Clear();
            if (this.Mt8870xOptions.AveragePowerAndFrequencyTxMeasurementsOptionOn)
            {
                // Set the default segment
                this.CreateNewSegment(WirelessStandard.CW);
            }
            else if (this.Mt8870xOptions.Wlan80211agbnTxMeasurementsOptionOn)
            {
                this.CreateNewSegment(WirelessStandard.WLan_N);
            }
            else if (this.Mt8870xOptions.Wlan80211acTxMeasurementsOptionOn)
            {
                this.CreateNewSegment(WirelessStandard.WLan_AC);
            }
            else if (this.Mt8870xOptions.Wlan80211axTxMeasurementsOptionOn)
            {
                this.CreateNewSegment(WirelessStandard.WLan_AX);
            }
            else if (this.Mt8870xOptions.Wlan80211beTxMeasurementsOptionOn)
            {
                this.CreateNewSegment(WirelessStandard.WLan_BE);
            }
            else if (this.Mt8870xOptions.BluetoothTxMeasurementsOptionOn)
            {
                this.CreateNewSegment(WirelessStandard.Bluetooth);
            }
            else
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Only sequential MIMO segments get extra set-up; every other standard passes through
        /// unchanged. The as-cast expects the factory to return a WlanSequentialMimoSegment for
        /// that standard.
        /// </summary>
        private void InitialiseSegment(CaptureSegment segment, WirelessStandard wirelessStandard)
        {
            switch (wirelessStandard)
            {
                case WirelessStandard.WLan_Sequential_Mimo:
                    WlanSequentialMimoSegment sequentialMimoSegment = segment as WlanSequentialMimoSegment;
                    sequentialMimoSegment.MasterSegmentNumber = this.sequentialMimoMasterSegmentNumber;
                    break;
            }
        }

        /// <summary>
        /// When correction is on, each segment gets the flag and a fresh table lookup for its
        /// frequency. When it is off, each segment gets the flag and has its compensation removed.
        /// </summary>
        private void PathLossUpdatedHandler(object sender, EventArgs e)
        {
            if (this.pathLossControl.CorrectionIsApplied == true)
            {
                foreach (CaptureSegment captureSegment in this.Segments)
                {
                    captureSegment.CorrIsApplied = this.pathLossControl.CorrectionIsApplied;
                    this.UpdatePathLossCompensationForSegment(captureSegment);
                }
            }
            else
            {
                foreach (CaptureSegment captureSegment in this.Segments)
                {
                    captureSegment.CorrIsApplied = this.pathLossControl.CorrectionIsApplied;
                    captureSegment.SetNoPathLossCompensation();
                }
            }
        }

        /// <summary>
        /// The table returns an item for the segment's frequency. A NaN Frequency in that item
        /// marks it as unusable, and the segment's compensation is then removed instead of set.
        /// </summary>
        private void UpdatePathLossCompensationForSegment(CaptureSegment segment)
        {
            PathLossTableItem pathLossTableItem = this.pathLossControl.GetLossesForFrequency(segment.FrequencyMHz);
            if(!double.IsNaN(pathLossTableItem.Frequency))
            {
                segment.PathLossCompensation = pathLossTableItem;
            }
            else
            {
                segment.SetNoPathLossCompensation();
            }
        }

        /// <summary>
        /// Runs for every property change on any subscribed segment. The segment is queued once.
        /// Trigger or Enabled recomputes the trigger type, and FrequencyMHz looks up path loss for
        /// the new frequency. The names are compared as plain strings, so renaming those properties
        /// on CaptureSegment would stop these updates without any error.
        /// </summary>
        private void SegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Shares the mutex with ApplyPendingChanges, so queueing and applying do not
            // interleave across threads.
            this.pendingChangesMutex.WaitOne();

            try
            {
                CaptureSegment changedSegment = sender as CaptureSegment;

                if (!this.segmentsPendingChanges.Contains(changedSegment))
                {
                    this.segmentsPendingChanges.Add(changedSegment);
                }

                if (e.PropertyName == "Trigger" || e.PropertyName == "Enabled")
                {
                    this.GetTriggerType();
                }
                else if (e.PropertyName == "FrequencyMHz")
                {
                    this.UpdatePathLossCompensationForSegment(changedSegment);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.pendingChangesMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Re-raises a segment's auto-level notification to AutoLevelEvent subscribers, keeping the
        /// segment as sender.
        /// </summary>
        private void CaptureSegmentAutoLevelEvent(object sender, EventArgs e)
        {
            this.autoLevelEvent(sender, e);
        }

        /// <summary>
        /// Slots 2 and 4 always reject. Slot 3 rejects unless srwApplicationVersion meets the 2x2
        /// requirement, and slot 1 or any other number passes this first test. In slot 3 the file
        /// may hold at most two segments, counting every segment, and slot 4 must hold a module.
        /// For example, slot 3 with three segments throws FileLoadException.
        /// </summary>
        private void CheckCaptureConfigurationValiddForTMimo(CaptureConfig newConfig)
        {
            bool isNew2x2TmimoConstraint = srwApplicationVersion >= AppletRequirement.SrwApplicationHas2xTMIMO2x2SupportVersion;

            int mainframeSlotNumber = ((MU887000xIdentity)mt8870xSrw.Identity).MainframeSlotNumber;
            StringBuilder stringBuilder = new StringBuilder();

            if ((mainframeSlotNumber == 2) || (mainframeSlotNumber == 4) || ((mainframeSlotNumber == 3) && !isNew2x2TmimoConstraint))
            {
                stringBuilder.AppendLine("The settings file contains True MIMO segments which cannot be added to this module.");
                stringBuilder.AppendLine();

                if (isNew2x2TmimoConstraint)
                {
                    stringBuilder.AppendLine("True MIMO segments can only be added to the module in slot 1 (Module#1)");
                    stringBuilder.AppendLine("or the module in slot 3 of the mainframe (Module #3).");
                }
                else
                {
                    stringBuilder.AppendLine("True MIMO segments can only be added to the module in slot 1 of the mainframe (Module#1).");
                }

                // The text built above becomes the exception message, which Restore lets propagate
                // to its caller.
                throw new FileLoadException(stringBuilder.ToString());
            }

            if (mainframeSlotNumber == 3)
            {
                if (newConfig.Segments.Count > 2)
                {
                    stringBuilder.AppendLine("The settings file contains more than 2 True MIMO segments.");
                    stringBuilder.AppendLine();
                    stringBuilder.AppendLine("Only 2x2 True MIMO can be used with the module in slot 3 of the mainframe (Module #3).");
                    throw new FileLoadException(stringBuilder.ToString());
                }

                // Uses the parent identity's children, so the slot 4 module must be known to the
                // same parent as this module.
                if (!this.MainframeSlotIsOccupied(4))
                {
                    stringBuilder.AppendLine("The settings file contains True MIMO segments which can only be added on");
                    stringBuilder.AppendLine("this module if there is a module in slot 4 of the mainframe (Module #4).");
                    throw new FileLoadException(stringBuilder.ToString());
                }
            }
        }

        /// <summary>
        /// Same slot rules as the True MIMO check, but slot 3 has no segment count limit; only a
        /// module in slot 4 is required.
        /// </summary>
        private void CheckCaptureConfigurationValiddForSequential80_80TMimo(CaptureConfig newConfig)
        {
            bool isNew2x2TmimoConstraint = srwApplicationVersion >= AppletRequirement.SrwApplicationHas2xTMIMO2x2SupportVersion;

            int mainframeSlotNumber = ((MU887000xIdentity)mt8870xSrw.Identity).MainframeSlotNumber;
            StringBuilder stringBuilder = new StringBuilder();

            if ((mainframeSlotNumber == 2) || (mainframeSlotNumber == 4) || ((mainframeSlotNumber == 3) && !isNew2x2TmimoConstraint))
            {
                stringBuilder.AppendLine("The settings file contains sequential 80+80 True MIMO segments which cannot be added on this module.");
                stringBuilder.AppendLine();

                if (isNew2x2TmimoConstraint)
                {
                    stringBuilder.AppendLine("Sequential 80+80 True MIMO segments can only be added to the module in slot 1 (Module#1)");
                    stringBuilder.AppendLine("or the module in slot 3 of the mainframe (Module #3).");
                }
                else
                {
                    stringBuilder.AppendLine("Sequential 80+80 True MIMO segments can only be added to the module in slot 1 of the mainframe (Module#1).");
                }

                throw new FileLoadException(stringBuilder.ToString());
            }

            if (mainframeSlotNumber == 3)
            {
                if (!this.MainframeSlotIsOccupied(4))
                {
                    stringBuilder.AppendLine("The settings file contains sequential 80+80 True MIMO segments which can only be added on this module if");
                    stringBuilder.AppendLine("there is a module in slot 4 of the mainframe (Module #4).");
                    throw new FileLoadException(stringBuilder.ToString());
                }
            }
        }

        /// <summary>
        /// Same slot rules as the sequential 80+80 True MIMO check, with SISO wording in the
        /// messages.
        /// </summary>
        private void CheckCaptureConfigurationValiddForConcurrent80_80Siso(CaptureConfig newConfig)
        {
            bool isNew2x2TmimoConstraint = srwApplicationVersion >= AppletRequirement.SrwApplicationHas2xTMIMO2x2SupportVersion;

            int mainframeSlotNumber = ((MU887000xIdentity)mt8870xSrw.Identity).MainframeSlotNumber;
            StringBuilder stringBuilder = new StringBuilder();

            if ((mainframeSlotNumber == 2) || (mainframeSlotNumber == 4) || ((mainframeSlotNumber == 3) && !isNew2x2TmimoConstraint))
            {
                stringBuilder.AppendLine("The settings file contains concurrent 80+80 SISO segments which cannot be added to this module.");
                stringBuilder.AppendLine();

                if (isNew2x2TmimoConstraint)
                {
                    stringBuilder.AppendLine("Concurrent 80+80 SISO segments can only be added to the module in slot 1 (Module#1)");
                    stringBuilder.AppendLine("or the module in slot 3 of the mainframe (Module #3).");
                }
                else
                {
                    stringBuilder.AppendLine("Concurrent 80+80 SISO segments can only be added to the module in slot 1 of the mainframe (Module#1).");
                }

                throw new FileLoadException(stringBuilder.ToString());
            }

            if (mainframeSlotNumber == 3)
            {
                if (!this.MainframeSlotIsOccupied(4))
                {
                    stringBuilder.AppendLine("The settings file contains concurrent 80+80 SISO segments which can only be added on this module if");
                    stringBuilder.AppendLine("there is a module in slot 4 of the mainframe (Module #4).");
                    throw new FileLoadException(stringBuilder.ToString());
                }
            }
        }

        /// <summary>
        /// Stricter than the other group checks: any slot other than 1 is rejected, whatever
        /// srwApplicationVersion is.
        /// </summary>
        private void CheckCaptureConfigurationValiddForConcurrent80_80TMimo(CaptureConfig newConfig)
        {
            int mainframeSlotNumber = ((MU887000xIdentity)mt8870xSrw.Identity).MainframeSlotNumber;
            StringBuilder stringBuilder = new StringBuilder();

            if (mainframeSlotNumber != 1)
            {
                stringBuilder.AppendLine("The settings file contains concurrent 80+80 True MIMO segments which cannot be added to this module.");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("Concurrent True MIMO segments can only be added to the module in slot 1 (Module#1)");
                throw new FileLoadException(stringBuilder.ToString());
            }
        }
        
        /// <summary>
        /// Test arguments against known software and hardware options
        /// </summary>
        /// <param name="captureConfig">Configuration to check</param>
        private void CheckCaptureConfigAgainstOptions(CaptureConfig captureConfig)
        {
            // Some common argument checks
            foreach (CaptureSegment captureSegment in captureConfig.Segments)
            {
                // 6GHz option on Mt8870xSRW
                string str = this.mt8870xSrw.GetModel2();
                // The model is queried for each segment and stored in the static Model.
                Model = str;
                // A segment above 3600 MHz needs Hardware6GHzOptionOn unless the model string
                // equals this literal. For example, a 5000 MHz segment without the option throws;
                // exactly 3600 MHz passes.
                if (str != "MU887002A"
                    && captureSegment.FrequencyMHz > 3600 && !this.mt8870xOptions.Hardware6GHzOptionOn)
                {
                    throw new FileLoadException("The 6GHz hardware option is required to use this configuration.");
                }

                // Each standard maps to the option it requires. The first failing segment throws
                // FileLoadException, and later segments are not checked. Standards with no case
                // pass without an option check.
                switch (captureSegment.Standard)
                {
                    case WirelessStandard.CW:
                        if (!this.mt8870xOptions.AveragePowerAndFrequencyTxMeasurementsOptionOn)
                        {
                            throw new FileLoadException("The SRW Average Power and Frequency Measurement option is required to use this configuration.");
                        }

                        break;

                    case WirelessStandard.BT_Auto:
                    case WirelessStandard.Bluetooth:
                    case WirelessStandard.BluetoothLowEnergy:
                        if (!this.mt8870xOptions.BluetoothTxMeasurementsOptionOn)
                        {
                            throw new FileLoadException("The SRW Bluetooth Tx Measurement option is required to use this configuration.");
                        }

                        if (captureSegment.Standard == WirelessStandard.BluetoothLowEnergy)
                        {
                            BleSegment bleSegment = captureSegment as BleSegment;
                            // A payload length above 37 also needs the data length extension
                            // option; 37 itself is allowed. The cast expects a BleSegment for this
                            // standard.
                            if (bleSegment.PayloadLength > 37 && !this.mt8870xOptions.BluetoothLowEnergyDataLengthExtensionOn)
                            {
                                throw new FileLoadException("The SRW Bluetooth Low Energy DLE Tx Measurement software option is required to use this configuration.");
                            }
                        }
                        
                        break;

                    case WirelessStandard.WLan_B:
                    case WirelessStandard.WLan_N:                    
                    case WirelessStandard.WLan_A:
                    case WirelessStandard.WLan_Dsss_Auto:
                    case WirelessStandard.WLan_G:
                        if (!this.mt8870xOptions.Wlan80211agbnTxMeasurementsOptionOn)
                        {
                            throw new FileLoadException("The SRW WLAN 802.11b/g/a/n Tx Measurement option is required to use this configuration.");
                        }

                        break;

                    case WirelessStandard.WLan_P:
                        if (!this.mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
                        {
                            throw new FileLoadException("The SRW WLAN 802.11p Tx Measurement option is required to use this configuration.");
                        }

                        break;

                    case WirelessStandard.WLan_AX:
                        if (!this.mt8870xOptions.Wlan80211axTxMeasurementsOptionOn)
                        {
                            throw new FileLoadException("The SRW WLAN 802.11ax Tx Measurement option is required to use this configuration.");
                        }

                        break;
                    case WirelessStandard.WLan_BE:
                        if (!this.mt8870xOptions.Wlan80211beTxMeasurementsOptionOn)
                        {
                            throw new FileLoadException("The SRW WLAN 802.11be Tx Measurement option is required to use this configuration.");
                        }

                        break;

                    // Every 80+80 variant, SISO and True MIMO, sequential and concurrent, is gated
                    // by the 802.11ac option alone.
                    case WirelessStandard.WLan_AC:
                    case WirelessStandard.Wlan_Seq_80_80_Siso:
                    case WirelessStandard.Wlan_Concurrent_80_80_Siso_M:
                    case WirelessStandard.Wlan_Concurrent_80_80_Siso_S:
                    case WirelessStandard.Wlan_Seq_80_80_True_Mimo_M:
                    case WirelessStandard.Wlan_Seq_80_80_True_Mimo_S:
                    case WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_M:
                    case WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_S:
                        if (!this.mt8870xOptions.Wlan80211acTxMeasurementsOptionOn)
                        {
                            throw new FileLoadException("The SRW WLAN 802.11ac Tx Measurement option is required to use this configuration.");
                        }

                        break;

                    case WirelessStandard.WLan_Composite_Mimo:
                    case WirelessStandard.WLan_True_Mimo_M:
                    case WirelessStandard.WLan_True_Mimo_S:
                    case WirelessStandard.WLan_Sequential_Mimo:
                        // These MIMO kinds pass if either the 802.11ac or the 802.11a/b/g/n option
                        // is installed.
                        if (!this.mt8870xOptions.Wlan80211acTxMeasurementsOptionOn && !this.mt8870xOptions.Wlan80211agbnTxMeasurementsOptionOn)
                        {
                            StringBuilder stringBuilder = new StringBuilder();
                            stringBuilder.AppendLine("One or more of the following Tx measurment options are required to use this configuration:");
                            stringBuilder.AppendLine("    SRW WLAN 802.11b/g/a/n");
                            stringBuilder.AppendLine("    SRW WLAN 802.11ac");
                            throw new FileLoadException(stringBuilder.ToString());
                        }

                        break;

                    case WirelessStandard.WLan_Ofdm_Auto:
                        // OFDM auto detection passes if any one of the three listed options is
                        // installed.
                        if (!this.mt8870xOptions.Wlan80211acTxMeasurementsOptionOn && !this.mt8870xOptions.Wlan80211agbnTxMeasurementsOptionOn && !this.mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
                        {
                            StringBuilder stringBuilder = new StringBuilder();
                            stringBuilder.AppendLine("One or more of the following Tx measurment options are required to use this configuration:");
                            stringBuilder.AppendLine("    SRW WLAN 802.11b/g/a/n");
                            stringBuilder.AppendLine("    SRW WLAN 802.11ac");
                            stringBuilder.AppendLine("    SRW WLAN 802.11p");
                            throw new FileLoadException(stringBuilder.ToString());
                        }

                        break;

                    // The 320 MHz variant needs the 802.11be option, unlike plain OFDM auto
                    // detection.
                    case WirelessStandard.WLan_Ofdm_Auto_320MHz:
                        if (!this.mt8870xOptions.Wlan80211beTxMeasurementsOptionOn)
                        {
                            throw new FileLoadException("The SRW WLAN 802.11be Tx Measurement option is required to use this configuration.");
                        }

                        break;

                }
            }
        }
    }
}
