using System;
using System.Collections;
using Microsoft.Ink;
using System.Windows.Forms;

namespace inKrabble {
	public class Game {
		private Player[] players;
		private PiecesPool pool;
		private Dictionary dictionary;
		private Board board;
		
		private bool isFirstMove;
		private bool isRunning;
		private int currentplayer=0;
		/// <summary>
		/// One score per letter, a to z, 26 entries.
		/// </summary>
		private int[] letterScore={1, 3, 3, 2, 1, 4, 2, 4, 1, 8, 5, 1, 3, //a-m
			 						1, 1, 3, 10, 1, 1, 1, 1, 4, 4, 8, 4, 10 }; //n-z
			 						
		private InkPicture inkPict;
		private ArrayList lastPlayedPieces = new ArrayList();
			 						
		public UpdateStatus UpdatePlayerStatus;
		
		public TrialPiece[] LastPlayedPieces { get { return (TrialPiece[])(lastPlayedPieces.ToArray(typeof(TrialPiece))); } }
		public Player[] Players { get { return players; } }
		public Dictionary Dictionary { get { return dictionary; } }
		public Player CurrentPlayer { get { return players[currentplayer]; } }
		public bool IsRunning { get { return isRunning; } }
		public bool IsFirstMove { get { return isFirstMove; } }
		public int[] LetterScore { get { return letterScore; } }
		public Board Board { get { return board; } }
		public PiecesPool Pool { get { return pool; } }

		public Game() {
			UpdatePlayerStatus = null;
			board=new Board(this);
			pool=new PiecesPool();
			players=new Player[2];
			players[0]=new HumanPlayer(this);
			players[1]=new CompPlayer(this);
			dictionary = new Dictionary();
			dictionary.LoadDictionary("Dict.txt");
		}
		
		/// <summary>
		/// Works only with exactly two players; it flips between 0 and 1.
		/// </summary>
		public int NextPlayer() {
			return 1 - currentplayer;
		}

		public void SetInkPicture(InkPicture ip) {
			inkPict = ip;
		}

		/// <summary>
		/// Orders pieces by row, then column, so pieces[0] is the top or left end and the last
		/// piece is the bottom or right end; the later checks rely on this.
		/// </summary>
		private void SortPieces(ref TrialPiece[] pieces) {
			// sorting with Bubble Sort algorithm
			int i;
			int j;
			for (i=0; i<pieces.Length-1; i++)
				for (j=i+1; j<pieces.Length; j++)
					if ((pieces[i].row > pieces[j].row) ||
						((pieces[i].row == pieces[j].row) && (pieces[i].col > pieces[j].col))) {
							TrialPiece temp = pieces[i];
							pieces[i]=pieces[j];
							pieces[j]=temp;
						}
		} // SortPieces
		
		/// <summary>
		/// Example: (3,4),(3,6) gives sum1=0 and sum2=2, so the product is 0 and the check passes;
		/// (3,4),(5,6) gives 2*2=4 and throws. A single piece always passes.
		/// </summary>
		private void CheckLine(TrialPiece[] pieces) {
			int i;
			int sum1 = 0;
			int sum2 = 0;
			
			// if they are on the same line, then we'll add the differences, and the sum should be 0
			for (i=1; i<pieces.Length; i++) {
				sum1 += Math.Abs(pieces[i].row-pieces[0].row);
				sum2 += Math.Abs(pieces[i].col-pieces[0].col);
			}
			if (sum1*sum2!=0) throw new Exception("Pieces are not on the same line.");
		} // CheckLine
		
