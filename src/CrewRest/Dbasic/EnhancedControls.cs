/*
 * Wraps WinForms controls and a form so a program can find its controls by module-qualified
 * lowercase names and bind their events by name to subs held in b4p.htSubs. CEnhancedObject does
 * both through reflection: for each event of a control, it looks for a sub named after the control
 * and the lowercased event name and, if one exists, attaches a handler that stores the control's
 * name in b4p.sender and then calls that sub. Each control's AddEvents passes itself and its name
 * field, so name must be set before AddEvents is called. CEnhancedForm paints onto a background
 * bitmap at least the size of the screen, and the first form shown becomes the main form, whose
 * closing ends the program.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;

namespace Dbasic {
	public interface IStream {
		void Close();
	}
}

namespace Dbasic.CollectionModifiers {
	public class CCompareNumbers {
	}
}

namespace Dbasic.EnhancedControls {
	public interface IEnhancedControl {
		void AddRunTimeEvent(string eventName, string subName);
	}
	public class CHtControls : Hashtable {
	}
	public class CEnhancedObject {
		private b4p b4p;
		public Hashtable htObjectNames = new Hashtable();
		public CEnhancedObject(b4p b4p) {
			this.b4p = b4p;
		}
		public object GetControlStringOrRef(string module, object o) {
			// A string is resolved through the key "__" + module + "_" + lowercased name, so
			// module "main" and "FlightTime" give "__main_flighttime"; a key with no entry gives
			// null, and any non-string is passed back as is.
			if(o is string) return b4p.htControls["__" + module + "_" + ((string)o).ToLower(b4p.cul)];
			return o;
		}
		public void AddRunTimeEvent(object o, string name, string eventName, string subName) {
			// The handler ignores its sender and arguments; it sets b4p.sender to the control's
			// name first, so the sub it calls can tell which control raised the event.
			o.GetType().GetEvent(eventName).AddEventHandler(o, new EventHandler(delegate(object s, EventArgs e) {
				b4p.sender = name;
				((b4p.del0)b4p.htSubs[subName])();
			}));
		}
		public void AddEvents(Control c, string name) {
			foreach(EventInfo ei in c.GetType().GetEvents()) {
				string subName = name + "_" + ei.Name.ToLower(b4p.cul);
				// Only events whose handler type is exactly EventHandler are bound, because
				// AddRunTimeEvent builds an EventHandler; an event with other arguments, such as
				// KeyEventHandler, is skipped even when a matching sub exists.
				if(ei.EventHandlerType == typeof(EventHandler) && b4p.htSubs[subName] != null) AddRunTimeEvent(c, name, ei.Name, subName);
			}
		}
	}
	public class CEnhancedForm : Form {
		private b4p b4p;
		public string name;
		public Graphics graphics;
		public CEnhancedForm(b4p b4p) {
			this.b4p = b4p;
			ClientSize = new Size(240, 345);
			Size screen = Screen.PrimaryScreen.Bounds.Size;
			// The bitmap is the larger of the form and the primary screen in each dimension, so
			// drawing still covers the form after it grows to full screen.
			BackgroundImage = new Bitmap(Math.Max(Width, screen.Width), Math.Max(Height, screen.Height));
			BackgroundImageLayout = ImageLayout.None;
			graphics = Graphics.FromImage(BackgroundImage);
		}
		public Bitmap MyBitmap {
			set {
				// Draws onto the background bitmap at the origin, and Invalidate(true) repaints
				// the form and its children so the new picture shows.
				graphics.DrawImage(value, 0, 0, value.Width, value.Height);
				Invalidate(true);
			}
		}
		public void AddEvents() {
			b4p.CEnhancedObject.AddEvents(this, name);
		}
		public void show() {
			// The first form to call show becomes both the main and the shown form and is not
			// shown here; each later form is shown with Show().
			if(b4p.mainForm == null) {
				b4p.mainForm = this;
				b4p.shownForm = this;
			} else Show();
		}
		protected override void OnClosed(EventArgs e) {
			base.OnClosed(e);
			// Only closing the main form ends the program; any other form just closes.
			if(this == b4p.mainForm) b4p.CloseProgram();
		}
	}
	public class CEnhancedLabel : Label {
		public string name;
		public CEnhancedLabel(b4p b4p) {
		}
		public bool MyEnabled {
			set {Enabled = value;}
		}
		public bool Transparent {
			// False leaves BackColor as it was.
			set {if(value) BackColor = Color.Transparent;}
		}
	}
	public class CEnhancedImage : PictureBox {
		private b4p b4p;
		public string name;
		public CEnhancedImage(b4p b4p) {
			this.b4p = b4p;
		}
		public string MyImageMode {
			// Only "cStretchImage" changes SizeMode; any other value leaves it unchanged.
			set {if(value == "cStretchImage") SizeMode = PictureBoxSizeMode.StretchImage;}
		}
		public Bitmap MyBitmap {
			set {Image = value;}
		}
		public void AddEvents() {
			b4p.CEnhancedObject.AddEvents(this, name);
		}
	}
	public class CEnhancedTextBox : TextBox {
		private b4p b4p;
		public string name;
		public CEnhancedTextBox(b4p b4p) {
			this.b4p = b4p;
		}
		public bool multiline {
			set {Multiline = value;}
		}
		public void AddEvents() {
			b4p.CEnhancedObject.AddEvents(this, name);
		}
	}
	public class CEnhancedRadioBtn : RadioButton {
		private b4p b4p;
		public string name;
		public CEnhancedRadioBtn(b4p b4p) {
			this.b4p = b4p;
		}
		public void AddEvents() {
			b4p.CEnhancedObject.AddEvents(this, name);
		}
	}
}
