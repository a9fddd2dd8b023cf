// Stand-in for Microsoft.Ink, the pen's ink collector and handwriting recognizer, which cannot be
// had here. No pen: a stroke is a list of pixel points, and a stroke written with the keyboard
// carries the letter that was typed (see InkPicture.cs); the recognizer reads those letters back.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;

namespace Microsoft.Ink {
	public enum CollectionMode {InkOnly, InkAndGesture}
	public enum ApplicationGesture {Scratchout, Tap, ChevronUp}
	public enum RecognitionConfidence {Strong, Intermediate}
	public enum RecognitionStatus {NoError}

	public class Stroke {
		internal Point[] points;
		internal string text;

		internal Stroke(Point[] points, string text) {
			this.points = points;
			this.text = text;
		}

		public Point GetPoint(int index) {
			return points[index];
		}

		public Rectangle GetBoundingBox() {
			Rectangle box = new Rectangle(points[0], Size.Empty);
			foreach (Point p in points) box = Rectangle.Union(box, new Rectangle(p, Size.Empty));
			return box;
		}
	}

	public class Strokes {
		internal ArrayList list = new ArrayList();

		public int Count { get { return list.Count; } }
		public Stroke this[int index] { get { return (Stroke)list[index]; } }

		public void Add(Stroke stroke) {
			list.Add(stroke);
		}

		public Rectangle GetBoundingBox() {
			Rectangle box = this[0].GetBoundingBox();
			foreach (Stroke s in list) box = Rectangle.Union(box, s.GetBoundingBox());
			return box;
		}
	}

	public class Ink {
		private Strokes strokes = new Strokes();
		public Strokes Strokes { get { return strokes; } }

		public Strokes CreateStrokes() {
			return new Strokes();
		}

		public void DeleteStrokes(Strokes gone) {
			foreach (Stroke s in gone.list) strokes.list.Remove(s);
		}
	}

	// Ink space is the control's pixel space here.
	public class Renderer {
		/// <summary>
		/// The real Renderer converts ink-space units (hundredths of a millimetre) to pixels; this
		/// stub leaves the point unchanged.
		/// </summary>
		public void InkSpaceToPixel(Graphics g, ref Point p) {
		}
	}

	public class Recognizers {
		private Recognizer[] list = {new Recognizer()};
		public int Count { get { return list.Length; } }
		public Recognizer this[int index] { get { return list[index]; } }
	}

	public class Recognizer {
		public RecognizerContext CreateRecognizerContext() {
			return new RecognizerContext();
		}
	}

	public class RecognizerContext {
		private Strokes strokes = new Strokes();
		private string text = "";
		public Strokes Strokes { get { return strokes; } set { strokes = value; } }

		// The ink given so far is complete: read the letters its strokes carry.
		public void EndInkInput() {
			StringBuilder read = new StringBuilder();
			foreach (Stroke s in strokes.list) read.Append(s.text);
			text = read.ToString();
		}

		/// <summary>
		/// The status is always NoError and the result is just the typed letters joined; the real
		/// recognizer can report errors and returns its best handwriting match.
		/// </summary>
		public RecognitionResult Recognize(out RecognitionStatus status) {
			status = RecognitionStatus.NoError;
			return new RecognitionResult(text);
		}
	}

	public class RecognitionResult {
		private string top;
		internal RecognitionResult(string top) { this.top = top; }
		public string TopString { get { return top; } }
	}

	public class Gesture {
		private ApplicationGesture id;
		internal Gesture(ApplicationGesture id) { this.id = id; }
		public ApplicationGesture Id { get { return id; } }
		/// <summary>
		/// Always Strong here; the real Gesture reports the recognizer's confidence.
		/// </summary>
		public RecognitionConfidence Confidence { get { return RecognitionConfidence.Strong; } }
	}

	public class InkCollectorStrokeEventArgs : EventArgs {}
	public class InkCollectorCursorDownEventArgs : EventArgs {}
	public class InkCollectorNewInAirPacketsEventArgs : EventArgs {}

	public class InkCollectorGestureEventArgs : CancelEventArgs {
		private Strokes strokes;
		private Gesture[] gestures;
		internal InkCollectorGestureEventArgs(Strokes strokes, Gesture[] gestures) {
			this.strokes = strokes;
			this.gestures = gestures;
		}
		public Strokes Strokes { get { return strokes; } }
		public Gesture[] Gestures { get { return gestures; } }
	}

	public delegate void InkCollectorStrokeEventHandler(object sender, InkCollectorStrokeEventArgs e);
	public delegate void InkCollectorCursorDownEventHandler(object sender, InkCollectorCursorDownEventArgs e);
	public delegate void InkCollectorNewInAirPacketsEventHandler(object sender, InkCollectorNewInAirPacketsEventArgs e);
	public delegate void InkCollectorGestureEventHandler(object sender, InkCollectorGestureEventArgs e);
}