		private void CheckConnected(TrialPiece[] pieces) {
			int startrow;
			int startcol;
			int endrow;
			int endcol;
			
			// An empty array skips every check.
			if (pieces.Length>0) {
				startrow = pieces[0].row;
				startcol = pieces[0].col;
				endrow = pieces[pieces.Length-1].row;
				endcol = pieces[pieces.Length-1].col;

				if (GetDirection(pieces) == Direction.Horizontal) { // horizontally
					// The filled run starting at the first piece must reach the last piece, or
					// there is a gap between them.
					if (board.ExtendRight(startrow, startcol)<endcol) throw new Exception("The pieces are not connected.");
				} else { // vertically
					if (board.ExtendDownward(startrow, startcol)<endrow) throw new Exception("The pieces are not connected.");
				}
					
				if (!isFirstMove) { // this isn't the first move, then the new pieces need to connect to existing pieces
					bool flag = false;
					for (int i=0; i<pieces.Length; i++) {
						if (board.HasFilledAdjacent(pieces[i].row, pieces[i].col)) {
							flag = true;
							break;
						}
					}
					if (!flag) throw new Exception("New pieces must connect to existing pieces.");
				} else { // this is the first move, then he needs to use the middle piece
					// CanPut still being true means the centre cell (7,7) was left empty.
					if (board.CanPut(7, 7)) throw new Exception("First word must go through the center.");
				}
			}
		} // CheckConnected
		
		/// <summary>
		/// Callers must pass at least one piece. With two or more sorted pieces, a positive column
		/// span means horizontal. A lone piece counts as vertical only when filled cells extend
		/// above or below it.
		/// </summary>
		public Direction GetDirection(TrialPiece[] pieces) {
			if (pieces.Length>1) return ((pieces[pieces.Length-1].col-pieces[0].col)>0) ? Direction.Horizontal : Direction.Vertical;
				else return ((board.ExtendDownward(pieces[0].row,pieces[0].col) - board.ExtendUpward(pieces[0].row, pieces[0].col))>0) ? Direction.Vertical : Direction.Horizontal;
		} // GetDirection
		
		/// <summary>
		/// Checks the main word, then every cross word through a new piece, and throws on the first
		/// word not found.
		/// </summary>
		private void CheckWords(TrialPiece[] pieces) {
			// after adding the pieces, we'll gather all words constructed
			int startrow;
			int startcol;
			int endrow;
			int endcol;
			string word = "";
			int i;
			
		    if (GetDirection(pieces) == Direction.Horizontal) {
		        startrow = pieces[0].row;
				startcol = board.ExtendLeft(startrow, pieces[0].col);
				endcol = board.ExtendRight(startrow, pieces[pieces.Length-1].col);
				
				word=board.ExtractWord(startrow, startcol, startrow, endcol);
				
				if (!dictionary.FindWord(word)) throw new Exception("Word not found " + word.ToUpper() + ".");

				for (i=0; i<pieces.Length; i++) {
					int tempstartcol;
					int tempstartrow;
					
					tempstartcol = pieces[i].col;
					tempstartrow = board.ExtendUpward(pieces[i].row, tempstartcol);
					endrow = board.ExtendDownward(pieces[i].row, tempstartcol);
					
					// The cross line must hold at least two letters; a single letter is not
					// checked as a word.
					if (endrow>tempstartrow) { // not an empty vertical line, so we have a new word
						word=board.ExtractWord(tempstartrow, tempstartcol, endrow, tempstartcol);
						if (!dictionary.FindWord(word)) throw new Exception("Word not found " + word.ToUpper() + ".");
					}
				}
			} else { // vertical
				startcol = pieces[0].col;
			    startrow = Board.ExtendUpward(pieces[0].row, startcol);
			    endrow = Board.ExtendDownward(pieces[pieces.Length-1].row, startcol);
				
				word=Board.ExtractWord(startrow, startcol, endrow, startcol);
				
				if (!dictionary.FindWord(word)) throw new Exception("Word not found " + word.ToUpper() + ".");
							
				for (i=0; i<pieces.Length; i++) {
				    int temprow;
				    
					temprow = pieces[i].row;
				    startcol = Board.ExtendLeft(pieces[i].row, pieces[i].col);
					endcol = Board.ExtendRight(pieces[i].row, pieces[i].col);
					
					if (endcol>startcol) { // not an empty horizontal line, so we have a new word
						word=Board.ExtractWord(temprow, startcol, temprow, endcol);
						if (!dictionary.FindWord(word)) throw new Exception("Word not found " + word.ToUpper() + ".");
					}
				}		
		    }
		} // CheckWords
		
