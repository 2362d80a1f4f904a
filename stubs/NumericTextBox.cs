// Stand-in for the NumericTextBox editor (KNOCKS.WinControls.Editors) and the calculator's
// CalculatorFormatEventArgs (PopCalc.Library), written from this project's only caller,
// PECharts.Helper.CalculateFrequency, which reads NumericTextBox.Text and
// CalculatorFormatEventArgs.Result. That helper is never run, so these only have to compile.
using System;
using System.Windows.Forms;

namespace KNOCKS.WinControls.Editors
{
	public class NumericTextBox : TextBox
	{
	}
}

namespace PopCalc.Library
{
	public class CalculatorFormatEventArgs : EventArgs
	{
		public decimal Result { get; set; }
	}
}
