/*
 * List box limited to single selection that shows a given subset of enum values, each wrapped with
 * its attribute properties, in the order the subset enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
	public class EnumSubSetListBox<TEnum> : ListBox
		where TEnum : struct
	{
		public EnumSubSetListBox()
			: base()
		{
			SelectionMode = SelectionMode.Single;
		}
		
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification="")]
		public EnumSubSetListBox(IEnumerable<EnumWithAttributeProperties<TEnum>> subSet)
			: this()
		{
			foreach (var item in subSet)
				Items.Add(item);
		}
	}
}
