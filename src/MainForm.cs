/*
 * Shows a 32-pixel-wide, full-height strip docked to the left or right screen edge that does not
 * take focus, so its buttons can send keystrokes to whichever window is active. Each key button
 * calls SendKey, which produces a press and release through keybd_event. iRightMode records the
 * chosen side so a display change re-docks to the same edge. Other buttons open the on-screen
 * keyboard, an about dialog or a help page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Microsoft.Win32;

namespace MouseKeySimple
{
	public partial class MainForm : Form
	{
		
		// Win32API
		const int WS_EX_NOACTIVATE = 0x08000000;
		// 仮想キーコード
		const byte VK_SHIFT = 0x10;			//SHIFTキー
		const byte VK_CONTROL = 0x11;		//CTRLキー
		const byte VK_MENU = 0x12;			//ALTキー
		const byte VK_LWIN = 0x5B;			//Windowsキー（左）
		const byte VK_RWIN = 0x5C;			//Windowsキー（右）
		const byte VK_APPS = 0x5D;			//Application Key
		[DllImport("user32.dll", EntryPoint = "keybd_event")]
		public static extern uint keybd_event(
		byte bVk,   //仮想キーコード
		byte bScan, //ハードウェアスキャンコード (使用しない場合は 0)
		uint dwFlags,       //オプションフラグ
		UIntPtr dwExtraInfo //追加データ (使用しない場合は 0)
		);
		/// <summary>
		/// Adding WS_EX_NOACTIVATE keeps focus on the target window, so keys sent by the buttons go
		/// there instead of to this form; it is skipped in the designer.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get {
				CreateParams cp = base.CreateParams;
				if(DesignMode == false)
					cp.ExStyle |= WS_EX_NOACTIVATE;
				//アクティブにならない
				return cp;
			}
		}
		
		/// <summary>
		/// 1 means docked right and 0 means docked left; the display-settings handler reads it to
		/// re-dock.
		/// </summary>
		int iRightMode;
		/// <summary>
		/// Captured once at Load so the help page path is built from the startup directory.
		/// </summary>
		static string curdir;
		
		public MainForm()
		{
			InitializeComponent();
		}
		void MainForm_Load(object sender, EventArgs e)
		{
			Size = new Size(32, Screen.GetBounds(this).Height);
			//カレントディレクトリを保存
			curdir = System.IO.Directory.GetCurrentDirectory();
			
			//解像度変更時（マルチモニタ時を含む）に呼ばれる（デスクトップサイズ調整のため）
			SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
			
			iRightMode = 1;
			MoveRightFunc();
			TopMost = true;
		}
		void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
		{
			if(iRightMode == 1){
				MoveRightFunc();
			}else
				MoveLeftFunc();
		}
		void MainForm_MouseDown(object sender, MouseEventArgs e)
		{
		}
		
		void MainForm_MouseMove(object sender, MouseEventArgs e)
		{
		}
		
		void cmdClose_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}
		void cmdMoveLeft_Click(object sender, EventArgs e)
		{
			iRightMode = 0;
			MoveLeftFunc();
		}
		void cmdMoveRight_Click(object sender, EventArgs e)
		{
			iRightMode = 1;
			MoveRightFunc();
		}
		void MoveLeftFunc(){
			Size = new Size(32, Screen.GetBounds(this).Height);
			Location = new Point(0, 0);
		}
		void MoveRightFunc(){
			Size = new Size(32, Screen.GetBounds(this).Height);
			
			// Screen.GetBounds uses the screen holding the form; on a 1920-wide screen, x = 1920 -
			// 32 = 1888.
			int x = Screen.GetBounds(this).Width;
			Location = new Point(x - Size.Width, 0);
		}
		void cmdFull_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("osk.exe");
		}
		/// <summary>
		/// Down (flags 0) is followed at once by up (0x0002), so Alt and Win are tapped, not held
		/// for a combination.
		/// </summary>
		public void SendKey(byte Code){
			uint PressCode = 0;				//Key Down
			uint ReleaseCode =  0x0002;		//Key Up
			keybd_event(Code, 0, PressCode, UIntPtr.Zero);
			keybd_event(Code, 0, ReleaseCode, UIntPtr.Zero);
			
		}
		void cmdSpace_Click(object sender, EventArgs e)
		{
			SendKey(0x20);
		}
		
		void cmdBS_Click(object sender, EventArgs e)
		{
			SendKey(0x08);
		}
		void cmdEnter_Click(object sender, EventArgs e)
		{
			SendKey(0x0d);
		}
		void cmdEsc_Click(object sender, EventArgs e)
		{
			SendKey(0x1b);
		}
		
		void cmdUp_Click(object sender, EventArgs e)
		{
			SendKey(0x26);
		}
		void cmdDown_Click(object sender, EventArgs e)
		{
			SendKey(0x28);
		}
		void cmdLeft_Click(object sender, EventArgs e)
		{
			SendKey(0x25);
		}
		void cmdRight_Click(object sender, EventArgs e)
		{
			SendKey(0x27);
		}
		void cmdPageUp_Click(object sender, EventArgs e)
		{
			SendKey(0x21);
		}
		void cmdPageDown_Click(object sender, EventArgs e)
		{
			SendKey(0x22);
		}
		void cmdTab_Click(object sender, EventArgs e)
		{
			SendKey(0x09);
		}
		void cmdAlt_Click(object sender, EventArgs e)
		{
			SendKey(VK_MENU);
		}
		void cmdWin_Click(object sender, EventArgs e)
		{
			SendKey(VK_LWIN);
		}
		void cmdInfo_Click(object sender, EventArgs e)
		{
			AboutForm f=new AboutForm();
			f.ShowDialog();
			// ShowDialog does not dispose the form on close, so it is disposed here.
			f.Dispose();
		}
		void cmdHelp_Click(object sender, EventArgs e)
		{
			string f = curdir + @"\MouseKeySimple.htm";
			System.Diagnostics.Process.Start(f);
		}
	}
}
