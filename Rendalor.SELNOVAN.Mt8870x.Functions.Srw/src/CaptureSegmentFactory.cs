/*
 * Maps each wireless standard to a capture segment class found by reflection, then builds segment
 * instances of that class. The static dictionary is filled once, when the class is first used. It
 * is filled by scanning the assembly for concrete types that are assignable to ICaptureSegmentInfo
 * and reading each type's SegmentTypeInfo attribute. Instances come from Create and hold a driver
 * and options. CreateSegment passes these two values, plus a container, to the three-argument
 * constructor of the chosen type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	public class CaptureSegmentFactory
	{
		#region Fields
		private static readonly System.Type interfaceType = typeof(ICaptureSegmentInfo);
		private Driver.Srw.Mt8870xSrw mt8870xSrw;
		private Mt8870xOptions mt8870xOptions;
		
		/// <summary>
		/// This is filled during static initialization. A type without the attribute, or two types
		/// that claim the same standard, makes the first use of the class fail with a
		/// TypeInitializationException.
		/// </summary>
		private static IDictionary<WirelessStandard, ISegmentTypeInfo> segmentTypeInfoList = CreateSegmentTypeInfoList();
		#endregion

		#region Constructors
		private CaptureSegmentFactory(Driver.Srw.Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions)
		{
			this.mt8870xSrw = mt8870xSrw;
			this.mt8870xOptions = mt8870xOptions;
		}
		#endregion

		#region Methods
		public static CaptureSegmentFactory Create(Driver.Srw.Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions)
		{
			return new CaptureSegmentFactory(mt8870xSrw, mt8870xOptions);
		}

		public static CaptureSegmentFactory Create(Driver.Srw.Mt8870xSrw mt8870xSrw)
		{
			// When the caller supplies no options, Mt8870xOptions is constructed with true.
			return new CaptureSegmentFactory(mt8870xSrw, new Mt8870xOptions(true));
		}

		public static IEnumerable<ISegmentTypeInfo> SegmentTypes
		{
			get
			{
				return segmentTypeInfoList.Values;
			}
		}

		public CaptureSegment CreateSegment(WirelessStandard standard, ISegmentContainer container)
		{
			ISegmentTypeInfo captureSegmentInfo = null;
			if (!segmentTypeInfoList.TryGetValue(standard, out captureSegmentInfo))
			{
				// No capture Segment has been defined for this standard, throw an exception
				throw new ArgumentException(string.Format("The '{0}' standard is not defined in the Capture Segment Factory.", standard));
			}

			return TryCreateCaptureSegmentFromType(captureSegmentInfo.CaptureSegmentType, container);
		}

		private static IDictionary<WirelessStandard, ISegmentTypeInfo> CreateSegmentTypeInfoList()
		{
			IEnumerable<System.Type> types = GetListOfAvailableCaptureSegmentTypes();

			IDictionary<WirelessStandard, ISegmentTypeInfo> segmentTypeInfoList = CreateSegmentTypeInfoList(types);
			
			return segmentTypeInfoList;
		}

		private static IEnumerable<System.Type> GetListOfAvailableCaptureSegmentTypes()
		{
			// The caller of this method is CreateSegmentTypeInfoList in this same class, so the
			// types scanned are those of the assembly that holds the factory. Where is lazy, so
			// the filter runs when the result is enumerated.
			IEnumerable<System.Type> types = Assembly.GetCallingAssembly()
				.GetTypes().Where(type => IsSegmentInfoDerivedClass(type));

			return types;
		}

		private static IDictionary<WirelessStandard, ISegmentTypeInfo> CreateSegmentTypeInfoList(IEnumerable<System.Type> types)
		{
			IDictionary<WirelessStandard, ISegmentTypeInfo> segmentTypeInfoList = new Dictionary<WirelessStandard, ISegmentTypeInfo>();
			SegmentTypeInfoAttribute captureSegmentInfoAttribute;

			foreach (System.Type type in types)
			{
				captureSegmentInfoAttribute = TryGetSegmentTypeInfoAttribute(type);
				// Add throws ArgumentException if two segment classes declare the same standard.
				segmentTypeInfoList.Add(captureSegmentInfoAttribute.Standard, SegmentTypeInfo.Create(captureSegmentInfoAttribute.DisplayName, captureSegmentInfoAttribute.Standard, type));
			}

			return segmentTypeInfoList;
		}

		private static SegmentTypeInfoAttribute TryGetSegmentTypeInfoAttribute(System.Type type)
		{
			SegmentTypeInfoAttribute captureSegmentInfo = (SegmentTypeInfoAttribute)Attribute.GetCustomAttribute(type, typeof(SegmentTypeInfoAttribute));

			if (captureSegmentInfo == null)
			{
				throw new InvalidOperationException(string.Format("The segment, {0}, does not implement the SegmentTypeInfo Attribute. Please add the SegmentTypeInfo attribute to your segment class.", type.Name));
			}

			return captureSegmentInfo;
		}

		private static bool IsSegmentInfoDerivedClass(System.Type type)
		{
			// Abstract types are skipped because they cannot be instantiated. Interfaces also
			// report IsAbstract, so ICaptureSegmentInfo itself is excluded.
			return interfaceType.IsAssignableFrom(type) && !type.IsAbstract;
		}

		private CaptureSegment TryCreateCaptureSegmentFromType(System.Type type, ISegmentContainer container)
		{
			CaptureSegment captureSegment = null;

			try
			{
				// Reflection chooses a constructor that takes the driver, the options and the
				// container. A type without such a constructor raises MissingMethodException. The
				// as cast gives null for a type that does not derive from CaptureSegment, and that
				// case is checked after the try.
				captureSegment = Activator.CreateInstance(type, mt8870xSrw, mt8870xOptions, container) as CaptureSegment;
			}
			catch (MissingMethodException ex)
			{
				throw new InvalidOperationException(string.Format("Tried to create Capture Segment type: {0}." + Environment.NewLine + ex.Message, type.Name));
			}
			catch (Exception ex)
			{
				// Exceptions thrown inside the segment's constructor are wrapped here too. Only
				// their message is kept, not the exception itself as an inner exception.
				throw new InvalidOperationException(string.Format("Tried to create Capture Segment type: {0}." + Environment.NewLine + ex.Message, type.Name));
			}

			if (captureSegment == null)
			{
				throw new InvalidOperationException(string.Format("Tried to create Capture Segment type: {0}, but it is not derrived from the CaptureSegment class.", type.Name));
			}

			return captureSegment;
		}
		#endregion
	}
}