		/// <summary>
		/// Throws as soon as a target cell is already taken.
		/// </summary>
		public void AutoFill(TrialPiece[] pieces) {
			//used for computer's pieces. if all is correct, put the pieces in place temporarily, so that we can check the labels
			for (int i=0; i<pieces.Length; i++) {
				if (this.board.CanPut(pieces[i].row, pieces[i].col))
					this.board.PutCharToCell(pieces[i].row, pieces[i].col, pieces[i].character, false);
				else throw new Exception("Autofill failed!");
			}
		}
		
		public bool ValidatePlay(TrialPiece[] pieces) {
			// The checks read the board, so the computer's pieces go on it first and are removed
			// again in both outcomes.
			if (players[currentplayer].GetPlayerType() == PlayerType.Computer) AutoFill(pieces);
			try {
				// Sorting must come first because the checks treat the first and last pieces as
				// the ends of the line.
				SortPieces(ref pieces);
				CheckLine(pieces);
				CheckConnected(pieces);
				CheckWords(pieces);
				if (players[currentplayer].GetPlayerType() == PlayerType.Computer) CancelMove();
				return true;
			} catch (Exception e) {
				// Only a human sees the reason for rejection.
				if (players[currentplayer].GetPlayerType() == PlayerType.Human) MessageBox.Show(e.Message);
				if (players[currentplayer].GetPlayerType() == PlayerType.Computer) CancelMove();
				return false;
			}
		} // ValidatePlay

		/// <summary>
		/// Needs the letter in hand and a free cell; otherwise nothing changes and false is
		/// returned.
		/// </summary>
		public bool AttemptPlay(char ch, int i, int j) {
			int pieceindex = players[currentplayer].LookForPiece(ch);
			if ((pieceindex>-1) && (this.Board.CanPut(i, j))) {
				board.PutCharToCell(i, j, ch, true);
				players[currentplayer].AttemptPlay(pieceindex, i, j);
				// refreash the player's pieces
				players[currentplayer].DisplayPlayerPieces(null);
				return true;
			} else return false;
		}
		
		/// <summary>
		/// The game ends once every player has SkippedTurn set.
		/// </summary>
		public void FinishMove() {
			// if all players skipped the turn, we'll need to forceably end the game
			bool flag = true;
			for (int p=0; p<this.Players.Length; p++)
				if (!this.Players[p].SkippedTurn) {
					flag = false;
					break;										
				}
			if (flag) {
				MessageBox.Show("All players have chosen to skip the turns.", "inKrabble");
				End();
				return;
			}
			
			
			TrialPiece[] temppieces;
			bool validate = true;
			int i;
			int score=0;
			
			temppieces = this.players[currentplayer].GetTrialPieces();
			if (temppieces.Length==0) validate=false; // no new pieces

			// Computer moves are not validated here, only sorted so that scoring sees the line
			// ends in order.
			if (players[currentplayer].GetPlayerType() == PlayerType.Computer) { // the computer will return the pieces sorted
				SortPieces(ref temppieces);
				validate=false;
				}

			// Accepted when validation is skipped (no pieces or a computer move) or passes. A move
			// with no pieces scores 0.
			if ((validate && ValidatePlay(temppieces)) || (!validate)) {
				i=0;
				if (temppieces.Length>0) {
					// Scoring reads the new pieces on the board before ConfirmAttempt.
					score=CalculateScore(temppieces);
				}
				players[currentplayer].AddScore(score);
				
				this.board.ConfirmAttempt();
				this.players[currentplayer].ConfirmAttempt();
				// provide the players with more tiles, if required. first, check how many required
				i=this.players[currentplayer].PiecesRequiredCount();
				this.players[currentplayer].FeedPieces(this.pool.GetNextPieces(i));
				// Reset deals 14 tiles. Once any further tile is drawn, Count+14 falls below Total
				// and the first-move rule ends. A pass or a swap leaves Count unchanged.
				if (this.pool.Count+14 < this.pool.Total) // the first time both players have switch case is slightly different, 
					isFirstMove = false;		  // so we need this flag
				if (this.players[currentplayer].GetPlayerType() == PlayerType.Human) inkPict.Enabled = false;

				// update current player status (score, etc)
				if (this.UpdatePlayerStatus!=null) this.UpdatePlayerStatus();

				//next player
				this.currentplayer = this.NextPlayer();
				players[currentplayer].DisplayPlayerPieces(null);

				// activate the inkPict for human player
				if (this.players[currentplayer].GetPlayerType() == PlayerType.Human) inkPict.Enabled = true;

				// lets display it bold
				lastPlayedPieces.Clear();
				if (temppieces.Length>0) {
					for (i=0; i<temppieces.Length; i++) lastPlayedPieces.Add(temppieces[i]);
					inkPict.Refresh();
				}

				// call computer if next player is 
				players[currentplayer].Play();
			} else {
				// On rejection the attempt is taken off the hand and the board, and the same
				// player keeps the turn.
				players[currentplayer].RemoveAttempt();
				board.RemoveAttempt(true);
				players[currentplayer].DisplayPlayerPieces(null);
			}
		
		}
		
