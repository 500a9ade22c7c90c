/*
 * Helpers for parsing times and loading bitmaps; DateTimeParse gives the ticks of a parsed
 * DateTime, or 0 when the text does not match the format exactly.
 */
using System;
using System.IO;
using System.Drawing;
using System.Globalization;
using System.Reflection;

namespace Dbasic {
	public class Other {
		public Other(b4p b4p) {
		}
		public double DateTimeParse(string text, string format) {
			DateTime dt;
			// With a time-only format such as "HHmm" the date is today, so "0000" yields today's
			// midnight.
			if(DateTime.TryParseExact(text, format, b4p.cul, DateTimeStyles.None, out dt)) return dt.Ticks;
			return 0;
		}
		public Bitmap GetBitmapFromResource(string name) {
			return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(name));
		}
		public Bitmap GetBitmapFromString(string file) {
			return new Bitmap(Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath), file));
		}
	}
}
