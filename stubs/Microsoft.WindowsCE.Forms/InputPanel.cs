// Stand-in for the Pocket PC's soft input panel (a device's on-screen keyboard).
// It only holds whether the panel is up.
namespace Microsoft.WindowsCE.Forms {
	public class InputPanel {
		public bool Enabled {get; set;}
	}
}
