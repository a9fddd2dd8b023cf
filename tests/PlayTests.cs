/*
 * Plays moves against the computer through Window. Each test starts a game with the human to move
 * and sets the racks with Window.Rack. It puts letters on the board with Write, Place, Drag and
 * Scratch and presses buttons with Click. It then checks the board rows, racks, scores, turn and
 * the messages Click returns. Row gives one row as 15 characters, with a dot for an empty cell. A
 * computer rack of seven v's leaves it no word, so its turn is a swap and play comes back to the
 * human.
 */
using System.Drawing;
using Xunit;

namespace inKrabble.Tests {
	public class PlayTests {
		[Fact]
		public void WrittenLetterLeavesTheRackForItsCell() {
			using (Window w = Window.HumanFirst()) {
				Window.Rack(w.Human, "abcdefg");
				w.Write('a', 0, 0);
				w.Write('b', 0, 2); // writing moves on: the a is read at once
				Assert.Equal("a..............", w.Row(0));
				Window.Wait(1500); // a pause: the b is read
				Assert.Equal("a.b............", w.Row(0));
				w.Write('z', 0, 4); // not on the rack
				w.Write('c', 0, 0); // a filled cell
				Window.Wait(1500);
				Assert.Equal("a.b............", w.Row(0));
				// Only a and b were placed; the z and the second c were not.
				Assert.Equal(2, w.Human.GetTrialPieces().Length);
			}
		}

		[Fact]
		public void FirstWordThroughTheCentreScoresItsLettersAndPassesTheTurn() {
			using (Window w = Window.HumanFirst()) {
				Window.Rack(w.Human, "catzzzz");
				Window.Rack(w.Computer, "vvvvvvv");
				// Place takes the first cell, the word, and true for across or false for down.
				w.Place(7, 6, "cat", true);
				Assert.Equal("", w.Click("butPlay"));
				// c, a and t score 5 in all, with no bonus.
				Assert.Equal(5, w.Human.TotalScore);
				Assert.Equal(7, w.Human.PiecesCount());
				// The four z's left stay first on the rack, which is refilled to seven from the
				// pool.
				Assert.StartsWith("zzzz", Window.Rack(w.Human));
				Assert.NotEqual("vvvvvvv", Window.Rack(w.Computer)); // its turn came: it found no word and swapped
				Assert.Same(w.Human, w.Game.CurrentPlayer);
				Assert.Equal("......cat......", w.Row(7));
			}
		}

		[Fact]
		public void AllSevenTilesScoreFiftyMore() {
			using (Window w = Window.HumanFirst()) {
				Window.Rack(w.Human, "example");
				// The word runs down column 7 from row 1, so its last letter, e, sits on the
				// centre cell (7, 7).
				w.Place(1, 7, "example", false);
				w.Click("butPlay");
				// The seven letters of example score 18, and using the whole rack adds 50.
				Assert.Equal(18 + 50, w.Human.TotalScore);
			}
		}

		[Fact]
		public void RefusedPlaysSayWhyAndReturnTheTiles() {
			using (Window w = Window.HumanFirst()) {
				Window.Rack(w.Human, "catxzqe");
				Window.Rack(w.Computer, "vvvvvvv");
				// With nothing placed, Play points to Skip; with a tile marked for exchange, it
				// points to Swap. The mark is undone before the next case.
				Assert.Contains("use SKIP", w.Click("butPlay"));
				w.Human.Pieces[0].ToggleSwap();
				Assert.Contains("use SWAP", w.Click("butPlay"));
				w.Human.Pieces[0].ToggleSwap();
				// c at (7, 7) and a at (8, 8) share no row or column; c at (7, 6) and a at (7, 8)
				// leave (7, 7) empty between them.
				Refused(w, "not on the same line", 7, 7, "c", 8, 8, "a");
				Refused(w, "not connected", 7, 6, "c", 7, 8, "a");
				Refused(w, "through the center", 0, 0, "cat", 0, 3, "");
				Refused(w, "Word not found TAC.", 7, 7, "tac", 0, 0, "");
				w.Place(7, 6, "cat", true);
				w.Click("butPlay");
				Window.Rack(w.Human, "atxxxxx");
				// On a board that holds cat, a move that does not touch it is refused.
				Refused(w, "must connect to existing", 0, 0, "at", 0, 0, "");
				Refused(w, "Word not found AA.", 8, 7, "at", 0, 0, ""); // at is a word, but a over a is not
			}
		}

		// places a word and a letter apart, presses Play and expects it refused as said
		static void Refused(Window w, string why, int row, int col, string word, int row2, int col2, string apart) {
			// A copy of the board before the move, so the test can show that the refusal leaves
			// every cell as it was.
			char[,] before = (char[,])w.Board.Cells.Clone();
			w.Place(row, col, word, true);
			w.Place(row2, col2, apart, true);
			Assert.Contains(why, w.Click("butPlay"));
			Assert.Empty(w.Human.GetTrialPieces());
			Assert.Equal(before, w.Board.Cells);
		}

