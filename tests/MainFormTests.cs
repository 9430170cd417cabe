/*
 * Drives MainForm under X with real pointer clicks from xdotool while the test thread pumps
 * WinForms messages itself; each test shows the form, clicks a named control at its screen centre,
 * then polls until the expected state appears or five seconds pass. Parallel runs are off because
 * all tests share one screen, pointer and focus.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MouseKeySimple.Tests
{
	/// <summary>
	/// Drives the strip under X: clicks are real X clicks (xdotool), as a user's are.
	/// </summary>
	public class MainFormTests
	{
		static MainForm Start()
		{
			MainForm form = new MainForm();
			form.Show();
			Application.DoEvents();
			return form;
		}
		/// <summary>
		/// Waits by pumping messages rather than blocking, so the forms can react to the input
		/// xdotool sends while it runs.
		/// </summary>
		static void Xdotool(string args)
		{
			using (Process p = Process.Start("xdotool", args))
				while (!p.HasExited)
					Application.DoEvents();
		}
		static void Click(Form form, string button)
		{
			Control c = form.Controls[button];
			Point p = c.PointToScreen(new Point(c.Width / 2, c.Height / 2));
			Xdotool("mousemove " + p.X + " " + p.Y + " click 1");
		}
		static bool Until(Func<bool> done)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.ElapsedMilliseconds < 5000) {
				Application.DoEvents();
				Thread.Sleep(10);
			}
			// Checks once more after the loop, so a condition that becomes true right at the
			// five-second limit still passes.
			return done();
		}
		static Rectangle RightEdge()
		{
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			// On a 1920-pixel-wide screen this gives X 1888, Y 0, a width of 32 and the full
			// screen height.
			return new Rectangle(screen.Width - 32, 0, 32, screen.Height);
		}
		
		[Fact]
		public void StartsDockedAtRightEdgeOnTop()
		{
			using (MainForm strip = Start()) {
				Assert.Equal(RightEdge(), strip.Bounds);
				Assert.True(strip.TopMost);
			}
		}
		[Fact]
		public void MoveButtonsDockAtEitherEdge()
		{
			using (MainForm strip = Start()) {
				Click(strip, "cmdMoveLeft");
				Assert.True(Until(() => strip.Location == Point.Empty));
				Click(strip, "cmdMoveRight");
				Assert.True(Until(() => strip.Bounds == RightEdge()));
			}
		}
		[Fact]
		public void DisplayChangeRedocksAtLastChosenEdge()
		{
			// The private display-change handler is called through reflection with a null sender,
			// because the test cannot change the real display.
			MethodInfo handler = typeof(MainForm).GetMethod("SystemEvents_DisplaySettingsChanged", BindingFlags.NonPublic | BindingFlags.Instance);
			using (MainForm strip = Start()) {
				Click(strip, "cmdMoveLeft");
				strip.Location = new Point(100, 100);
				handler.Invoke(strip, new object[] { null, EventArgs.Empty });
				Assert.Equal(Point.Empty, strip.Location);
				Click(strip, "cmdMoveRight");
				strip.Location = new Point(100, 100);
				handler.Invoke(strip, new object[] { null, EventArgs.Empty });
				Assert.Equal(RightEdge(), strip.Bounds);
			}
		}
		[Fact]
		public void InfoShowsAboutBoxModallyAndOKClosesIt()
		{
			AboutForm shown = null;
			string name = null;
			bool modal = false, closed = false;
			using (MainForm strip = Start())
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 }) {
				// ShowDialog blocks the click's handler, so a timer, which the modal loop still
				// services, inspects the dialog and presses OK.
				timer.Tick += delegate {
					foreach (Form f in Application.OpenForms)
						if (f is AboutForm && shown == null) {
							shown = (AboutForm)f;
							modal = f.Modal;
							name = f.Controls["lblName"].Text;
							f.FormClosed += delegate { closed = true; };
							((Button)f.Controls["cmdOK"]).PerformClick();
							break;
						}
				};
				timer.Start();
				Click(strip, "cmdInfo");
				Assert.True(Until(() => closed));
			}
			Assert.True(modal);
			Assert.True(shown.IsDisposed);
			Assert.StartsWith("MouseKeySimple ", name);
		}
		[Fact]
		public void KeyButtonsTypeIntoFocusedWindow()
		{
			using (MainForm strip = Start())
			using (Form window = new Form()) {
				TextBox box = new TextBox { Multiline = true, Dock = DockStyle.Fill };
				window.Controls.Add(box);
				window.Show();
				box.AppendText("ab");
				// The --sync flag waits until the text window has focus, so the Backspace and
				// Enter keys land in it.
				Xdotool("windowfocus --sync " + window.Handle);
				Click(strip, "cmdBS");
				Assert.True(Until(() => box.Text == "a"));
				Click(strip, "cmdEnter");
				Assert.True(Until(() => box.Lines.Length == 2));
			}
		}
		[Fact]
		public void FullStartsOnScreenKeyboard()
		{
			Process[] keyboards = null;
			using (MainForm strip = Start()) {
				Click(strip, "cmdFull");
				// The on-screen keyboard runs as a separate process, so it is found by name and
				// killed afterwards to keep it from outliving the test.
				Assert.True(Until(() => (keyboards = Array.FindAll(Process.GetProcesses(), p => p.ProcessName.EndsWith("xvkbd"))).Length > 0));
			}
			foreach (Process keyboard in keyboards)
				keyboard.Kill();
		}
		[Fact]
		public void CloseEndsProgram()
		{
			// Runs the program in its own mono process, because ending it here would end the test
			// run too.
			using (Process app = Process.Start("mono", "\"" + new Uri(typeof(MainForm).Assembly.CodeBase).LocalPath + "\"")) {
				Xdotool("search --sync --onlyvisible --name ^Key$");
				// Once a visible window titled exactly Key exists, clicks the strip's horizontal
				// centre twelve pixels from the top.
				Xdotool("mousemove " + (RightEdge().X + 16) + " 12 click 1");
				bool exited = app.WaitForExit(10000);
				if (!exited)
					app.Kill();
				Assert.True(exited);
			}
		}
	}
}
