/*
 * Keeps the letters on a 15 by 15 grid together with a parallel mask of the letters placed in the
 * move in progress. PutCharToCell adds to both, ConfirmAttempt makes the move permanent by
 * clearing the mask, and RemoveAttempt takes back only masked letters. The Extend methods walk
 * from a move's end pieces over filled cells to find the whole word, which ExtractWord and
 * CalculateWordScore then read and score. Location and the cell size map rows and columns to
 * pixels through Cell, which both drawing and the hit tests use. The hit tests convert ink space
 * to pixels, then map strokes and points back to cells or rack tiles. SetImageCollection, and
 * SetGraphics for any call with show true, must come before drawing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Ink;

namespace inKrabble {
	// the 15 by 15 board: its letters, where it stands in the ink area and how it is drawn
	public class Board {
		/// <summary>
		/// Used only for its LetterScore table, indexed by letter minus 'a'.
		/// </summary>
		private Game game;
		private char[,] cells = new char[15, 15]; // '\0' is an empty cell
		/// <summary>
		/// A masked cell counts as filled when a word is extended, but not as a neighbour from an
		/// earlier move; ConfirmAttempt clears every mark.
		/// </summary>
		private bool[,] trial = new bool[15, 15]; // letters placed in the current move
		private int cellWidth;
		private int cellHeight;
		private Point location;
		/// <summary>
		/// Tile images are indexed by letter minus 'a', so a cell must hold a lowercase a to z
		/// before it is drawn.
		/// </summary>
		private ImageList.ImageCollection images;
		/// <summary>
		/// Target of the show draws in PutCharToCell and RemoveAttempt; set it with SetGraphics
		/// before passing show true.
		/// </summary>
		private Graphics graphics;

		public char[,] Cells { get { return cells; } }
		public int CellWidth { get { return cellWidth; } set { cellWidth = value; } }
		public int CellHeight { get { return cellHeight; } set { cellHeight = value; } }
		public Point Location { get { return location; } set { location = value; } }
		public int Left { get { return location.X; } }
		public int Top { get { return location.Y; } }
		/// <summary>
		/// Right and Bottom are one past the last pixel, matching the exclusive &lt; checks in
		/// HitTest.
		/// </summary>
		public int Right { get { return location.X + 15 * cellWidth; } }
		public int Bottom { get { return location.Y + 15 * cellHeight; } }
		public Size Size { get { return new Size(15 * cellWidth, 15 * cellHeight); } }
		public ImageList.ImageCollection Images { get { return images; } }

		public Board(Game currentgame) {
			game = currentgame;
		}

		public void SetImageCollection(ImageList.ImageCollection collection) {
			images = collection;
		}

		public void SetGraphics(Graphics g) {
			graphics = g;
		}

		public void Reset() {
			Array.Clear(cells, 0, cells.Length);
			Array.Clear(trial, 0, trial.Length);
		}

		public bool Inside(int r, int c) {
			return r >= 0 && r < 15 && c >= 0 && c < 15;
		}

		public bool CanPut(int r, int c) {
			return Inside(r, c) && cells[r, c] == '\0';
		}

		private bool Filled(int r, int c) {
			return Inside(r, c) && cells[r, c] != '\0';
		}

		/// <summary>
		/// There is no bounds check, so callers must pass a cell that Inside accepts, normally
		/// after CanPut. The letter stays part of the move until ConfirmAttempt.
		/// </summary>
		public void PutCharToCell(int r, int c, char ch, bool show) {
			cells[r, c] = ch;
			trial[r, c] = true;
			if (show) DrawCell(graphics, r, c);
		}

		/// <summary>
		/// Commits the move: its letters stay in cells but now count for HasFilledAdjacent and can
		/// no longer be taken back by RemoveAttempt.
		/// </summary>
		public void ConfirmAttempt() {
			Array.Clear(trial, 0, trial.Length);
		}

		public void RemoveAttempt(bool show) {
			for (int r=0; r<15; r++)
				for (int c=0; c<15; c++)
					if (trial[r, c]) {
						RemoveAttempt(r, c);
						if (show) DrawCell(graphics, r, c);
					}
		}

		public void RemoveAttempt(int r, int c) {
			// Only letters of the current move are cleared; a letter of an earlier move at (r, c)
			// is left as it is.
			if (trial[r, c]) {
				cells[r, c] = '\0';
				trial[r, c] = false;
			}
		}

		// a letter of an earlier move next to (r, c)
		public bool HasFilledAdjacent(int r, int c) {
			// Cells off the board give false through Filled, so edge and corner cells simply have
			// fewer neighbours.
			return Played(r-1, c) || Played(r+1, c) || Played(r, c-1) || Played(r, c+1);
		}

		private bool Played(int r, int c) {
			return Filled(r, c) && !trial[r, c];
		}

		// the last column or row reached from (r, c) over filled cells
		public int ExtendLeft(int r, int c) {
			while (Filled(r, c-1)) c--;
			// With letters in columns 4 to 6 of row r and column 3 empty, ExtendLeft(r, 6) returns
			// 4; letters of the current move count, and Filled stops the walk at column 0.
			return c;
		}

		public int ExtendRight(int r, int c) {
			while (Filled(r, c+1)) c++;
			return c;
		}

		public int ExtendUpward(int r, int c) {
			while (Filled(r-1, c)) r--;
			return r;
		}

		public int ExtendDownward(int r, int c) {
			while (Filled(r+1, c)) r++;
			return r;
		}

		public string ExtractWord(int r1, int c1, int r2, int c2) {
			string word = "";
			// Reads row by row, so a single row comes out left to right and a single column top to
			// bottom; every cell in range is appended, an empty one as '\0'.
			for (int r=r1; r<=r2; r++)
				for (int c=c1; c<=c2; c++) word += cells[r, c];
			return word;
		}

		public int CalculateWordScore(int r1, int c1, int r2, int c2) {
			int score = 0;
			// A plain sum of letter values with no board bonuses; each cell must hold a to z,
			// since the index is ch minus 'a'.
			foreach (char ch in ExtractWord(r1, c1, r2, c2)) score += game.LetterScore[ch - 'a'];
			return score;
		}

		public Rectangle Cell(int r, int c) {
			// With Location (10, 20) and 31-pixel cells, Cell(2, 3) starts at (10 + 3 * 31, 20 + 2
			// * 31) = (103, 82).
			return new Rectangle(Left + c * cellWidth, Top + r * cellHeight, cellWidth, cellHeight);
		}

		public void Draw(Graphics g) {
			for (int r=0; r<15; r++)
				for (int c=0; c<15; c++) DrawCell(g, r, c);
		}

		private void DrawCell(Graphics g, int r, int c) {
			Rectangle rect = Cell(r, c);
			// The centre cell (7, 7) gets its own colour.
			g.FillRectangle((r == 7 && c == 7) ? Brushes.Goldenrod : Brushes.DarkSeaGreen, rect);
			g.DrawRectangle(Pens.DimGray, rect);
			// The image is drawn at its own size, 1 pixel in from the cell's corner, inside the
			// grid line just drawn.
			if (cells[r, c] != '\0') g.DrawImageUnscaled(images[cells[r, c] - 'a'], rect.X + 1, rect.Y + 1);
		}

		// outlines the whole word that the pieces made along d
		public void DrawActiveCells(TrialPiece[] pieces, Graphics g, Direction d) {
			// Assumes pieces is non-empty and ordered along d, so its first and last entries are
			// the ends of the placed letters.
			int r1 = pieces[0].row;
			int c1 = pieces[0].col;
			int r2 = pieces[pieces.Length-1].row;
			int c2 = pieces[pieces.Length-1].col;
			// Extension runs over every filled cell, so earlier letters touching either end fall
			// inside the outline, and the union of the two end cells spans the whole word.
			if (d == Direction.Horizontal) {
				c1 = ExtendLeft(r1, c1);
				c2 = ExtendRight(r2, c2);
			} else {
				r1 = ExtendUpward(r1, c1);
				r2 = ExtendDownward(r2, c2);
			}
			using (Pen pen = new Pen(Color.Red, 3)) g.DrawRectangle(pen, Rectangle.Union(Cell(r1, c1), Cell(r2, c2)));
		}

		// hit tests: row, col and index stay as they were when nothing is hit
		public void HitTest(InkPicture ip, Stroke s, ref int row, ref int col) {
			Rectangle box = ToPixels(ip, s.GetBoundingBox());
			// The stroke lands in the cell that holds the centre of its pixel bounding box.
			HitTest(new Point(box.X + box.Width / 2, box.Y + box.Height / 2), ref row, ref col);
		}

		public void HitTest(Point p, ref int row, ref int col) {
			if (p.X >= Left && p.X < Right && p.Y >= Top && p.Y < Bottom) {
				// With Top 20 and 31-pixel cells, y = 85 gives row (85 - 20) / 31 = 2 by integer
				// division.
				row = (p.Y - Top) / cellHeight;
				col = (p.X - Left) / cellWidth;
			}
		}

		public void HitTest(Point p, Player player, ref int index) {
			// Rack tiles sit side by side one cell wide without overlap, so at most one contains
			// p.
			for (int i=0; i<player.PiecesCount(); i++)
				if (PieceRect(player, i).Contains(p)) index = i;
		}

		public void HitTest(InkPicture ip, Strokes s, ref ArrayList cellRects, int tolerance) {
			Rectangle box = ToPixels(ip, s.GetBoundingBox());
			for (int r=0; r<15; r++)
				for (int c=0; c<15; c++)
					if (Covers(box, Cell(r, c), tolerance)) cellRects.Add(Cell(r, c));
		}

		public void HitTest(InkPicture ip, Strokes s, Player player, ref ArrayList indexes, int tolerance) {
			Rectangle box = ToPixels(ip, s.GetBoundingBox());
			for (int i=0; i<player.PiecesCount(); i++)
				if (Covers(box, PieceRect(player, i), tolerance)) indexes.Add(i);
		}

		// where Player.DisplayPlayerPieces draws rack tile i
		private Rectangle PieceRect(Player player, int i) {
			return new Rectangle(player.PlayerPieceX + i * cellWidth, player.PlayerPieceY, cellWidth, cellHeight);
		}

		// the box covers at least tolerance percent of the cell's area
		private static bool Covers(Rectangle box, Rectangle cell, int tolerance) {
			Rectangle both = Rectangle.Intersect(box, cell);
			// Integer arithmetic in percent: a 31 by 31 cell (961 pixels) at tolerance 50 needs an
			// overlap of at least 481 pixels, since 481 * 100 >= 50 * 961. With no overlap
			// Intersect gives an empty rectangle, so only a tolerance of 0 passes.
			return both.Width * both.Height * 100 >= tolerance * cell.Width * cell.Height;
		}

		private static Rectangle ToPixels(InkPicture ip, Rectangle box) {
			Point topLeft = box.Location;
			Point bottomRight = new Point(box.Right, box.Bottom);
			using (Graphics g = ip.CreateGraphics()) {
				// The corners are converted separately and the rectangle is rebuilt from them; the
				// Graphics serves only the conversion and is disposed right after.
				ip.Renderer.InkSpaceToPixel(g, ref topLeft);
				ip.Renderer.InkSpaceToPixel(g, ref bottomRight);
			}
			return Rectangle.FromLTRB(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y);
		}
	}
}
