using System;
using System.Collections;

namespace inKrabble
{
	/// <summary>
	/// Computer player.
	/// </summary>
	public class CompPlayer: Player
	{
		Board board; // copy board from the master
		int bestscore; // for knowing best score
		int bestrow, bestcol;
		TrialPiece[] handpieces; // just an array of pieces to search from.
		bool[] marked;
		ArrayList trialpieces;
		TrialPiece[] besttrial;
		
		int currentrow, currentcol;
		Direction bestdir, direction;
		string searchword;

		public CompPlayer (Game currentgame) : base (currentgame)
		{
			bestscore = 0;
			trialpieces = new ArrayList ();
			currentrow = 0;
			currentcol = 0;
		}
		
		//get player type.
		public override PlayerType GetPlayerType()
		{
			return PlayerType.Computer;
		}

		/// <summary>
		/// Tries every start cell of the 15 by 15 board in both directions, plays the best-scoring
		/// move, or swaps the whole rack when none is found.
		/// </summary>
		public override void Play ()
		{
            DateTime pretime = DateTime.Now;

			board = game.Board;
			bestscore = 0;
			// The search works on this snapshot of the rack.
			handpieces = Pieces;
			marked = new bool[handpieces.Length];
			besttrial = null;

			currentrow = 0;
			while (currentrow < 15)
			{
				currentcol = 0;
				while (currentcol < 15)
				{
					TryWord (currentrow, currentcol, Direction.Horizontal);
					TryWord (currentrow, currentcol, Direction.Vertical);
					currentcol ++;
				}
				currentrow ++;
			}

			if (besttrial != null)
			{
				foreach (TrialPiece piece in besttrial)
				{
					game.AttemptPlay (piece.character,
						piece.row,
						piece.col);
					// The 200 ms pauses fall inside the timed span, so 4 tiles add at least 800 ms
					// to the time used.
					System.Threading.Thread.Sleep(200);
				}
                AddTime(DateTime.Now - pretime);
                game.FinishMove();
			}
			else
			{
				// do the swap
				int[] swap = new int[Pieces.Length];
				for (int i = 0; i < Pieces.Length; i ++)
				{
					swap[i] = i;
				}
                AddTime(DateTime.Now - pretime);
                game.RequestSwap (swap);
			}
		}

		private bool IsPotential (int row, int col, Direction dir)
		{
			//check whether the computer can place tiles
			//in the all unused square.
			if (game.IsFirstMove)
			{
				// On the first move only cells on row 7 or column 7, up to index 7, count as
				// starts.
				if ((row == 7 && col <= 7) || (col == 7 && row <= 7))
					return true;
				else
					return false;
			}

			if (dir == Direction.Horizontal)
			{
				// A filled cell just before the start means the word would begin earlier, so this
				// start is skipped.
				if (board.Inside (row, col - 1) 
					&& ! board.CanPut (row, col - 1))
					// its filled
					return false;

				int x = row, y = col;
				// Looks ahead up to 7 cells, a full rack, for a cell next to a filled one,
				// stopping at the edge.
				for (int i = 0; i < 7; i ++)
				{
					if (board.HasFilledAdjacent (x, y))
						return true;
					y ++;

					if (! board.Inside (x, y))
						break;
				}
				return false;
			}
			else
			{
				if (board.Inside (row - 1, col) 
					&& ! board.CanPut (row - 1, col))
					// its filled
					return false;

				int x = row, y = col;
				for (int i = 0; i < 7; i ++)
				{
					if (board.HasFilledAdjacent (x, y))
						return true;
					x ++;
					if (! board.Inside (x, y))
						break;
				}
				return false;
			}
		}

		private void BruteForce (int row, int col, Direction dir,
			SearchTree node)
		{
			bool skip = false;
			char put = ' ';

			if (board.Inside (row, col) && ! board.CanPut (row, col))
			{
				skip = true;
				put = board.Cells [row, col];
			}
			
			// A move counts only after placing a tile, at a word end, with the current cell empty
			// or past the edge so the word does not run on into a filled one.
			if (trialpieces.Count > 0
				&& node.EndWord && ! skip
				&& game.ValidatePlay ((TrialPiece[]) 
				trialpieces.ToArray (typeof (TrialPiece))))
			{
				// ValidatePlay took the tiles off again: score them on the board, then take them off
				game.AutoFill ((TrialPiece[]) trialpieces.ToArray (typeof (TrialPiece)));
				int score = game.CalculateScore ((TrialPiece[]) trialpieces.ToArray (typeof (TrialPiece)));
				game.CancelMove ();
				// Strictly greater, so the first move found wins a tie and a score of 0 is never
				// kept.
				if (score > bestscore)
				{
					bestscore = score;
					bestrow = currentrow;
					bestcol = currentcol;
					bestdir = direction;
					// save this
					besttrial = new TrialPiece [trialpieces.Count];
					int i = 0;
					foreach (TrialPiece p in trialpieces)
					{
						besttrial [i] = new TrialPiece ();
						besttrial [i].character = p.character;
						besttrial [i].col = p.col;
						besttrial [i].row = p.row;
						i ++;
					}
				}
			}
			if (! board.Inside (row, col))
				return;
			// One p2 serves every letter tried at this cell; it is taken back out of trialpieces
			// before the next letter.
			TrialPiece p2 = new TrialPiece ();
			// A filled cell's letter is passed once, with no rack tile.
			for (int i = 0; i < (skip ? 1 : handpieces.Length); i ++)
			{
				if (! skip && marked[i])
					continue;
				
				// Stops the same rack tile being used twice in one word; cleared again after the
				// branch.
				if (! skip)
					marked[i] = true;
				char c = skip ? put : handpieces[i].character;

                SearchTree n = node.GoNextBranch(c, true);

				if (n != null)
				{
					if (!skip)
					{
						p2.character = c;
						p2.row = row;
						p2.col = col;
						trialpieces.Add (p2);
					}
					searchword = searchword + c;

					if (dir == Direction.Horizontal)
					{
						BruteForce (row, col + 1, dir, n);
					}
					else
					{
						BruteForce (row + 1, col, dir, n);
					}

					// recover it back
					searchword = searchword.Remove (searchword.Length-1, 1);
					if (! skip)
					{
						trialpieces.RemoveAt (trialpieces.Count-1);
					}
				}
				
				if (! skip)
					marked[i] = false;
			}
		}

		private void TryWord (int row, int col, Direction dir)
		{
			direction = dir;
			searchword = "";
			if (IsPotential (row, col, dir))
			{
				// clear all
				Array.Clear (marked, 0, marked.Length);
				trialpieces.Clear ();
				// search!
				BruteForce (row, col, dir, game.Dictionary.Root);
			}
		}
	}
}
