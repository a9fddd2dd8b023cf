// Stand-in for Microsoft.Ink's InkPicture: there is no pen, so the keyboard and the mouse write.
// A letter key typed with the pointer over the control is that letter written where the pointer
// is. A left-button press that hardly moves is a tap, a longer drag a scratch-out; mouse strokes
// are never kept as ink. The pointer moving with no button down is the pen in the air.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Ink {
	public class InkPicture : Control {
		private Ink ink = new Ink();
		private Renderer renderer = new Renderer();
		private CollectionMode collectionMode = CollectionMode.InkOnly;
		private ArrayList gestures = new ArrayList();
		private Point pointer = new Point(-1, -1);
		private ArrayList drag;

		public event InkCollectorCursorDownEventHandler CursorDown;
		public event InkCollectorStrokeEventHandler Stroke;
		public event InkCollectorNewInAirPacketsEventHandler NewInAirPackets;
		public event InkCollectorGestureEventHandler Gesture;

		public Ink Ink { get { return ink; } }
		public Renderer Renderer { get { return renderer; } }
		public CollectionMode CollectionMode { get { return collectionMode; } set { collectionMode = value; } }

		public void SetGestureStatus(ApplicationGesture gesture, bool listen) {
			gestures.Remove(gesture);
			if (listen) gestures.Add(gesture);
		}

		// Typing reaches the control after a button was clicked.
		protected override void OnMouseEnter(EventArgs e) {
			Focus();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e) {
			pointer = new Point(-1, -1);
			base.OnMouseLeave(e);
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			pointer = e.Location;
			if (drag != null) drag.Add(e.Location);
			else if (NewInAirPackets != null) NewInAirPackets(this, new InkCollectorNewInAirPacketsEventArgs());
			base.OnMouseMove(e);
		}

		// The pen touches down, writes a one-point stroke that carries the letter, and lifts.
		protected override void OnKeyPress(KeyPressEventArgs e) {
			base.OnKeyPress(e);
			if (!char.IsLetter(e.KeyChar) || !ClientRectangle.Contains(pointer)) return;
			if (CursorDown != null) CursorDown(this, new InkCollectorCursorDownEventArgs());
			ink.Strokes.Add(new Stroke(new Point[] {pointer}, e.KeyChar.ToString()));
			if (Stroke != null) Stroke(this, new InkCollectorStrokeEventArgs());
			if (NewInAirPackets != null) NewInAirPackets(this, new InkCollectorNewInAirPacketsEventArgs());
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left) return;
			if (CursorDown != null) CursorDown(this, new InkCollectorCursorDownEventArgs());
			drag = new ArrayList();
			drag.Add(e.Location);
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			if (drag == null) return;
			Strokes strokes = new Strokes();
			strokes.Add(new Stroke((Point[])drag.ToArray(typeof(Point)), ""));
			drag = null;
			Rectangle box = strokes.GetBoundingBox();
			ApplicationGesture id = (box.Width <= 4 && box.Height <= 4) ? ApplicationGesture.Tap : ApplicationGesture.Scratchout;
			if (collectionMode == CollectionMode.InkAndGesture && gestures.Contains(id) && Gesture != null)
				Gesture(this, new InkCollectorGestureEventArgs(strokes, new Gesture[] {new Gesture(id)}));
		}
	}
}
