/*
 * Runs the whole program and checks its window through control lookups, simulated clicks and
 * reflection into message boxes and the input panel field. Run queues each step onto the program's
 * own message loop with a timer, and the tests fill in hhmm times, press buttons and compare the
 * worked-out rest times.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Xunit;

public class CrewRestTests {
	// Starts the program as b4p.Main does, on an STA thread, and runs each step in turn from its own message loop.
	// A step that opens a message box waits in it while the next step answers it. Returns once the program has ended.
	// A step is posted only once the one before has begun, and none once the program is closing.
	static b4p Run(params Action<b4p>[] steps) {
		b4p program = null;
		Exception failure = null;
		Thread thread = new Thread(() => {
			int next = 0, started = 0;
			// Created on the program's thread, so its ticks are handled by the program's message
			// loop once that loop runs.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer {Interval = 300};
			timer.Tick += (s, e) => {
				// Read from the thread's "b4p" data slot on each tick, because the constructor
				// call below only returns once the program has ended.
				program = (b4p)Thread.GetData(Thread.GetNamedDataSlot("b4p"));
				// After a step is posted, next is one ahead of started until its delegate begins,
				// so ticks in between post nothing.
				if(started < next || program.quitFlag) return;
				int step = next++;
				// BeginInvoke only queues the step, so the tick returns at once and a step that
				// blocks in a message box does not stop later ticks.
				program.mainForm.BeginInvoke((MethodInvoker)delegate {
					started++;
					try {
						// One tick past the last step closes the main form, which ends the
						// program.
						if(step < steps.Length) steps[step](program);
						else {timer.Stop(); program.mainForm.Close();}
					} catch(Exception ex) {
						// Only the first exception is kept.
						failure = failure ?? ex;
						timer.Stop();
						program.mainForm.Close();
					}
				});
			};
			timer.Start();
			new b4p(new string[0]);
			timer.Stop();
		});
		thread.SetApartmentState(ApartmentState.STA);
		// As a background thread, a program that never ends does not keep the test process alive
		// after the 60 second wait.
		thread.IsBackground = true;
		thread.Start();
		bool ended = thread.Join(60000);
		// A failing step is reported before the timeout check, with its exception kept as the
		// inner one.
		if(failure != null) throw new Exception(failure.Message, failure);
		Assert.True(ended, "the program did not end");
		return program;
	}

	static Control Find(b4p p, string name) {
		// Controls of module main are keyed as "__main_" plus the lowercase name, the form
		// GetControlStringOrRef uses.
		return (Control)p.htControls["__main_" + name];
	}

	static void Click(b4p p, string name) {
		// OnClick is protected, so it is called through reflection; it raises Click and runs any
		// handler bound by AddEvents.
		typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find(p, name), new object[] {EventArgs.Empty});
	}

	static void Fill(b4p p, string takeOff, string flight, string afterTakeOff, string beforeLanding) {
		Find(p, "takeofftime").Text = takeOff;
		Find(p, "flighttime").Text = flight;
		Find(p, "aftertakeofftime").Text = afterTakeOff;
		Find(p, "beforelandingtime").Text = beforeLanding;
	}

	static string[] Texts(b4p p, params string[] names) {
		return names.Select(n => Find(p, n).Text).ToArray();
	}

	static readonly string[] Results = {"augresttime", "dblresttime", "etatime", "start1", "end1", "start2", "end2", "start3", "end3"};

	// Answers the open message box with the button named answer, and gives back its message.
	static string Answer(string answer) {
		Form box = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "MessageBoxForm");
		// Every private string field of the box is joined with "|", so a Contains check finds the
		// text whichever field holds it.
		string message = string.Join("|", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
		box.Controls.OfType<Button>().Single(b => b.Text == answer).PerformClick();
		return message;
	}

	static bool InputPanelUp(b4p p) {
		object panel = typeof(b4p).GetField("inputPanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p);
		return ((Microsoft.WindowsCE.Forms.InputPanel)panel).Enabled;
	}

	[Fact]
	public void StartShowsTheWindowWithItsPrompt() {
		Run(p => {
			Assert.True(p.mainForm.Visible);
			Assert.Equal("Crew Rest", p.mainForm.Text);
			Assert.Equal(32, p.htControls.Count);
			Assert.Equal("Please enter in hhmm - Eg 0100", Find(p, "errormsg").Text);
			Assert.Equal(Color.FromArgb(255, 255, 128), Find(p, "errormsg").ForeColor);
			Assert.Equal(new[] {"0030", "0100"}, Texts(p, "aftertakeofftime", "beforelandingtime"));
			Assert.All(Texts(p, "start1", "end1", "start2", "end2", "start3", "end3"), t => Assert.Equal("", t));
		});
	}

	[Fact]
	public void AugmentedGivesThreeRests() {
		Run(p => {
			Fill(p, "0800", "1000", "0030", "0100");
			Click(p, "augmented");
			// ETA is 0800 + 1000 = 1800; rest runs from 0830 to 1700, 510 minutes, so three rests
			// of 170 (0250) give 0830–1120–1410–1700, and two of 255 give 0415.
			Assert.Equal(new[] {"0250", "0415", "1800", "0830", "1120", "1120", "1410", "1410", "1700"}, Texts(p, Results));
			Assert.True(Find(p, "start3").Visible);
			Assert.Equal("Have a good rest!", Find(p, "errormsg").Text);
		});
	}

	[Fact]
	public void DoubleCrewGivesTwoRests() {
		Run(p => {
			Fill(p, "0800", "1000", "0030", "0100");
			Click(p, "dblcrew");
			Assert.Equal(new[] {"0250", "0415", "1800", "0830", "1245", "1245", "1700"}, Texts(p, Results.Take(7).ToArray()));
			Assert.False(Find(p, "labelaug").Visible || Find(p, "start3").Visible || Find(p, "end3").Visible);
		});
	}

	[Fact]
	public void FirstBadFieldIsEmptiedAndNothingWorkedOut() {
		Run(p => {
			// "abc" is the first bad field and is emptied, while the later "2500" is left as
			// typed.
			Fill(p, "0800", "abc", "0030", "2500");
			Click(p, "dblcrew");
			Assert.Equal("Error! Enter in hhmm - Eg 0100", Find(p, "errormsg").Text);
			Assert.Equal(Color.FromArgb(255, 0, 0), Find(p, "errormsg").ForeColor);
			Assert.Equal(new[] {"", "2500"}, Texts(p, "flighttime", "beforelandingtime"));
			Assert.All(Texts(p, Results), t => Assert.Equal("", t));
		});
	}

	[Fact]
	public void TimesRunPastMidnightAndWhatIsNotATimeIsRefused() {
		Run(p => {
			Fill(p, "2200", "0930", "0030", "0100");
			Click(p, "augmented");
			// 2200 + 0930 = 0730; rest runs from 2230 to 0630, 480 minutes, so thirds of 160
			// (0240) give 2230–0110–0350–0630, and halves give 0400.
			Assert.Equal(new[] {"0240", "0400", "0730", "2230", "0110", "0110", "0350", "0350", "0630"}, Texts(p, Results));
		});
		Other other = new Other(null);
		// "930" fails because HHmm needs two digits for the hour, and "2500" because 25 is not an
		// hour.
		Assert.All(new[] {"", "abc", "2500", "930"}, t => Assert.Equal(0, other.DateTimeParse(t, "HHmm")));
		Assert.Equal(DateTime.Today.Ticks, other.DateTimeParse("0000", "HHmm"));
		Assert.Equal(DateTime.Today.AddMinutes(1439).Ticks, other.DateTimeParse("2359", "HHmm"));
	}

	[Fact]
	public void InfoShowsTheAboutBox() {
		string message = null;
		Run(p => Click(p, "infoimg"), p => message = Answer("OK"));
		Assert.Contains("Crew Rest v0.7 by Sam Rowe sam@crewrest.example", message);
	}

	[Fact]
	public void CloseEndsTheProgram() {
		// The second step is never posted once closing sets quitFlag, so reaching it means the
		// window stayed open.
		b4p program = Run(p => Click(p, "closeimg"), p => Assert.Fail("the window is still open"));
		Assert.Empty(program.htControls);
		Assert.True(program.quitFlag);
	}

	[Fact]
	public void FocusRaisesTheInputPanelAndButtonsPutItDown() {
		Run(p => {
			Fill(p, "0800", "1000", "0030", "0100");
			Click(p, "dblcrew");
			Assert.False(InputPanelUp(p));
			// Focus is set in one step and checked in the next, so the focus event is handled in
			// between.
			Find(p, "flighttime").Focus();
		}, p => {
			Assert.True(InputPanelUp(p));
			Click(p, "augmented");
			Assert.False(InputPanelUp(p));
		});
	}

	[Fact]
	public void ErrorInAHandlerAsksWhetherToContinue() {
		// A one-hour flight is shorter than the 0030 and 0100 margins together, so the augmented
		// handler fails.
		Action<b4p> shortFlight = p => {
			Fill(p, "0800", "0100", "0030", "0100");
			Click(p, "augmented");
		};
		string message = null;
		Run(shortFlight, p => message = Answer("Yes"), p => Assert.True(p.mainForm.Visible));
		Assert.Contains("An error occurred on sub _main_augmented_click.", message);
		Assert.Contains("Continue?", message);
		// Answering No ends the program, so the third step never runs.
		b4p program = Run(shortFlight, p => Answer("No"), p => Assert.Fail("the window is still open"));
		Assert.Empty(program.htControls);
	}

	[Fact]
	public void PocketPcFillsTheScreen() {
		Run(p => {
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			Assert.Equal(screen, p.mainForm.Bounds);
			Assert.Equal(FormBorderStyle.None, p.mainForm.FormBorderStyle);
			// Both images sit 20 pixels above the bottom of the full-screen form.
			Assert.Equal(new[] {screen.Height - 20, screen.Height - 20}, new[] {Find(p, "closeimg").Top, Find(p, "infoimg").Top});
		});
	}
}
