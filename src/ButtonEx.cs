using System;
using System.Windows.Forms;

namespace MouseKeySimple
{
	/// <summary>
	/// A button that is never selectable, so a click on it does not take the focus from the
	/// window the user works in.
	/// </summary>
	public class ButtonEx : Button
	{
		public ButtonEx()
		{
			SetStyle(ControlStyles.Selectable, false);
		}
	}
}
