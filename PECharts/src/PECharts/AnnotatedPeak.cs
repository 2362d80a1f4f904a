/*
 * Holds an integer value with a long frequency, and orders instances so that sorting puts larger
 * values first.
 */
using System;

namespace PECharts
{
	public class AnnotatedPeak : IComparable
	{
		private int m_iValue;
		private long m_i64Frequency;

		public int Value { get { return m_iValue; }	set { m_iValue = value;	} }
		public long Frequency { get { return m_i64Frequency; }	set { m_i64Frequency = value;	} }

		public AnnotatedPeak()
		{ }


		// for sorting by descending value
		int System.IComparable.CompareTo(object obj)
		{
			AnnotatedPeak obj2 = (AnnotatedPeak)obj;
			// Only Value is compared, so 7 against 3 gives -1 and 7 sorts first.
			if( m_iValue > obj2.m_iValue)
				{return -1;}
			if( m_iValue < obj2.m_iValue)
				{return 1;}
			// Frequency plays no part in the ordering.
			return 0;
		}

	}
}