		public void SkipMove() {
			this.CurrentPlayer.SkippedTurn = true;
			this.FinishMove();
		}

		public void Reset() {
			isFirstMove = true;
			isRunning = false;
			pool.Reset();
			for (int i=0; i<players.Length; i++) players[i].Reset(this);
			players[0].FeedPieces(this.pool.GetNextPieces(7));
			players[1].FeedPieces(pool.GetNextPieces(7));
			this.board.Reset();
		}
		
		public void Start() {
			// The seed is the current second (0-59); the starting player is 0 or 1.
			Random rnd=new Random(DateTime.Now.Second);
			currentplayer=rnd.Next(2);
			if (this.UpdatePlayerStatus!=null) this.UpdatePlayerStatus();

			this.isRunning=true;
			this.players[currentplayer].Play();
		}
		
		public void End() {
			string msgendgame;
			// The win message treats players[0], the HumanPlayer, as "you"; a tie gets the second
			// message.
			msgendgame="Final Score is " + players[0].GrandScore() + " / " + players[1].GrandScore();
			if (players[0].GrandScore() > players[1].GrandScore()) 
				msgendgame+="\nIncredible! You win!!!";
			else msgendgame+="\nNot bad! Try your luck next time.";
			
			MessageBox.Show(msgendgame, "Game Over");

			this.isRunning=false;
		}

		/// <summary>
		/// Only a human's hand and display are restored; a computer's attempt is just taken off the
		/// board.
		/// </summary>
		public void CancelMove() {
			if (this.players[currentplayer].GetPlayerType() == PlayerType.Human) board.RemoveAttempt(true);
				else board.RemoveAttempt(false);
			if (this.players[currentplayer].GetPlayerType() == PlayerType.Human) players[currentplayer].RemoveAttempt();
			
			if (this.players[currentplayer].GetPlayerType() == PlayerType.Human) 
			{
				players[currentplayer].DisplayPlayerPieces(null);
				inkPict.Refresh();
			}
		}
		
		public void CancelMove(int r, int c) {
			board.RemoveAttempt(r, c);
			if (this.players[currentplayer].GetPlayerType() == PlayerType.Human) players[currentplayer].RemoveAttempt(r, c);
			if (this.players[currentplayer].GetPlayerType() == PlayerType.Human) players[currentplayer].DisplayPlayerPieces(null);
		}
		
