/*
 * Orders TargetElement objects by ascending BuildOrder, using that value's own CompareTo, so equal
 * orders compare as zero.
 */
using System;
using System.Collections.Generic;

using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Core.Tools
{
	public class TargetBuildOrderComparer : IComparer<TargetElement>
	{
		#region IComparer<TargetElement> Members

		public int Compare(TargetElement x, TargetElement y)
		{
			return x.BuildOrder.CompareTo(y.BuildOrder);
		}

		#endregion
	}
}
