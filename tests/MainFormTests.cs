/*
 * Checks the main window end to end through Window, which opens a MainForm, clicks its menu items
 * and buttons and reads its labels. The tests cover the layout at start-up, what a new game deals,
 * the status labels after a move, the end of a game when both players skip, the pages beside the
 * program, and Exit. Click returns the text the form showed, so a test can assert on messages, or
 * on their absence with an empty string.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Ink;
using Xunit;

namespace inKrabble.Tests {
	public class MainFormTests {
		[Fact]
		public void StartOpensTheBoardWithARackBelowAndAboveIt() {
			Size ink = Size.Empty;
			Point human = Point.Empty, computer = Point.Empty;
			string menus = "";
			// Main runs its own message loop and returns only when the window closes, so the
			// checks run from a tick of this Windows Forms timer inside that loop. The tick stops
			// the timer, records what it needs and clicks Exit so that Main returns.
			Timer look = new Timer();
			look.Tick += delegate {
				look.Stop();
				Window w = new Window((MainForm)Application.OpenForms[0]);
				ink = w.Get<InkPicture>("inkPict").Size;
				human = new Point(w.Human.PlayerPieceX, w.Human.PlayerPieceY);
				computer = new Point(w.Computer.PlayerPieceX, w.Computer.PlayerPieceY);
				foreach (MenuItem m in w.Form.Menu.MenuItems) menus += m.Text;
				w.Click("menuGameExit");
			};
			look.Start();
			typeof(MainForm).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
			// The sums spell out the layout: a 465-pixel board (fifteen 31-pixel rows) starting 33
			// pixels down, the human's rack 4 pixels below it and the computer's one 31-pixel row
			// above it.
			Assert.Equal(new Size(465, 465 + 66), ink);
			Assert.Equal(new Point(124, 33 + 465 + 4), human);
			Assert.Equal(new Point(124, 33 - 31), computer);
			Assert.Equal("&Game&Help", menus);
		}

		[Fact]
		public void NewDealsSevenTilesEachFromAFreshPool() {
			using (Window w = new Window()) {
				w.Click("menuGameNew");
				int onBoard = 0;
				foreach (char ch in w.Board.Cells) if (ch != '\0') onBoard++;
				Assert.Equal(7, w.Human.PiecesCount());
				Assert.Equal(7, w.Computer.PiecesCount());
				// Every tile is in the pool, on the board or on one of the two 7-tile racks; board
				// letters are counted so the sum also holds if the computer has already played.
				Assert.Equal(w.Game.Pool.Total, w.Game.Pool.Count + onBoard + 14);
				Assert.Same(w.Human, w.Game.CurrentPlayer);
				Assert.Equal("Pieces Left: " + w.Game.Pool.Count, w.Label("lblPiecesLeft"));
				Assert.Equal(w.Computer.TotalScore.ToString(), w.Label("lblScore2"));
			}
		}

		[Fact]
		public void StatusShowsScoresTimeTurnPoolAndTheLastWord() {
			using (Window w = Window.HumanFirst()) {
				Window.Rack(w.Human, "catzzzz");
				Window.Rack(w.Computer, "vvvvvvv");
				w.Place(7, 6, "cat", true);
				w.Click("butPlay");
				// The wait lets the 1-second clock tick at least once, so the human's time has
				// moved off zero.
				Window.Wait(1500);
				Assert.Equal("5", w.Label("lblScore1"));
				Assert.Equal("0", w.Label("lblScore2"));
				Assert.Equal("Pieces Left: " + w.Game.Pool.Count, w.Label("lblPiecesLeft"));
				Assert.Equal("Your Turn", w.Label("lblTurn"));
				Assert.NotEqual("00:00:00", w.Label("lblTime1"));
				Assert.Equal(8, w.Label("lblTime2").Length);
				// the word just played is outlined in bold, the cells around it are not
				InkPicture ink = w.Get<InkPicture>("inkPict");
				using (Bitmap shot = new Bitmap(ink.Width, ink.Height)) {
					ink.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
					// The 3-pixel red pen is centred on the outline, so points on its top and
					// right edges are red, while a point a row below the word is not.
					Rectangle cat = Rectangle.Union(w.Board.Cell(7, 6), w.Board.Cell(7, 8));
					Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(cat.X + 40, cat.Y).ToArgb());
					Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(cat.Right, cat.Y + 15).ToArgb());
					Assert.NotEqual(Color.Red.ToArgb(), shot.GetPixel(cat.X + 40, cat.Bottom + 31).ToArgb());
				}
			}
		}

		[Fact]
		public void GameEndsWhenBothSkipWithTheLettersLeftTakenOff() {
			using (Window w = Window.HumanFirst()) {
				Window.Rack(w.Human, "ab");
				Window.Rack(w.Computer, "vvvvvvv");
				// Draws every remaining tile, so the pool is empty and neither player can draw.
				w.Game.Pool.GetNextPieces(w.Game.Pool.Count);
				string said = w.Click("butSkip");
				Assert.Contains("All players have chosen to skip the turns.", said);
				// Each score drops by the letters left on its rack: a and b take 4 off the human,
				// and seven v's take 28 off the computer.
				Assert.Contains("Final Score is -4 / -28\nIncredible! You win!!!", said);
				Assert.False(w.Game.IsRunning);
			}
		}

		[Fact]
		public void DictionaryRulesAndAboutStandBesideTheProgram() {
			string folder = Path.GetDirectoryName(new System.Uri(typeof(MainForm).Assembly.CodeBase).LocalPath);
			foreach (string page in new string[] {"Dict.txt", "Rules.htm", "Readme.htm"})
				Assert.True(File.Exists(Path.Combine(folder, page)), page);
			using (Window w = new Window()) {
				// Each of the three opens its page without any message, so the joined text is
				// empty.
				Assert.Equal("", w.Click("menuGameDict") + w.Click("menuHelpRules") + w.Click("menuHelpAbout"));
				Assert.True(w.Game.Dictionary.FindWord("example"));
				Assert.False(w.Game.Dictionary.FindWord("tac"));
			}
		}

		[Fact]
		public void ExitClosesTheWindow() {
			using (Window w = new Window()) {
				w.Click("menuGameExit");
				Assert.True(w.Form.IsDisposed);
			}
		}
	}
}
