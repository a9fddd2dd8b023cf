using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Ink;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace inKrabble.Tests {
	// MainForm as the program shows it, driven through its controls and its pen as a user drives them
	public class Window : IDisposable {
		public readonly MainForm Form;

		public Window(MainForm form) {
			Form = form;
		}

		public Window() : this(new MainForm()) {
			Form.Show();
			Application.DoEvents();
		}

		// a new game in which the human moves first, or the computer has only swapped
		public static Window HumanFirst() {
			Window w = new Window();
			do w.Click("menuGameNew"); while (w.Game.Pool.Count != w.Game.Pool.Total - 14);
			return w;
		}

		public T Get<T>(string field) {
			return (T)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
		}

		public Game Game { get { return Get<Game>("game"); } }
		public Board Board { get { return Game.Board; } }
		public Player Human { get { return Game.Players[0]; } }
		public Player Computer { get { return Game.Players[1]; } }
		public string Label(string name) { return Get<Label>(name).Text; }

		// clicks a button or menu item; returns what the message boxes it showed said
		public string Click(string name) {
			object item = Get<object>(name);
			return Says(delegate {
				if (item is Button) ((Button)item).PerformClick(); else ((MenuItem)item).PerformClick();
			});
		}

		// runs act, closing each message box that it shows; returns what they said
		public static string Says(ThreadStart act) {
			string said = "";
			System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
			closer.Interval = 50;
			closer.Tick += delegate {
				foreach (Form f in new ArrayList(Application.OpenForms))
					if (f.GetType().Name == "MessageBoxForm") {
						said += f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f) + "\n";
						f.Close();
					}
			};
			closer.Start();
			try { act(); } finally { closer.Dispose(); }
			return said;
		}

		public static void Rack(Player player, string letters) {
			bool[] all = new bool[player.PiecesCount()];
			for (int i=0; i<all.Length; i++) all[i] = true;
			player.RemovePieces(all);
			player.FeedPieces(letters.ToCharArray());
		}

		public static string Rack(Player player) {
			string letters = "";
			foreach (TrialPiece t in player.Pieces) letters += t.character;
			return letters;
		}

		// the letters of a word placed from the rack, as the ink handlers place each one
		public void Place(int row, int col, string word, bool across) {
			foreach (char ch in word) {
				Game.AttemptPlay(ch, row, col);
				if (across) col++; else row++;
			}
		}

		public string Row(int row) {
			string cells = "";
			for (int c=0; c<15; c++) cells += Board.Cells[row, c] == '\0' ? '.' : Board.Cells[row, c];
			return cells;
		}

		public Point Centre(int row, int col) {
			Rectangle cell = Board.Cell(row, col);
			return new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
		}

		public Point Tile(Player player, int index) {
			return new Point(player.PlayerPieceX + index * Board.CellWidth + 15, player.PlayerPieceY + 15);
		}

		// the pen of the stand-in: a letter typed with the pointer at a cell
		public void Write(char ch, int row, int col) {
			Point p = Centre(row, col);
			Pen("OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
			Pen("OnKeyPress", new KeyPressEventArgs(ch));
		}

		// a left-button press, moved along the points and released: a tap, or a scratch-out
		public void Drag(params Point[] points) {
			Pen("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, points[0].X, points[0].Y, 0));
			foreach (Point p in points) Pen("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
			Pen("OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, points[points.Length-1].X, points[points.Length-1].Y, 0));
		}

		// back and forth over a rectangle
		public void Scratch(Rectangle r) {
			Drag(new Point(r.Left + 2, r.Top + 2), new Point(r.Right - 2, r.Bottom - 2), new Point(r.Left + 2, r.Bottom - 2), new Point(r.Right - 2, r.Top + 2));
		}

		void Pen(string handler, EventArgs e) {
			typeof(InkPicture).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<InkPicture>("inkPict"), new object[] {e});
		}

		// the message loop runs for a while, as it does while the user waits
		public static void Wait(int ms) {
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end) {
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		public void Dispose() {
			Get<System.Timers.Timer>("timer2").Dispose();
			Form.Dispose();
		}
	}
}
