/*
 * Holds one player's rack of tiles with their running score and time, and draws the rack on a
 * panel. A move is staged by AttemptPlay marking tiles as used at a board cell, undone by
 * RemoveAttempt, and committed by ConfirmAttempt, which drops the used tiles so FeedPieces can
 * refill the rack. GetTrialPieces and GetSwapPieces read the staged state for the game. GrandScore
 * subtracts the letter values still held from the accumulated score.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Ink;
using System.Drawing.Imaging;

namespace inKrabble
{
	/// <summary>
	/// Player 
	/// </summary>
	public abstract class Player
	{
		/// <summary>
		/// Rack tiles in order; indices from LookForPiece and GetSwapPieces, and those taken by
		/// AttemptPlay and RemovePieces, are positions in this list.
		/// </summary>
		ArrayList pieces = new ArrayList ();

		int totalscore;
		TimeSpan totaltime;
		
		bool skipped;

		protected Game game;

		int playerx;
		int playery;

		Graphics graphics;

		public bool SkippedTurn
		{
			get 
			{
				return skipped;
			}
			set
			{
				skipped = value;
			}
		}

		//abstraction object method
		public abstract PlayerType GetPlayerType();

		public int PlayerPieceX
		{
			get
			{
				return playerx;
			}
			set
			{
				playerx = value;
			}
		}

		public int PlayerPieceY
		{
			get
			{
				return playery;
			}
			set
			{
				playery = value;
			}
		}

		/// <summary>
		/// Builds a new array from the list on every read, so loops that read it on each pass
		/// rebuild it each time.
		/// </summary>
		public TrialPiece[] Pieces
		{
			get { return (TrialPiece[]) pieces.ToArray (typeof (TrialPiece)); }
		}

		public int TotalScore
		{ get { return totalscore; } }

		public TimeSpan TotalTimeUsed
		{ get { return totaltime; } }

		
		public Player (Game currentgame)
		{
			playerx = 0;
			playery = 0;
			Reset (currentgame);
		}

		/// <summary>
		/// Clears score, time, rack and skip flag and rebinds the game; the panel position in
		/// playerx and playery is kept.
		/// </summary>
		public void Reset (Game currentgame)
		{
			totalscore = 0;
			totaltime = TimeSpan.Zero;
			pieces.Clear ();
			game = currentgame;

			skipped = false;
		}

		public void AddScore (int score)
		{
			totalscore += score;
		}

		public void AddTime (TimeSpan time)
		{
			totaltime = totaltime.Add (time);
		}

		

		public virtual void Play ()
		{
		}

		public void SetGraphics(System.Drawing.Graphics g)
		{
			//dislay player piece in SHOW STAGE
			graphics = g;
		}

		public void FeedPieces (char[] newpieces)
		{
			foreach (char c in newpieces)
			{
				TrialPiece p = new TrialPiece();
				p.character = c;
				
				pieces.Add (p);
			}
		}

		public int PiecesCount ()
		{
			return pieces.Count;
		}

		/// <summary>
		/// Tiles needed to bring the rack back to seven, e.g. 3 when four remain.
		/// </summary>
		public int PiecesRequiredCount ()
		{
			return 7 - pieces.Count;
		}

		/// <summary>
		/// Skips tiles already used this move, so two calls for the same letter find its copies in
		/// turn once each is marked used; -1 means none is free.
		/// </summary>
		public int LookForPiece (char ch)
		{
			for (int i = 0; i < pieces.Count; i ++)
			{
				TrialPiece p = (TrialPiece) pieces[i];
				if (p.character == ch && !p.Used)
				{
					return i;
				}
			}
			return -1;
		}

		public void AttemptPlay (int pieceindex, 
			int i, int j)
		{
			((TrialPiece)pieces[pieceindex]).row = i;
			((TrialPiece)pieces[pieceindex]).col = j;
			((TrialPiece)pieces[pieceindex]).Used = true;
		}

		public void RemoveAttempt ()
		{
			// remove all
			for (int i = 0; i < pieces.Count; i ++)
			{
				((TrialPiece)pieces[i]).Reset ();
			}
		}

		/// <summary>
		/// Resets only the tiles staged at that board cell, leaving other staged tiles in place.
		/// </summary>
		public void RemoveAttempt (int r, int c)
		{
			for (int i = 0; i < pieces.Count; i ++)
			{
				if (((TrialPiece)pieces[i]).row == r 
					&& ((TrialPiece)pieces[i]).col == c)
				{
					((TrialPiece)pieces[i]).Reset ();
				}
			}
		}

		
		

		/// <summary>
		/// Keeps only unused tiles, removing those played this move from the rack.
		/// </summary>
		public void ConfirmAttempt ()
		{
			ArrayList temp = new ArrayList ();
			for (int i = 0; i < Pieces.Length; i ++)
			{
				if (!((TrialPiece)pieces[i]).Used)
					temp.Add (Pieces[i]);
			}
			pieces = temp;
		}

		/// <summary>
		/// The marked array is read by rack position and must be at least as long as the rack; true
		/// entries are dropped.
		/// </summary>
		public void RemovePieces(bool[] marked)
		{
			ArrayList temp = new ArrayList();

			for(int i = 0; i < Pieces.Length; i++)
			{

				if(!marked[i] )
					temp.Add(Pieces[i]);

			}

			pieces = temp;
		}

		public int[] GetSwapPieces()
		{
			ArrayList temp = new ArrayList();
			
			int i = 0;
			for (i = 0; i < Pieces.Length; i ++)
			{
				if (Pieces[i].IsSwap)
					temp.Add(i);
			}

			return (int[]) temp.ToArray(typeof(int));
		}

		/// <summary>
		/// Tiles staged on the board, leaving out any also flagged for swapping.
		/// </summary>
		public TrialPiece[] GetTrialPieces ()
		{
			ArrayList temp = new ArrayList ();
			for (int i = 0; i < Pieces.Length; i ++)
			{
				if (Pieces[i].Used && !Pieces[i].IsSwap)
				{
					temp.Add (Pieces[i]);
				}
			}
			return (TrialPiece[]) temp.ToArray (typeof (TrialPiece));
		}

		//set the player piece in the show stage panel
		//if g is null, the stored graphics is used.
		public void DisplayPlayerPieces(System.Drawing.Graphics g)
		{
			if(g == null)
			{	
				g = this.graphics;
			}

			int y = this.playery;
			int x = this.playerx ;

			int index;
			foreach (TrialPiece p in pieces)
			{
				if(this.GetPlayerType() == PlayerType.Human)
				{
					// Letter codes are offset by 97, the code of 'a', so 'a' uses image 0 and 'c'
					// image 2.
					index = p.character - 97;				
				
					if (!p.Used)
					{
						g.DrawImageUnscaled(game.Board.Images[index], x, y);
					}
					else
					{
						// Scales red and blue to 0.9 and green to 0.7 with alpha unchanged,
						// tinting tiles already staged this move.
						float[][] ptsArray ={
													new float[] {.9f, 0, 0, 0, 0},
													new float[] {0, .7f, 0, 0, 0},
													new float[] {0, 0, .9f, 0, 0},
													new float[] {0, 0, 0, 1, 0},
													new float[] {0, 0, 0, 0, 1}
												};
					
						ColorMatrix clrMatrix = new ColorMatrix(ptsArray);
					
						ImageAttributes imgAttributes =
							new ImageAttributes();
						imgAttributes.SetColorMatrix(
							clrMatrix,
							ColorMatrixFlag.Default,
							ColorAdjustType.Bitmap);
					
						int w1 = game.Board.Images[index].Width,
							h1 =  game.Board.Images[index].Height;
					
						g.DrawImage(game.Board.Images[index], 
							new Rectangle (x, y, w1, h1), 
							0, 0, w1, h1, 
							GraphicsUnit.Pixel, imgAttributes);
						imgAttributes.Dispose();

					}

					
					// Only human and computer players advance x, one cell width per tile, so tiles
					// sit side by side.
					x = x + game.Board.CellWidth ;
				
				}
				else if(this.GetPlayerType() == PlayerType.Computer)
				{
					// Every computer tile uses image 26 whatever its letter, so its letters are
					// not drawn.
					index = 26;				
				
					if (!p.Used)
					{
						g.DrawImageUnscaled(game.Board.Images[index], x, y);
					}
					else
					{
						float[][] ptsArray ={
											new float[] {.9f, 0, 0, 0, 0},
											new float[] {0, .7f, 0, 0, 0},
											new float[] {0, 0, .9f, 0, 0},
											new float[] {0, 0, 0, 1, 0},
											new float[] {0, 0, 0, 0, 1}
										};
					
							ColorMatrix clrMatrix = new ColorMatrix(ptsArray);
					
							ImageAttributes imgAttributes =
								new ImageAttributes();
							imgAttributes.SetColorMatrix(
								clrMatrix,
								ColorMatrixFlag.Default,
								ColorAdjustType.Bitmap);
					
							int w1 = game.Board.Images[index].Width,
								h1 =  game.Board.Images[index].Height;
					
							g.DrawImage(game.Board.Images[index], 
								new Rectangle (x, y, w1, h1), 
								0, 0, w1, h1, 
								GraphicsUnit.Pixel, imgAttributes);
							imgAttributes.Dispose();
					}
				
					x = x + game.Board.CellWidth ;				

				}
				
			}
		}
		

		/// <summary>
		/// Sums the letter scores of tiles still in the rack, with the same 97 offset as the
		/// images.
		/// </summary>
		public int Penalty ()
		{
			int p = 0;
			foreach (TrialPiece t in pieces)
			{
				p += game.LetterScore [t.character - 97];
			}
			return p;
		}

		/// <summary>
		/// For example, 120 points with tiles worth 5 left gives 115.
		/// </summary>
		public int GrandScore ()
		{
			return totalscore - Penalty ();
		}
	}
}
