/*
 * Builds and runs a one-screen Windows Forms calculator that takes a take-off time, a flight time
 * and two buffer durations typed as hhmm. From these it works out an equal rest length, an
 * estimated landing time and the start and end of each rest period. The constructor sets thread
 * data slots and then calls initialize, which creates every control and registers each handler by
 * name in htSubs; it then calls _globals and __main_app_start, which adjusts the layout when cPPC
 * is "true", clears the result labels and shows the form. The two radio-button handlers share one
 * validation and arithmetic path; they differ only in dividing the available time by three or by
 * two and in showing or hiding the third rest row. Every handler catches its own exceptions and
 * passes them to ShowError.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Text;
using System.Collections;
using Timer = System.Windows.Forms.Timer;

using Dbasic.EnhancedControls;
using Dbasic.CollectionModifiers;
using FormLib;

namespace Dbasic {	
	/// <summary>
	/// Holds the program's runtime state and shared helpers as well as its single form, its
	/// controls and their handlers. Main only constructs an instance, and all start-up work runs
	/// inside the constructor.
	/// </summary>
	public class b4p {
		/// <summary>
		/// en-US with user overrides turned off, so that time strings built with
		/// ToString(timeFormat, cul) do not depend on the device's regional settings.
		/// </summary>
		public static CultureInfo cul = new CultureInfo("en-US",false);
		/// <summary>
		/// Static scale factors. __main_app_start reads scaleY and fixY when it moves the bottom
		/// images, and with both at 1 that position depends only on the screen height.
		/// </summary>
		public static double scaleX = 1;
		public static double scaleY = 1;
		public static double fixX = 1;
		public static double fixY = 1;
		public static bool autoScale = false;
		public Color transColor = Color.Violet;
		public CEnhancedForm mainForm;
		public CEnhancedForm shownForm;
		public SolidBrush foreBrush = new SolidBrush(Color.Violet);
		/// <summary>
		/// Maps a sub name such as "__main_dblcrew_click" to a del0 delegate. Hashtable.Add throws
		/// on a duplicate key, so initialize can only run once per instance.
		/// </summary>
		public Hashtable htSubs = new Hashtable();
		/// <summary>
		/// Maps each control's name to the control itself. ShowError walks it to find running
		/// timers, and CloseProgram walks it to close and dispose everything.
		/// </summary>
		public CHtControls htControls = new CHtControls();
		public CEnhancedObject CEnhancedObject;
		public System.Collections.CaseInsensitiveComparer caseNotCompare;
		public Comparer caseCompare;
		public CCompareNumbers numbersCompare;
		/// <summary>
		/// Once set, ShowError returns true straight away without asking, so errors raised during
		/// shutdown produce no further dialogs.
		/// </summary>
		public bool quitFlag = false;
		private Other Other;
		private Object[] localVars;
		public System.Text.ASCIIEncoding ae = new System.Text.ASCIIEncoding(); 
		public string sender="";
		public Hashtable htStreams = new Hashtable();
		private Random rnd = new Random();
		public string dateFormat;
		public string timeFormat;
		public string b4pdir;
		/// <summary>
		/// Stays "true" unless the assembly path starts with a file:\ prefix and the platform is
		/// not Windows CE. __main_app_start compares it case-insensitively to decide whether to go
		/// full screen.
		/// </summary>
		public static string cPPC;
		public Thread tdRunning;
		/// <summary>
		/// The Windows CE soft input panel. The gotfocus handlers switch it on when a time box
		/// gains focus, and __main_app_start and both radio handlers switch it off.
		/// </summary>
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
		public Exception lastError;

		/// <summary>
		/// Delegate shapes for subs that take zero to three string arguments. Only del0 is used in
		/// initialize.
		/// </summary>
		public delegate string del0();
		public delegate string del1(string a);
		public delegate string del2(string a, string b);
		public delegate string del3(string a, string b, string c);

		static void Main(string[] args) {
			new b4p(args);
		}

		/// <summary>
		/// Sends the registration to the control itself when it implements IEnhancedControl, and
		/// otherwise lets CEnhancedObject attach the event to a plain object by name.
		/// </summary>
		private void AddRuntimeEvent(string name, string eventName, string subName) {
			if(htControls[name] is IEnhancedControl) ((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName);
			else CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);
		}
		/// <summary>
		/// Treats "" and "0" as equal in either order, so CompareEqual("", "0") and
		/// CompareEqual("0", "") both return true. Any other pair must match exactly, so "0" and
		/// "00" are not equal.
		/// </summary>
		public bool CompareEqual(string lSide, string rSide) {
			if(lSide == "" && rSide == "0" || lSide == "0" && rSide == "") return true;
			else return (lSide == rSide);
		}
		/// <summary>
		/// One-sided form of CompareEqual: an empty left side matches "0" on the right, but "0" on
		/// the left does not match an empty right side.
		/// </summary>
		public bool LCompareEqual(string lSide, string rSide) {
			if(lSide == "" && rSide == "0") return true;
			else return (lSide == rSide);
		}
		/// <summary>
		/// The mirror of LCompareEqual: only "0" on the left matches an empty right side.
		/// </summary>
		public bool RCompareEqual(string lSide, string rSide) {
			if(lSide == "0" && rSide == "") return true;
			else return (lSide == rSide);
		}
		/// <summary>
		/// Returns true when the program is quitting, either because quitFlag was already set or
		/// because the user chose No, and false when the user chose to continue. The handlers in
		/// this class ignore the returned value.
		/// </summary>
		public bool ShowError(Exception ex, string subName) {
			Cursor.Current = Cursors.Default;
			if(this.quitFlag) return true;
			// Timers that were running are stopped and collected before the modal box opens, so
			// their ticks cannot raise more errors while the question is on screen. On Yes they
			// are restarted.
			ArrayList al = new ArrayList();
			foreach(DictionaryEntry dicEntry in htControls) {
				Object o = dicEntry.Value;
				if(o is Timer && ((Timer)o).Enabled == true) {
					((Timer)o).Enabled = false;
					al.Add(o);
				}
			}
			if(MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?", "Basic4ppc", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.No) {
				this.quitFlag = true;
				// mainForm may be null; in that case only quitFlag is set and the caller keeps
				// running until it returns.
				if(this.mainForm != null) this.mainForm.Close();
				return true;
			}
			else {
				foreach(Timer t in al) t.Enabled = true;
				return false;
			}
		}
		/// <summary>
		/// Sets quitFlag first so that any error raised during teardown is passed over silently by
		/// ShowError. It then closes streams, forms and timers, disposes every disposable entry and
		/// empties both name tables.
		/// </summary>
		public void CloseProgram() {
			quitFlag = true;
			shownForm = null;
			if(this.CEnhancedObject.htObjectNames != null) this.CEnhancedObject.htObjectNames.Clear();
			// Each value in htStreams is cast to IStream, so any entry of another type would throw
			// here before the controls are released.
			foreach(DictionaryEntry de in htStreams) ((IStream)de.Value).Close();
			htStreams.Clear();
			foreach(DictionaryEntry dicEntry in htControls) {
				Object o = dicEntry.Value;
				// Every form except mainForm is closed. Timers are disabled before disposal so
				// that no tick can fire on a half-released object.
				if(o is CEnhancedForm && o != this.mainForm) ((CEnhancedForm)o).Close();
				else if(o is Timer) ((Timer)o).Enabled = false;
				// Dispose failures are swallowed so that one bad control cannot stop the rest of
				// the table from being released.
				try {if(o is IDisposable) ((IDisposable)o).Dispose();} catch {}
			}
			htControls.Clear();
			GC.Collect();
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// The order matters. CEnhancedObject and Other must exist before initialize uses them,
		/// initialize must build the controls before __main_app_start touches them, and any
		/// exception anywhere shows one "Error loading program" box, after which Main returns and
		/// the process ends.
		/// </summary>
		public b4p(string[] args) {
			try {
				CEnhancedObject = new Dbasic.EnhancedControls.CEnhancedObject(this);
				Other = new Dbasic.Other(this);
				dateFormat = "MM/dd/yyyy";
				timeFormat = "HH:mm";
				tdRunning = Thread.CurrentThread;
				// CodeBase is a URI-style path, so its directory keeps a file:\ prefix that the
				// next check strips by removing six characters.
				b4pdir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
				cPPC = "true";
				if(b4pdir.StartsWith(@"file:\")) {
					b4pdir = b4pdir.Remove(0, 6);
					if(Environment.OSVersion.Platform != PlatformID.WinCE) cPPC = "false";
				}
				// Thread data slots publish cPPC as a bool, along with this instance and further
				// flags, to other code running on the start-up thread.
				Thread.SetData(Thread.GetNamedDataSlot("cPPC"), bool.Parse(cPPC));
				Thread.SetData(Thread.GetNamedDataSlot("optimized"), true);
				Thread.SetData(Thread.GetNamedDataSlot("b4p"), this);
				Thread.SetData(Thread.GetNamedDataSlot("version"), 6.9);
				// The command-line arguments are stored but not read anywhere in this class.
				var__main_args = args;
				autoScale = true;			
				initialize();
				_globals();
				__main_app_start();
				
			// The message loop runs only when shownForm was set during start-up. If it is null the
			// constructor returns and the program ends with no window.
			if(shownForm != null) Application.Run(shownForm);
			} catch(Exception ex) {MessageBox.Show("Error loading program.\n" + ex.Message, "Basic4ppc", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);}

		}
		string[] var__main_args;
		CEnhancedForm __main_crewrest;
		CEnhancedLabel __main_augresttime;
		CEnhancedLabel __main_dblresttime;
		CEnhancedLabel __main_etatime;
		CEnhancedImage __main_closeimg;
		CEnhancedTextBox __main_takeofftime;
		CEnhancedImage __main_infoimg;
		CEnhancedLabel __main_end3;
		CEnhancedLabel __main_start3;
		CEnhancedLabel __main_end2;
		CEnhancedLabel __main_start2;
		CEnhancedLabel __main_end1;
		CEnhancedLabel __main_label9;
		CEnhancedLabel __main_start1;
		CEnhancedLabel __main_label13;
		CEnhancedLabel __main_label12;
		CEnhancedLabel __main_labelaug;
		CEnhancedRadioBtn __main_dblcrew;
		CEnhancedRadioBtn __main_augmented;
		CEnhancedLabel __main_label8;
		CEnhancedTextBox __main_beforelandingtime;
		CEnhancedTextBox __main_aftertakeofftime;
		CEnhancedTextBox __main_flighttime;
		CEnhancedLabel __main_label7;
		CEnhancedLabel __main_label6;
		CEnhancedLabel __main_label5;
		CEnhancedLabel __main_label4;
		CEnhancedLabel __main_label3;
		CEnhancedLabel __main_label2;
		CEnhancedLabel __main_label1;
		CEnhancedLabel __main_errormsg;
		FormLib.FormLib __main_flb;
		/// <summary>
		/// Returns an empty string and does nothing else.
		/// </summary>
		private string _globals() {
			return "";
		}
		/// <summary>
		/// Builds every control in one pass. Each control gets the same name both in its name field
		/// and as its htControls key, and that name is what the htSubs keys are built from. Only
		/// the form, the images, the text boxes and the radio buttons get AddEvents; labels do not.
		/// </summary>
		private void initialize() {
			htSubs.Add("__main_beforelandingtime_gotfocus", new del0(__main_beforelandingtime_gotfocus));
			htSubs.Add("__main_aftertakeofftime_gotfocus", new del0(__main_aftertakeofftime_gotfocus));
			htSubs.Add("__main_flighttime_gotfocus", new del0(__main_flighttime_gotfocus));
			htSubs.Add("__main_takeofftime_gotfocus", new del0(__main_takeofftime_gotfocus));
			htSubs.Add("__main_infoimg_click", new del0(__main_infoimg_click));
			htSubs.Add("__main_dblcrew_click", new del0(__main_dblcrew_click));
			htSubs.Add("__main_augmented_click", new del0(__main_augmented_click));
			htSubs.Add("__main_closeimg_click", new del0(__main_closeimg_click));
			htSubs.Add("__main_app_start", new del0(__main_app_start));
			__main_crewrest = new CEnhancedForm(this);
			__main_crewrest.name="__main_crewrest";
			__main_crewrest.Text = "Crew Rest";
			__main_crewrest.BackColor = Color.FromArgb(-16777216);
			// Paints the form's own graphics surface with its back colour across the full client
			// size before the background bitmap is assigned.
			__main_crewrest.graphics.FillRectangle(new SolidBrush(__main_crewrest.BackColor), 0, 0, __main_crewrest.Width, __main_crewrest.Height);
			// The background comes from GetBitmapFromResource here. On the cPPC path,
			// __main_app_start later replaces it using GetBitmapFromString.
			__main_crewrest.MyBitmap = Other.GetBitmapFromResource("b4p.bloc11.jpg");
			__main_crewrest.AddEvents();
			htControls.Add("__main_crewrest",__main_crewrest);
			__main_augresttime = new CEnhancedLabel(this);
			__main_augresttime.name="__main_augresttime";
			__main_augresttime.Left = 176;
			__main_augresttime.Top = 121;
			__main_augresttime.Width = 33;
			__main_augresttime.Height = 19;
			__main_augresttime.Text = "";
			__main_augresttime.BackColor = Color.FromArgb(-3410440);
			__main_augresttime.ForeColor = Color.FromArgb(-16777056);
			__main_augresttime.MyEnabled = true;
			__main_augresttime.Visible = true;
			__main_augresttime.Transparent = false;
			// Builds a new Font that keeps the label's face and style and changes only the size;
			// the same pattern is used for every control below.
			__main_augresttime.Font = new Font(__main_augresttime.Font.Name, 9f, __main_augresttime.Font.Style);
			__main_crewrest.Controls.Add(__main_augresttime);
			htControls.Add("__main_augresttime",__main_augresttime);
			__main_dblresttime = new CEnhancedLabel(this);
			__main_dblresttime.name="__main_dblresttime";
			__main_dblresttime.Left = 176;
			__main_dblresttime.Top = 141;
			__main_dblresttime.Width = 33;
			__main_dblresttime.Height = 19;
			__main_dblresttime.Text = "";
			__main_dblresttime.BackColor = Color.FromArgb(-3410440);
			__main_dblresttime.ForeColor = Color.FromArgb(-16777056);
			__main_dblresttime.MyEnabled = true;
			__main_dblresttime.Visible = true;
			__main_dblresttime.Transparent = false;
			__main_dblresttime.Font = new Font(__main_dblresttime.Font.Name, 9f, __main_dblresttime.Font.Style);
			__main_crewrest.Controls.Add(__main_dblresttime);
			htControls.Add("__main_dblresttime",__main_dblresttime);
			__main_etatime = new CEnhancedLabel(this);
			__main_etatime.name="__main_etatime";
			__main_etatime.Left = 176;
			__main_etatime.Top = 161;
			__main_etatime.Width = 33;
			__main_etatime.Height = 19;
			__main_etatime.Text = "";
			__main_etatime.BackColor = Color.FromArgb(-3410440);
			__main_etatime.ForeColor = Color.FromArgb(-16777056);
			__main_etatime.MyEnabled = true;
			__main_etatime.Visible = true;
			__main_etatime.Transparent = false;
			__main_etatime.Font = new Font(__main_etatime.Font.Name, 9f, __main_etatime.Font.Style);
			__main_crewrest.Controls.Add(__main_etatime);
			htControls.Add("__main_etatime",__main_etatime);
			__main_closeimg = new CEnhancedImage(this);
			__main_closeimg.name="__main_closeimg";
			__main_closeimg.Left = 220;
			__main_closeimg.Top = 325;
			__main_closeimg.Width = 20;
			__main_closeimg.Height = 20;
			__main_closeimg.BackColor = Color.FromArgb(-657956);
			__main_closeimg.Enabled = true;
			__main_closeimg.Visible = true;
			// Stretch mode scales the bitmap to the 20 by 20 box.
			__main_closeimg.MyImageMode = "cStretchImage";
			__main_closeimg.MyBitmap = Other.GetBitmapFromResource("b4p.close.jpg");
			__main_closeimg.AddEvents();
			__main_crewrest.Controls.Add(__main_closeimg);
			htControls.Add("__main_closeimg",__main_closeimg);
			__main_takeofftime = new CEnhancedTextBox(this);
			__main_takeofftime.name="__main_takeofftime";
			__main_takeofftime.Left = 175;
			__main_takeofftime.Top = 40;
			__main_takeofftime.Width = 35;
			__main_takeofftime.Text = "";
			__main_takeofftime.BackColor = Color.FromArgb(-3410440);
			__main_takeofftime.ForeColor = Color.FromArgb(-16777056);
			__main_takeofftime.Enabled = true;
			__main_takeofftime.Visible = true;
			__main_takeofftime.Height = 20;
			__main_takeofftime.Font = new Font(__main_takeofftime.Font.Name, 8f, __main_takeofftime.Font.Style);
			__main_takeofftime.multiline = false;
			__main_takeofftime.AddEvents();
			__main_crewrest.Controls.Add(__main_takeofftime);
			htControls.Add("__main_takeofftime",__main_takeofftime);
			__main_infoimg = new CEnhancedImage(this);
			__main_infoimg.name="__main_infoimg";
			__main_infoimg.Left = 200;
			__main_infoimg.Top = 325;
			__main_infoimg.Width = 20;
			__main_infoimg.Height = 20;
			__main_infoimg.BackColor = Color.FromArgb(-657956);
			__main_infoimg.Enabled = true;
			__main_infoimg.Visible = true;
			__main_infoimg.MyImageMode = "cStretchImage";
			__main_infoimg.MyBitmap = Other.GetBitmapFromResource("b4p.info.jpg");
			__main_infoimg.AddEvents();
			__main_crewrest.Controls.Add(__main_infoimg);
			htControls.Add("__main_infoimg",__main_infoimg);
			__main_end3 = new CEnhancedLabel(this);
			__main_end3.name="__main_end3";
			__main_end3.Left = 175;
			__main_end3.Top = 295;
			__main_end3.Width = 35;
			__main_end3.Height = 20;
			// The placeholder texts on the start and end labels are blanked in __main_app_start,
			// so users never see them.
			__main_end3.Text = "end1";
			__main_end3.BackColor = Color.FromArgb(-8323073);
			__main_end3.ForeColor = Color.FromArgb(-128);
			__main_end3.MyEnabled = true;
			__main_end3.Visible = true;
			__main_end3.Transparent = true;
			__main_end3.Font = new Font(__main_end3.Font.Name, 8f, __main_end3.Font.Style);
			__main_crewrest.Controls.Add(__main_end3);
			htControls.Add("__main_end3",__main_end3);
			__main_start3 = new CEnhancedLabel(this);
			__main_start3.name="__main_start3";
			__main_start3.Left = 125;
			__main_start3.Top = 295;
			__main_start3.Width = 55;
			__main_start3.Height = 20;
			__main_start3.Text = "start1";
			__main_start3.BackColor = Color.FromArgb(-8323073);
			__main_start3.ForeColor = Color.FromArgb(-128);
			__main_start3.MyEnabled = true;
			__main_start3.Visible = true;
			__main_start3.Transparent = true;
			__main_start3.Font = new Font(__main_start3.Font.Name, 8f, __main_start3.Font.Style);
			__main_crewrest.Controls.Add(__main_start3);
			htControls.Add("__main_start3",__main_start3);
			__main_end2 = new CEnhancedLabel(this);
			__main_end2.name="__main_end2";
			__main_end2.Left = 175;
			__main_end2.Top = 270;
			__main_end2.Width = 40;
			__main_end2.Height = 20;
			__main_end2.Text = "end2";
			__main_end2.BackColor = Color.FromArgb(-8323073);
			__main_end2.ForeColor = Color.FromArgb(-128);
			__main_end2.MyEnabled = true;
			__main_end2.Visible = true;
			__main_end2.Transparent = true;
			__main_end2.Font = new Font(__main_end2.Font.Name, 8f, __main_end2.Font.Style);
			__main_crewrest.Controls.Add(__main_end2);
			htControls.Add("__main_end2",__main_end2);
			__main_start2 = new CEnhancedLabel(this);
			__main_start2.name="__main_start2";
			__main_start2.Left = 125;
			__main_start2.Top = 270;
			__main_start2.Width = 55;
			__main_start2.Height = 25;
			__main_start2.Text = "start2";
			__main_start2.BackColor = Color.FromArgb(-8323073);
			__main_start2.ForeColor = Color.FromArgb(-128);
			__main_start2.MyEnabled = true;
			__main_start2.Visible = true;
			__main_start2.Transparent = true;
			__main_start2.Font = new Font(__main_start2.Font.Name, 8f, __main_start2.Font.Style);
			__main_crewrest.Controls.Add(__main_start2);
			htControls.Add("__main_start2",__main_start2);
			__main_end1 = new CEnhancedLabel(this);
			__main_end1.name="__main_end1";
			__main_end1.Left = 175;
			__main_end1.Top = 245;
			__main_end1.Width = 35;
			__main_end1.Height = 25;
			__main_end1.Text = "end1";
			__main_end1.BackColor = Color.FromArgb(-8323073);
			__main_end1.ForeColor = Color.FromArgb(-128);
			__main_end1.MyEnabled = true;
			__main_end1.Visible = true;
			__main_end1.Transparent = true;
			__main_end1.Font = new Font(__main_end1.Font.Name, 8f, __main_end1.Font.Style);
			__main_crewrest.Controls.Add(__main_end1);
			htControls.Add("__main_end1",__main_end1);
			__main_label9 = new CEnhancedLabel(this);
			__main_label9.name="__main_label9";
			__main_label9.Left = 25;
			__main_label9.Top = 270;
			__main_label9.Width = 70;
			__main_label9.Height = 20;
			__main_label9.Text = "Second Rest";
			__main_label9.BackColor = Color.FromArgb(-2302756);
			__main_label9.ForeColor = Color.FromArgb(-1);
			__main_label9.MyEnabled = true;
			__main_label9.Visible = true;
			__main_label9.Transparent = true;
			__main_label9.Font = new Font(__main_label9.Font.Name, 8f, __main_label9.Font.Style);
			__main_crewrest.Controls.Add(__main_label9);
			htControls.Add("__main_label9",__main_label9);
			__main_start1 = new CEnhancedLabel(this);
			__main_start1.name="__main_start1";
			__main_start1.Left = 125;
			__main_start1.Top = 245;
			__main_start1.Width = 55;
			__main_start1.Height = 25;
			__main_start1.Text = "start1";
			__main_start1.BackColor = Color.FromArgb(-8323073);
			__main_start1.ForeColor = Color.FromArgb(-128);
			__main_start1.MyEnabled = true;
			__main_start1.Visible = true;
			__main_start1.Transparent = true;
			__main_start1.Font = new Font(__main_start1.Font.Name, 8f, __main_start1.Font.Style);
			__main_crewrest.Controls.Add(__main_start1);
			htControls.Add("__main_start1",__main_start1);
			__main_label13 = new CEnhancedLabel(this);
			__main_label13.name="__main_label13";
			__main_label13.Left = 175;
			__main_label13.Top = 222;
			__main_label13.Width = 35;
			__main_label13.Height = 20;
			__main_label13.Text = "End";
			__main_label13.BackColor = Color.FromArgb(-2302756);
			__main_label13.ForeColor = Color.FromArgb(-1);
			__main_label13.MyEnabled = true;
			__main_label13.Visible = true;
			__main_label13.Transparent = true;
			__main_label13.Font = new Font(__main_label13.Font.Name, 8f, __main_label13.Font.Style);
			__main_crewrest.Controls.Add(__main_label13);
			htControls.Add("__main_label13",__main_label13);
			__main_label12 = new CEnhancedLabel(this);
			__main_label12.name="__main_label12";
			__main_label12.Left = 125;
			__main_label12.Top = 222;
			__main_label12.Width = 40;
			__main_label12.Height = 20;
			__main_label12.Text = "Start";
			__main_label12.BackColor = Color.FromArgb(-2302756);
			__main_label12.ForeColor = Color.FromArgb(-1);
			__main_label12.MyEnabled = true;
			__main_label12.Visible = true;
			__main_label12.Transparent = true;
			__main_label12.Font = new Font(__main_label12.Font.Name, 8f, __main_label12.Font.Style);
			__main_crewrest.Controls.Add(__main_label12);
			htControls.Add("__main_label12",__main_label12);
			__main_labelaug = new CEnhancedLabel(this);
			__main_labelaug.name="__main_labelaug";
			__main_labelaug.Left = 25;
			__main_labelaug.Top = 295;
			__main_labelaug.Width = 60;
			__main_labelaug.Height = 20;
			__main_labelaug.Text = "Third Rest";
			__main_labelaug.BackColor = Color.FromArgb(-2302756);
			__main_labelaug.ForeColor = Color.FromArgb(-1);
			__main_labelaug.MyEnabled = true;
			__main_labelaug.Visible = true;
			__main_labelaug.Transparent = true;
			__main_labelaug.Font = new Font(__main_labelaug.Font.Name, 8f, __main_labelaug.Font.Style);
			__main_crewrest.Controls.Add(__main_labelaug);
			htControls.Add("__main_labelaug",__main_labelaug);
			__main_dblcrew = new CEnhancedRadioBtn(this);
			__main_dblcrew.name="__main_dblcrew";
			__main_dblcrew.Left = 130;
			__main_dblcrew.Top = 190;
			__main_dblcrew.Width = 90;
			__main_dblcrew.Height = 20;
			__main_dblcrew.Text = "Double Crew";
			__main_dblcrew.BackColor = Color.FromArgb(-16777216);
			__main_dblcrew.ForeColor = Color.FromArgb(-256);
			__main_dblcrew.Enabled = true;
			__main_dblcrew.Visible = true;
			// Neither radio button starts checked, so nothing is calculated until the user clicks
			// one.
			__main_dblcrew.Checked = false;
			__main_dblcrew.Font = new Font(__main_dblcrew.Font.Name, 8f, __main_dblcrew.Font.Style);
			__main_dblcrew.AddEvents();
			__main_crewrest.Controls.Add(__main_dblcrew);
			htControls.Add("__main_dblcrew",__main_dblcrew);
			__main_augmented = new CEnhancedRadioBtn(this);
			__main_augmented.name="__main_augmented";
			__main_augmented.Left = 30;
			__main_augmented.Top = 190;
			__main_augmented.Width = 80;
			__main_augmented.Height = 20;
			__main_augmented.Text = "Augmented";
			__main_augmented.BackColor = Color.FromArgb(-16777216);
			__main_augmented.ForeColor = Color.FromArgb(-256);
			__main_augmented.Enabled = true;
			__main_augmented.Visible = true;
			__main_augmented.Checked = false;
			__main_augmented.Font = new Font(__main_augmented.Font.Name, 8f, __main_augmented.Font.Style);
			__main_augmented.AddEvents();
			__main_crewrest.Controls.Add(__main_augmented);
			htControls.Add("__main_augmented",__main_augmented);
			__main_label8 = new CEnhancedLabel(this);
			__main_label8.name="__main_label8";
			__main_label8.Left = 25;
			__main_label8.Top = 245;
			__main_label8.Width = 65;
			__main_label8.Height = 20;
			__main_label8.Text = "First Rest";
			__main_label8.BackColor = Color.FromArgb(-2302756);
			__main_label8.ForeColor = Color.FromArgb(-1);
			__main_label8.MyEnabled = true;
			__main_label8.Visible = true;
			__main_label8.Transparent = true;
			__main_label8.Font = new Font(__main_label8.Font.Name, 8f, __main_label8.Font.Style);
			__main_crewrest.Controls.Add(__main_label8);
			htControls.Add("__main_label8",__main_label8);
			__main_beforelandingtime = new CEnhancedTextBox(this);
			__main_beforelandingtime.name="__main_beforelandingtime";
			__main_beforelandingtime.Left = 175;
			__main_beforelandingtime.Top = 100;
			__main_beforelandingtime.Width = 35;
			// The buffer boxes are pre-filled: 0100 before landing, and 0030 after take-off below.
			__main_beforelandingtime.Text = "0100";
			__main_beforelandingtime.BackColor = Color.FromArgb(-3410440);
			__main_beforelandingtime.ForeColor = Color.FromArgb(-16777056);
			__main_beforelandingtime.Enabled = true;
			__main_beforelandingtime.Visible = true;
			__main_beforelandingtime.Height = 20;
			__main_beforelandingtime.Font = new Font(__main_beforelandingtime.Font.Name, 8f, __main_beforelandingtime.Font.Style);
			__main_beforelandingtime.multiline = false;
			__main_beforelandingtime.AddEvents();
			__main_crewrest.Controls.Add(__main_beforelandingtime);
			htControls.Add("__main_beforelandingtime",__main_beforelandingtime);
			__main_aftertakeofftime = new CEnhancedTextBox(this);
			__main_aftertakeofftime.name="__main_aftertakeofftime";
			__main_aftertakeofftime.Left = 175;
			__main_aftertakeofftime.Top = 80;
			__main_aftertakeofftime.Width = 35;
			__main_aftertakeofftime.Text = "0030";
			__main_aftertakeofftime.BackColor = Color.FromArgb(-3410440);
			__main_aftertakeofftime.ForeColor = Color.FromArgb(-16777056);
			__main_aftertakeofftime.Enabled = true;
			__main_aftertakeofftime.Visible = true;
			__main_aftertakeofftime.Height = 20;
			__main_aftertakeofftime.Font = new Font(__main_aftertakeofftime.Font.Name, 8f, __main_aftertakeofftime.Font.Style);
			__main_aftertakeofftime.multiline = false;
			__main_aftertakeofftime.AddEvents();
			__main_crewrest.Controls.Add(__main_aftertakeofftime);
			htControls.Add("__main_aftertakeofftime",__main_aftertakeofftime);
			__main_flighttime = new CEnhancedTextBox(this);
			__main_flighttime.name="__main_flighttime";
			__main_flighttime.Left = 175;
			__main_flighttime.Top = 60;
			__main_flighttime.Width = 35;
			__main_flighttime.Text = "";
			__main_flighttime.BackColor = Color.FromArgb(-3410440);
			__main_flighttime.ForeColor = Color.FromArgb(-16777056);
			__main_flighttime.Enabled = true;
			__main_flighttime.Visible = true;
			__main_flighttime.Height = 20;
			__main_flighttime.Font = new Font(__main_flighttime.Font.Name, 8f, __main_flighttime.Font.Style);
			__main_flighttime.multiline = false;
			__main_flighttime.AddEvents();
			__main_crewrest.Controls.Add(__main_flighttime);
			htControls.Add("__main_flighttime",__main_flighttime);
			__main_label7 = new CEnhancedLabel(this);
			__main_label7.name="__main_label7";
			__main_label7.Left = 25;
			__main_label7.Top = 165;
			__main_label7.Width = 130;
			__main_label7.Height = 20;
			__main_label7.Text = "Estimated Landing Time";
			__main_label7.BackColor = Color.FromArgb(-2302756);
			__main_label7.ForeColor = Color.FromArgb(-1);
			__main_label7.MyEnabled = true;
			__main_label7.Visible = true;
			__main_label7.Transparent = true;
			__main_label7.Font = new Font(__main_label7.Font.Name, 8f, __main_label7.Font.Style);
			__main_crewrest.Controls.Add(__main_label7);
			htControls.Add("__main_label7",__main_label7);
			__main_label6 = new CEnhancedLabel(this);
			__main_label6.name="__main_label6";
			__main_label6.Left = 25;
			__main_label6.Top = 145;
			__main_label6.Width = 145;
			__main_label6.Height = 20;
			__main_label6.Text = "Rest Period for Double Crew";
			__main_label6.BackColor = Color.FromArgb(-2302756);
			__main_label6.ForeColor = Color.FromArgb(-1);
			__main_label6.MyEnabled = true;
			__main_label6.Visible = true;
			__main_label6.Transparent = true;
			__main_label6.Font = new Font(__main_label6.Font.Name, 8f, __main_label6.Font.Style);
			__main_crewrest.Controls.Add(__main_label6);
			htControls.Add("__main_label6",__main_label6);
			__main_label5 = new CEnhancedLabel(this);
			__main_label5.name="__main_label5";
			__main_label5.Left = 25;
			__main_label5.Top = 125;
			__main_label5.Width = 140;
			__main_label5.Height = 20;
			__main_label5.Text = "Rest Period for Augmented";
			__main_label5.BackColor = Color.FromArgb(-2302756);
			__main_label5.ForeColor = Color.FromArgb(-1);
			__main_label5.MyEnabled = true;
			__main_label5.Visible = true;
			__main_label5.Transparent = true;
			__main_label5.Font = new Font(__main_label5.Font.Name, 8f, __main_label5.Font.Style);
			__main_crewrest.Controls.Add(__main_label5);
			htControls.Add("__main_label5",__main_label5);
			__main_label4 = new CEnhancedLabel(this);
			__main_label4.name="__main_label4";
			__main_label4.Left = 25;
			__main_label4.Top = 105;
			__main_label4.Width = 130;
			__main_label4.Height = 20;
			__main_label4.Text = "Duration Before Landing";
			__main_label4.BackColor = Color.FromArgb(-2302756);
			__main_label4.ForeColor = Color.FromArgb(-1);
			__main_label4.MyEnabled = true;
			__main_label4.Visible = true;
			__main_label4.Transparent = true;
			__main_label4.Font = new Font(__main_label4.Font.Name, 8f, __main_label4.Font.Style);
			__main_crewrest.Controls.Add(__main_label4);
			htControls.Add("__main_label4",__main_label4);
			__main_label3 = new CEnhancedLabel(this);
			__main_label3.name="__main_label3";
			__main_label3.Left = 25;
			__main_label3.Top = 85;
			__main_label3.Width = 130;
			__main_label3.Height = 20;
			__main_label3.Text = "Duration After Take Off";
			__main_label3.BackColor = Color.FromArgb(-2302756);
			__main_label3.ForeColor = Color.FromArgb(-1);
			__main_label3.MyEnabled = true;
			__main_label3.Visible = true;
			__main_label3.Transparent = true;
			__main_label3.Font = new Font(__main_label3.Font.Name, 8f, __main_label3.Font.Style);
			__main_crewrest.Controls.Add(__main_label3);
			htControls.Add("__main_label3",__main_label3);
			__main_label2 = new CEnhancedLabel(this);
			__main_label2.name="__main_label2";
			__main_label2.Left = 25;
			__main_label2.Top = 65;
			__main_label2.Width = 125;
			__main_label2.Height = 20;
			__main_label2.Text = "Flight Time";
			__main_label2.BackColor = Color.FromArgb(-2302756);
			__main_label2.ForeColor = Color.FromArgb(-1);
			__main_label2.MyEnabled = true;
			__main_label2.Visible = true;
			__main_label2.Transparent = true;
			__main_label2.Font = new Font(__main_label2.Font.Name, 8f, __main_label2.Font.Style);
			__main_crewrest.Controls.Add(__main_label2);
			htControls.Add("__main_label2",__main_label2);
			__main_label1 = new CEnhancedLabel(this);
			__main_label1.name="__main_label1";
			__main_label1.Left = 25;
			__main_label1.Top = 45;
			__main_label1.Width = 125;
			__main_label1.Height = 20;
			__main_label1.Text = "Take Off Time";
			__main_label1.BackColor = Color.FromArgb(-2302756);
			__main_label1.ForeColor = Color.FromArgb(-1);
			__main_label1.MyEnabled = true;
			__main_label1.Visible = true;
			__main_label1.Transparent = true;
			__main_label1.Font = new Font(__main_label1.Font.Name, 8f, __main_label1.Font.Style);
			__main_crewrest.Controls.Add(__main_label1);
			htControls.Add("__main_label1",__main_label1);
			// Shows either the input hint or a red error message, and the handlers rewrite its
			// text and colour on each click.
			__main_errormsg = new CEnhancedLabel(this);
			__main_errormsg.name="__main_errormsg";
			__main_errormsg.Left = 25;
			__main_errormsg.Top = 10;
			__main_errormsg.Width = 200;
			__main_errormsg.Height = 30;
			__main_errormsg.Text = "Please enter in hhmm - Eg 0100";
			__main_errormsg.BackColor = Color.FromArgb(-16777216);
			__main_errormsg.ForeColor = Color.FromArgb(-65536);
			__main_errormsg.MyEnabled = true;
			__main_errormsg.Visible = true;
			__main_errormsg.Transparent = true;
			__main_errormsg.Font = new Font(__main_errormsg.Font.Name, 9f, __main_errormsg.Font.Style);
			__main_crewrest.Controls.Add(__main_errormsg);
			htControls.Add("__main_errormsg",__main_errormsg);
		}
		/// <summary>
		/// Start-up sub, called by the constructor after initialize. It also sets timeFormat to
		/// "HHmm", which every handler relies on for parsing and formatting.
		/// </summary>
		private string __main_app_start() {
			try { 
				if(cPPC.ToLower(cul) == "true") {
					// Any existing FormLib entry is removed from htObjectNames before a new one is
					// created, so a repeated call does not leave a stale name mapping.
					if(htControls["__main_flb"] != null) CEnhancedObject.htObjectNames.Remove(htControls["__main_flb"]);
					__main_flb = new FormLib.FormLib((Form)CEnhancedObject.GetControlStringOrRef("main", "CrewRest"), this);
					htControls["__main_flb"]=__main_flb;
					CEnhancedObject.htObjectNames[__main_flb]="__main_flb";
					__main_flb.FullScreen(true, true);
					// Places the image 20 pixels above the bottom of the full-screen area. For
					// example, with scaleY and fixY at 1 and a 320-pixel screen, (320-52)/1-20+52
					// gives 300.
					__main_closeimg.Top = (int)((((Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY)-20+52)*fixY);
					__main_infoimg.Top = (int)((((Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY)-20+52)*fixY);
					__main_crewrest.MyBitmap = Other.GetBitmapFromString("bloc11.jpg");
				}
				__main_errormsg.ForeColor = Color.FromArgb(255, 255, 128);
				__main_errormsg.Text = "Please enter in hhmm - Eg 0100";
				__main_crewrest.show();
				// Focus goes to the close image rather than a text box, so no gotfocus handler
				// fires, and the input panel is turned off on the next line.
				__main_closeimg.Focus();
				inputPanel.Enabled = false;
				// Switches from the "HH:mm" set in the constructor to "HHmm", matching the
				// four-digit entries users type.
				timeFormat = "HHmm";
				__main_start1.Text = "";
				__main_start2.Text = "";
				__main_start3.Text = "";
				__main_end1.Text = "";
				__main_end2.Text = "";
				__main_end3.Text = "";
			} catch(Exception ex) {ShowError(ex, "_main_app_start"); return "";}
			return "";
		}
		/// <summary>
		/// Closes mainForm when it is set and otherwise tears everything down with CloseProgram.
		/// </summary>
		private string __main_closeimg_click() {
			try { 
				if(mainForm != null) {
					mainForm.Close();
				} else {
					CloseProgram();
				}
			} catch(Exception ex) {ShowError(ex, "_main_closeimg_click"); return "";}
			return "";
		}
		/// <summary>
		/// Augmented crew: splits the time between the two buffers into three equal rests laid end
		/// to end. The code treats a zero result from DateTimeParse as invalid input, and only the
		/// first invalid field is cleared, refocused and reported; nothing is recalculated on that
		/// click.
		/// </summary>
		private string __main_augmented_click() {
			long fromRestStartToLanding;
			try { 
				inputPanel.Enabled = false;
				if(Other.DateTimeParse(__main_takeofftime.Text, timeFormat) == 0) {
					__main_errormsg.Text = "Error! Enter in hhmm - Eg 0100";
					__main_errormsg.ForeColor = Color.FromArgb(255, 0, 0);
					__main_takeofftime.Text = "";
					__main_takeofftime.Focus();
				} else if(Other.DateTimeParse(__main_flighttime.Text, timeFormat) == 0 && Other.DateTimeParse(__main_takeofftime.Text, timeFormat) != 0) {
					__main_errormsg.Text = "Error! Enter in hhmm - Eg 0100";
					__main_errormsg.ForeColor = Color.FromArgb(255, 0, 0);
					__main_flighttime.Text = "";
					__main_flighttime.Focus();
				} else if(Other.DateTimeParse(__main_aftertakeofftime.Text, timeFormat) == 0) {
					__main_errormsg.Text = "Error! Enter in hhmm - Eg 0100";
					__main_errormsg.ForeColor = Color.FromArgb(255, 0, 0);
					__main_aftertakeofftime.Text = "";
					__main_aftertakeofftime.Focus();
				} else if(Other.DateTimeParse(__main_beforelandingtime.Text, timeFormat) == 0) {
					__main_errormsg.Text = "Error! Enter in hhmm - Eg 0100";
					__main_errormsg.ForeColor = Color.FromArgb(255, 0, 0);
					__main_beforelandingtime.Text = "";
					__main_beforelandingtime.Focus();
				} else {
					__main_errormsg.ForeColor = Color.FromArgb(255, 255, 128);
					__main_errormsg.Text = "Have a good rest!";
					inputPanel.Enabled = false;
					// Flight time minus the after-take-off buffer, taking only the hour and minute
					// of each parsed value. For example, flight 1000 minus 0030 leaves a point
					// nine and a half hours past the flight value's base.
					fromRestStartToLanding = new DateTime((long)Other.DateTimeParse(__main_flighttime.Text, timeFormat)).AddHours(-new DateTime((long)Other.DateTimeParse(__main_aftertakeofftime.Text, timeFormat)).Hour).AddMinutes(-new DateTime((long)Other.DateTimeParse(__main_aftertakeofftime.Text, timeFormat)).Minute).Ticks;
					// Subtracts the before-landing buffer, removes the parse of "0000" so that
					// only the span remains, and divides by three. If each parse is the midnight
					// value plus its hhmm, then 1000, 0030 and 0100 give 8h30 divided by 3, shown
					// as "0250".
					__main_augresttime.Text = new DateTime((long)((new DateTime(fromRestStartToLanding).AddHours(-new DateTime((long)Other.DateTimeParse(__main_beforelandingtime.Text, timeFormat)).Hour).AddMinutes(-new DateTime((long)Other.DateTimeParse(__main_beforelandingtime.Text, timeFormat)).Minute).Ticks-Other.DateTimeParse("0000", timeFormat))/3)).ToString(timeFormat, cul);
					// Same span divided by two for a double crew, so the example above shows
					// "0415". Both labels are filled whichever button was clicked.
					__main_dblresttime.Text = new DateTime((long)((new DateTime(fromRestStartToLanding).AddHours(-new DateTime((long)Other.DateTimeParse(__main_beforelandingtime.Text, timeFormat)).Hour).AddMinutes(-new DateTime((long)Other.DateTimeParse(__main_beforelandingtime.Text, timeFormat)).Minute).Ticks-Other.DateTimeParse("0000", timeFormat))/2)).ToString(timeFormat, cul);
					// Adds the flight's hours and minutes to the take-off time. Only HHmm is
					// printed, so a day rollover is dropped: 2200 plus 1000 shows "0800".
					__main_etatime.Text = new DateTime((long)Other.DateTimeParse(__main_takeofftime.Text, timeFormat)).AddHours(new DateTime((long)Other.DateTimeParse(__main_flighttime.Text, timeFormat)).Hour).AddMinutes(new DateTime((long)Other.DateTimeParse(__main_flighttime.Text, timeFormat)).Minute).ToString(timeFormat, cul);
					__main_labelaug.Visible = true;
					__main_start3.Visible = true;
					__main_end3.Visible = true;
					// Adds the two parsed tick values and formats only HHmm, so any whole days the
					// sum carries are dropped. Under the assumption above, 2200 and 0030 give
					// "2230".
					__main_start1.Text = new DateTime((long)(Other.DateTimeParse(__main_takeofftime.Text, timeFormat)+Other.DateTimeParse(__main_aftertakeofftime.Text, timeFormat))).ToString(timeFormat, cul);
					// Reads the rest length back from the text just written to __main_augresttime,
					// so these lines must come after it. Continuing the example, 2230 plus 0250
					// shows "0120".
					__main_end1.Text = new DateTime((long)(Other.DateTimeParse(__main_start1.Text, timeFormat)+Other.DateTimeParse(__main_augresttime.Text, timeFormat))).ToString(timeFormat, cul);
					// Each rest begins where the previous one ends. In the example the rows read
					// 2230 to 0120, 0120 to 0410 and 0410 to 0700, and 0700 plus the 0100 buffer
					// meets the 0800 landing.
					__main_start2.Text = __main_end1.Text;
					__main_end2.Text = new DateTime((long)(Other.DateTimeParse(__main_start2.Text, timeFormat)+Other.DateTimeParse(__main_augresttime.Text, timeFormat))).ToString(timeFormat, cul);
					__main_start3.Text = __main_end2.Text;
					__main_end3.Text = new DateTime((long)(Other.DateTimeParse(__main_start3.Text, timeFormat)+Other.DateTimeParse(__main_augresttime.Text, timeFormat))).ToString(timeFormat, cul);
				}
			} catch(Exception ex) {ShowError(ex, "_main_augmented_click"); return "";}
			return "";
		}
		/// <summary>
		/// Double crew: the same validation and arithmetic as __main_augmented_click, except that
		/// there are two rests of half the span each and the third row is hidden.
		/// </summary>
		private string __main_dblcrew_click() {
			long fromRestStartToLanding;
			try { 
				inputPanel.Enabled = false;
				if(Other.DateTimeParse(__main_takeofftime.Text, timeFormat) == 0) {
					__main_errormsg.Text = "Error! Enter in hhmm - Eg 0100";
					__main_errormsg.ForeColor = Color.FromArgb(255, 0, 0);
					__main_takeofftime.Text = "";
					__main_takeofftime.Focus();
				} else if(Other.DateTimeParse(__main_flighttime.Text, timeFormat) == 0 && Other.DateTimeParse(__main_takeofftime.Text, timeFormat) != 0) {
					__main_errormsg.Text = "Error! Enter in hhmm - Eg 0100";
					__main_errormsg.ForeColor = Color.FromArgb(255, 0, 0);
					__main_flighttime.Text = "";
					__main_flighttime.Focus();
				} else if(Other.DateTimeParse(__main_aftertakeofftime.Text, timeFormat) == 0) {
					__main_errormsg.Text = "Error! Enter in hhmm - Eg 0100";
					__main_errormsg.ForeColor = Color.FromArgb(255, 0, 0);
					__main_aftertakeofftime.Text = "";
					__main_aftertakeofftime.Focus();
				} else if(Other.DateTimeParse(__main_beforelandingtime.Text, timeFormat) == 0) {
					__main_errormsg.Text = "Error! Enter in hhmm - Eg 0100";
					__main_errormsg.ForeColor = Color.FromArgb(255, 0, 0);
					__main_beforelandingtime.Text = "";
					__main_beforelandingtime.Focus();
				} else {
					__main_errormsg.ForeColor = Color.FromArgb(255, 255, 128);
					__main_errormsg.Text = "Have a good rest!";
					inputPanel.Enabled = false;
					fromRestStartToLanding = new DateTime((long)Other.DateTimeParse(__main_flighttime.Text, timeFormat)).AddHours(-new DateTime((long)Other.DateTimeParse(__main_aftertakeofftime.Text, timeFormat)).Hour).AddMinutes(-new DateTime((long)Other.DateTimeParse(__main_aftertakeofftime.Text, timeFormat)).Minute).Ticks;
					__main_augresttime.Text = new DateTime((long)((new DateTime(fromRestStartToLanding).AddHours(-new DateTime((long)Other.DateTimeParse(__main_beforelandingtime.Text, timeFormat)).Hour).AddMinutes(-new DateTime((long)Other.DateTimeParse(__main_beforelandingtime.Text, timeFormat)).Minute).Ticks-Other.DateTimeParse("0000", timeFormat))/3)).ToString(timeFormat, cul);
					__main_dblresttime.Text = new DateTime((long)((new DateTime(fromRestStartToLanding).AddHours(-new DateTime((long)Other.DateTimeParse(__main_beforelandingtime.Text, timeFormat)).Hour).AddMinutes(-new DateTime((long)Other.DateTimeParse(__main_beforelandingtime.Text, timeFormat)).Minute).Ticks-Other.DateTimeParse("0000", timeFormat))/2)).ToString(timeFormat, cul);
					__main_etatime.Text = new DateTime((long)Other.DateTimeParse(__main_takeofftime.Text, timeFormat)).AddHours(new DateTime((long)Other.DateTimeParse(__main_flighttime.Text, timeFormat)).Hour).AddMinutes(new DateTime((long)Other.DateTimeParse(__main_flighttime.Text, timeFormat)).Minute).ToString(timeFormat, cul);
					// Hiding the third row keeps the values from an earlier augmented click off
					// screen, because the third start and end labels are not rewritten here.
					__main_labelaug.Visible = false;
					__main_start3.Visible = false;
					__main_end3.Visible = false;
					__main_start1.Text = new DateTime((long)(Other.DateTimeParse(__main_takeofftime.Text, timeFormat)+Other.DateTimeParse(__main_aftertakeofftime.Text, timeFormat))).ToString(timeFormat, cul);
					// Uses the halved length from __main_dblresttime. With the example inputs the
					// rows read 2230 to 0245 and 0245 to 0700.
					__main_end1.Text = new DateTime((long)(Other.DateTimeParse(__main_start1.Text, timeFormat)+Other.DateTimeParse(__main_dblresttime.Text, timeFormat))).ToString(timeFormat, cul);
					__main_start2.Text = __main_end1.Text;
					__main_end2.Text = new DateTime((long)(Other.DateTimeParse(__main_start2.Text, timeFormat)+Other.DateTimeParse(__main_dblresttime.Text, timeFormat))).ToString(timeFormat, cul);
				}
			} catch(Exception ex) {ShowError(ex, "_main_dblcrew_click"); return "";}
			return "";
		}
		/// <summary>
		/// Shows a fixed about box and does nothing else.
		/// </summary>
		private string __main_infoimg_click() {
			try { 
				MessageBox.Show("Crew Rest v0.7 by Sam Rowe sam@crewrest.example", "", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			} catch(Exception ex) {ShowError(ex, "_main_infoimg_click"); return "";}
			return "";
		}
		/// <summary>
		/// Each of the four gotfocus subs only turns the soft input panel on, so users can type
		/// into the time box that just gained focus.
		/// </summary>
		private string __main_takeofftime_gotfocus() {
			try { 
				inputPanel.Enabled = true;
			} catch(Exception ex) {ShowError(ex, "_main_takeofftime_gotfocus"); return "";}
			return "";
		}
		private string __main_flighttime_gotfocus() {
			try { 
				inputPanel.Enabled = true;
			} catch(Exception ex) {ShowError(ex, "_main_flighttime_gotfocus"); return "";}
			return "";
		}
		private string __main_aftertakeofftime_gotfocus() {
			try { 
				inputPanel.Enabled = true;
			} catch(Exception ex) {ShowError(ex, "_main_aftertakeofftime_gotfocus"); return "";}
			return "";
		}
		private string __main_beforelandingtime_gotfocus() {
			try { 
				inputPanel.Enabled = true;
			} catch(Exception ex) {ShowError(ex, "_main_beforelandingtime_gotfocus"); return "";}
			return "";
		}
	}
}