		/// <summary>
		/// index holds rack positions of the current player. With an empty pool the swap becomes a
		/// skip.
		/// </summary>
		public void RequestSwap(int[] index) {
			// first, let's remove the pieces
			int i;
			
			if (pool.Count==0) {
				this.SkipMove();
				return;
			}
			
			bool[] todel=new bool[players[currentplayer].Pieces.Length];
			Array.Clear(todel, 0, todel.Length);
			// The mask makes a duplicate index return its piece only once. An out-of-range index
			// throws.
			for (i=0; i<index.Length; i++) todel[index[i]]=true;
						
			for (i=0; i<todel.Length; i++) {
				if (todel[i]) {
					// return the piece to the pool
					pool.ReturnPiece(players[currentplayer].Pieces[i].character);
				}	
			}
			// Pieces go back to the pool before the draw, so the same tiles can be drawn again.
			players[currentplayer].RemovePieces(todel);		
			// second, feed pieces
			i=players[currentplayer].PiecesRequiredCount();
			players[currentplayer].FeedPieces(pool.GetNextPieces(i));
			// refreash the player's pieces
			players[currentplayer].DisplayPlayerPieces(null);
			
			// and finaly transfer it to the next player
			
			if (this.players[currentplayer].GetPlayerType() == PlayerType.Human) inkPict.Enabled = false;
			
			if (this.UpdatePlayerStatus!=null) this.UpdatePlayerStatus();
			
			// A swap passes the turn without scoring.
			this.currentplayer = this.NextPlayer();
			players[currentplayer].DisplayPlayerPieces(null);
			
			if (this.players[currentplayer].GetPlayerType() == PlayerType.Human) inkPict.Enabled = true;

			this.players[currentplayer].Play();
		} // RequestSwap
		
		/// <summary>
		/// Sums the main word and each cross word of two or more letters, then adds 50 when all 7
		/// pieces were used.
		/// </summary>
		public int CalculateScore(TrialPiece[] pieces) {
			int score=0;
			
			// after adding the pieces, we'll gather the score of all the words constructed
			int startrow;
			int startcol;
			int endrow;
			int endcol;

			if (GetDirection(pieces)== Direction.Horizontal) {
		        startrow = pieces[0].row;
				startcol = board.ExtendLeft(startrow, pieces[0].col);
				endcol = board.ExtendRight(startrow, pieces[pieces.Length-1].col);
				// for theh line we just played, adding pieces to it might create new
				// words verically. For those, need to add the vertical words scores as well
				score=this.Board.CalculateWordScore(startrow, startcol, startrow, endcol);

				for (int i=0; i<pieces.Length; i++) {
					int tempstartcol;
					int tempstartrow;
					
					tempstartcol = pieces[i].col;
					tempstartrow = board.ExtendUpward(pieces[i].row, tempstartcol);
					endrow = board.ExtendDownward(pieces[i].row, tempstartcol);
					
					if (endrow>tempstartrow) { // not an empty vertical line, so we have a new word
						score+=this.Board.CalculateWordScore(tempstartrow, tempstartcol, endrow, tempstartcol);
					}
				}
			} else { // vertical
				startcol = pieces[0].col;
			    startrow = board.ExtendUpward(pieces[0].row, startcol);
			    endrow = board.ExtendDownward(pieces[pieces.Length-1].row, startcol);
				
				score=this.Board.CalculateWordScore(startrow, startcol, endrow, startcol);
				
				for (int i=0; i<pieces.Length; i++) {
				    int temprow;
				    
					temprow = pieces[i].row;
				    startcol = board.ExtendLeft(pieces[i].row, pieces[i].col);
					endcol = board.ExtendRight(pieces[i].row, pieces[i].col);
					
					if (endcol>startcol) { // not an empty horizontal line, so we have a new word
						score+=this.Board.CalculateWordScore(temprow, startcol, temprow, endcol);
					}
				}		
		    }
		    
		    // player scores a few extra points when he uses up the 7 pieces
		    if (pieces.Length == 7) score += 50;
		    
		    return score;
		} // CalculateScore
	} // game
}
