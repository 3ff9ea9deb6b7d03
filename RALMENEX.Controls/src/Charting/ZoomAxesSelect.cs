/*
 * Lists the graph axes a zoom can target: X, Y, or both.
 */
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Windows.Forms;

namespace RALMENEX.Controls.Charting
{
	public enum ZoomAxesSelect
	{
		X,
		Y,
		XY
	}
}
