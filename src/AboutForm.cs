/*
 * Fills the About dialog's label with the assembly name and version after the designer builds it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace MouseKeySimple
{
	public partial class AboutForm : Form
	{
		public AboutForm()
		{
			InitializeComponent();
			AssemblyName name = typeof(AboutForm).Assembly.GetName();
			lblName.Text = name.Name + " " + name.Version;
		}
	}
}
