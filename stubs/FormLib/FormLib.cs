// Stand-in for FormLib, the Basic4ppc library that makes a form full screen on the Pocket PC.
// Only what App.cs calls: the form, with no border, covers the whole primary screen.
using System.Windows.Forms;

namespace FormLib {
	public class FormLib {
		private Form form;
		public FormLib(Form form, object b4p) {
			this.form = form;
		}
		public void FullScreen(bool hideTaskBar, bool hideMenuBar) {
			form.FormBorderStyle = FormBorderStyle.None;
			form.StartPosition = FormStartPosition.Manual;
			form.Bounds = Screen.PrimaryScreen.Bounds;
		}
	}
}