		[Fact]
		public void TapScratchOutAndCancelTakePlacedTilesBack() {
			using (Window w = Window.HumanFirst()) {
				Window.Rack(w.Human, "catzzzz");
				w.Place(7, 6, "cat", true);
				// A tap on a placed tile sends it back to the rack.
				w.Drag(w.Centre(7, 7)); // a tap
				Assert.Equal("......c.t......", w.Row(7));
				w.Scratch(w.Board.Cell(7, 8));
				Assert.Equal("......c........", w.Row(7));
				Assert.Equal("c", Window.Rack(w.Human).Substring(0, 1));
				// Only the c is still placed.
				Assert.Single(w.Human.GetTrialPieces());
				w.Place(7, 7, "at", true);
				w.Click("butCancel");
				Assert.Equal("...............", w.Row(7));
				Assert.Empty(w.Human.GetTrialPieces());
			}
		}

		[Fact]
		public void TapOrScratchOutOnTheRackMarksTilesForExchange() {
			using (Window w = Window.HumanFirst()) {
				// A tap on a rack tile toggles its mark: the first marks tile 0 and the second
				// clears it.
				w.Drag(w.Tile(w.Human, 0));
				Assert.Equal(new int[] {0}, w.Human.GetSwapPieces());
				w.Drag(w.Tile(w.Human, 0));
				Assert.Empty(w.Human.GetSwapPieces());
				Point from = w.Tile(w.Human, 2), to = w.Tile(w.Human, 3);
				// One scratch box reaching 15 pixels beyond the points of tiles 2 and 3 marks
				// both.
				w.Scratch(Rectangle.FromLTRB(from.X - 15, from.Y - 15, to.X + 15, to.Y + 14));
				Assert.Equal(new int[] {2, 3}, w.Human.GetSwapPieces());
			}
		}

		[Fact]
		public void SwapReturnsTheMarkedTilesAndPassesTheTurn() {
			using (Window w = Window.HumanFirst()) {
				Window.Rack(w.Human, "abcdefg");
				Window.Rack(w.Computer, "vvvvvvv");
				Assert.Contains("select at least one letter", w.Click("butSwap"));
				w.Place(7, 7, "a", true);
				w.Human.Pieces[1].ToggleSwap();
				Assert.Contains("cancel your current moves", w.Click("butSwap"));
				w.Click("butCancel");
				w.Human.Pieces[1].ToggleSwap();
				w.Click("butSwap");
				// The b leaves, the other letters keep their order, and one new tile makes seven
				// again.
				Assert.StartsWith("acdefg", Window.Rack(w.Human));
				Assert.Equal(7, w.Human.PiecesCount());
				Assert.NotEqual("vvvvvvv", Window.Rack(w.Computer));
				// with the pool empty a swap is a skip: both have skipped and the game ends
				w.Game.Pool.GetNextPieces(w.Game.Pool.Count);
				w.Human.Pieces[0].ToggleSwap();
				Window.Rack(w.Computer, "vvvvvvv");
				// The computer, with only v's and nothing to draw, skips as well.
				Assert.Contains("All players have chosen to skip", w.Click("butSwap"));
			}
		}

		[Fact]
		public void SkipPassesTheTurnUnlessTilesArePlacedOrMarked() {
			using (Window w = Window.HumanFirst()) {
				Window.Rack(w.Human, "abcdefg");
				Window.Rack(w.Computer, "vvvvvvv");
				w.Place(7, 7, "a", true);
				Assert.Contains("cancel your current moves", w.Click("butSkip"));
				w.Click("butCancel");
				w.Human.Pieces[1].ToggleSwap();
				Assert.Contains("unselect any letter", w.Click("butSkip"));
				w.Human.Pieces[1].ToggleSwap();
				// With nothing placed or marked, Skip passes the turn without a message.
				Assert.Equal("", w.Click("butSkip"));
				Assert.True(w.Human.SkippedTurn);
				Assert.NotEqual("vvvvvvv", Window.Rack(w.Computer));
				// The computer swapped rather than skipped, so the game goes on.
				Assert.True(w.Game.IsRunning);
			}
		}

		[Fact]
		public void ComputerMovingFirstPlaysAWordThroughTheCentre() {
			using (Window w = Window.HumanFirst()) {
				Window.Rack(w.Computer, "ratvvvv");
				w.Click("butSkip");
				int letters = 0;
				// Every letter on the board is the computer's, so their plain sum is its whole
				// score.
				foreach (char ch in w.Board.Cells) if (ch != '\0') letters += w.Game.LetterScore[ch - 'a'];
				Assert.NotEqual('\0', w.Board.Cells[7, 7]);
				Assert.True(w.Computer.TotalScore > 0);
				Assert.Equal(letters, w.Computer.TotalScore);
			}
			// later, its word runs through letters on the board that its rack lacks, up to the edge
			using (Window w = Window.HumanFirst()) {
				Window.Rack(w.Human, "example");
				Window.Rack(w.Computer, "szzzzzz");
				w.Place(7, 7, "example", true);
				w.Click("butPlay");
				// The computer adds s at column 14, the edge of the board, using the seven letters
				// already there.
				Assert.Equal(".......examples", w.Row(7));
				// 18 for example plus 1 for the s.
				Assert.Equal(19, w.Computer.TotalScore);
			}
		}
	}
}
