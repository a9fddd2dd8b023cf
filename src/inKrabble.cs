/*
 * Runs a letter game on a pen-input form that sets up handwriting recognition first and then the
 * board, the racks and the control layout. Letters are written on the ink surface, and the cell
 * under each stroke is tracked in put_row and put_col. A letter is recognized either when the pen
 * moves on to another cell or when timer1 fires after a pause, and the recognized letter is handed
 * to Game.AttemptPlay. Gestures cancel placed tiles or toggle rack tiles for swapping, and the
 * buttons pass play, cancel, swap and skip requests to Game. Game reports back through
 * UpdatePlayerStatus.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Timers;
using System.Data;
using Microsoft.Ink;

namespace inKrabble{
	public partial class MainForm : System.Windows.Forms.Form{
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem13;
		private Game game;
		private int mousex;
		private int mousey;
		private InkPicture inkPict;
		private Button butSkip;
		private Button butSwap;
		private Button butCancel;
		private Button butPlay;
		private System.Windows.Forms.Timer timer1;
		private MenuItem menuGame;
		private MenuItem menuGameNew;
		private MenuItem menuGameSave;
		private MenuItem menuGameLoad;
		private MenuItem menuGamePause;
		private MenuItem menuGameDict;
		private MenuItem menuGameExit;
		private MenuItem menuHelp;
		private MenuItem menuHelpRules;
		private Label lblScore1Header;
		private Label lblScore2Header;
		private Label lblScore1;
		private Label lblScore2;
		private Label lblTurn;
		private Label lblTime1;
		private Label lblTime2;
		private Label lblPiecesLeft;
		private MenuItem menuHelpAbout;
		private System.Timers.Timer timer2;
		/// <summary>
		/// Recreated on each ink-surface paint and handed to the board and both players.
		/// </summary>
		private Graphics graph = null;

		private Recognizer reco = null;
		private RecognizerContext rc = null;
		/// <summary>
		/// Cell where the strokes still waiting for recognition were written; -100 in both fields
		/// means no cell is pending.
		/// </summary>
		private int put_row = -100;
		private int put_col = -100;
		
		public MainForm(){
			InitializeComponent();
		}
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if (components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		[STAThread]
		static void Main(){
			Application.Run( new MainForm() );
		}
		private void MainForm_Load(object sender, System.EventArgs e){
			this.Height = 580;
			this.Width = 800;
			this.Left = 0;
			this.Top = 0;
			// If no recognizer exists, InitRecognition only schedules the close, so InitGame still
			// runs.
			InitRecognition();
			InitGame();
		}
		/// <summary>
		/// With 31-pixel cells and the board at y=33, the computer rack lands at 33-31=2 and the
		/// human rack 4 pixels below the board. Both racks start four cells in from the board's
		/// left edge. The ink surface is the board height plus 66, leaving a 33-pixel band above
		/// and below.
		/// </summary>
		private void InitGame(){
			game = new Game();
			game.Board.CellWidth = 31;
			game.Board.CellHeight = 31;
			game.Board.Location = new Point(0,33);
			game.SetInkPicture( inkPict );
			game.Board.SetImageCollection(imageList1.Images);
			//setting player position
			for(int i=0;i<game.Players.Length;i++){
				if(game.Players[i].GetPlayerType()==PlayerType.Human){
					game.Players[i].PlayerPieceX=game.Board.Left+4*game.Board.CellWidth;
					game.Players[i].PlayerPieceY=game.Board.Bottom+4;
				}
				else if(game.Players[i].GetPlayerType()==PlayerType.Computer){
					game.Players[i].PlayerPieceX=game.Board.Left+4*game.Board.CellWidth;
					// The computer rack sits one cell height above the board top.
					game.Players[i].PlayerPieceY=game.Board.Top-game.Board.CellHeight;
				}
			}	
			// Game calls back through this handler whenever scores, turn or pool size change.
			game.UpdatePlayerStatus+=new UpdateStatus(UpdatePlayerStatus);
			inkPict.Location = new Point(10,0);
			inkPict.Size = game.Board.Size + new Size(0,66);
			butPlay.Left = game.Board.Right + 30;
			butCancel.Left = butPlay.Right + 30;
			butSwap.Left = game.Board.Right + 30;
			butSkip.Left = butSwap.Right + 30;
			lblScore1Header.Left = game.Board.Right + 30;
			lblScore2Header.Left = game.Board.Right + 30;
			lblScore1.Left = lblScore1Header.Left + 5;
			lblScore2.Left = lblScore2Header.Left + 5;
			lblTurn.Left = game.Board.Right + 30;
			lblTime1.Left = lblScore1.Right + 20;
			lblTime2.Left = lblScore2.Right + 20;
			lblPiecesLeft.Left = game.Board.Right + 30;
			this.Focus();
		}
		private void UpdatePlayerStatus(){
			lblScore1.Text = game.Players[0].TotalScore.ToString();
			lblScore1.Refresh();
			lblScore2.Text = game.Players[1].TotalScore.ToString();
			lblScore2.Refresh();
			// Substring(0,8) keeps only the first eight characters of the time text.
			lblTime1.Text = game.Players[0].TotalTimeUsed.ToString().Substring(0,8);
			lblTime1.Refresh();
			lblTime2.Text = game.Players[1].TotalTimeUsed.ToString().Substring(0,8);
			lblTime2.Refresh();
			// "Thinking..." is shown for a human on a later move or for the computer on the first
			// move.
			if((game.CurrentPlayer.GetPlayerType()==PlayerType.Human && !game.IsFirstMove)
				||(game.CurrentPlayer.GetPlayerType()==PlayerType.Computer && game.IsFirstMove))
			{
				lblTurn.Text = "Thinking...";
				lblTurn.Refresh();
			}
			// timer2 runs while the computer moves on a later turn and stops once a human is
			// current. Its handler adds time only when a human is current.
			if(game.CurrentPlayer.GetPlayerType()==PlayerType.Computer&&!game.IsFirstMove&&game.IsRunning){
				timer2.Enabled = true;
			}
			if(game.CurrentPlayer.GetPlayerType()==PlayerType.Human&&!game.IsFirstMove){
				timer2.Enabled = false;
			}
			lblPiecesLeft.Text = "Pieces Left: " + game.Pool.Count.ToString();
			lblPiecesLeft.Refresh();
		}

		private void MainForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e){
		
		}
		private void MainForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e){
			
		}
		private void MainForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e){
			mousex=e.X;
			mousey=e.Y;
		}
		/// <summary>
		/// This pass draws with e.Graphics. The board and players also get a separate Graphics from
		/// CreateGraphics, kept in graph until the next paint disposes it.
		/// </summary>
		private void inkPict_Paint(object sender, System.Windows.Forms.PaintEventArgs e){
			Graphics g = e.Graphics;
			// The last paint's Graphics, held by the board and the players till now, is released.
			if( graph != null ){ graph.Dispose(); }
			graph = inkPict.CreateGraphics();
			game.Board.SetGraphics(graph);
			for( int i=0;i<game.Players.Length;i++){
				game.Players[i].SetGraphics(graph);
			}
			game.Board.Draw(g);
			for(int i=0; i<game.Players.Length;i++){
				game.Players[i].DisplayPlayerPieces(g);
			}
			// Tiles from the last move are highlighted along the direction Game derives from them.
			TrialPiece[] temp = game.LastPlayedPieces;
			if( temp.Length>0 ){
				Direction d = game.GetDirection(temp);
				game.Board.DrawActiveCells(temp,g,d);
			}
		}

		private void inkPict_Stroke(object sender, Microsoft.Ink.InkCollectorStrokeEventArgs e){
			
		}
		/// <summary>
		/// Fires after a pen pause and turns every stroke on the surface into one letter for the
		/// pending cell. It disables itself first so it cannot fire again during recognition. It is
		/// enabled again only when strokes existed, so with no ink it stays off until the pen moves
		/// again.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e){
			timer1.Enabled = false;
			if( inkPict.Ink.Strokes.Count >= 1 ){
				Strokes strokes = inkPict.Ink.CreateStrokes();
				for(int i=0; i<inkPict.Ink.Strokes.Count; i++ ){
					strokes.Add( inkPict.Ink.Strokes[i] );
				}
				rc.Strokes = strokes;
				rc.EndInkInput();
				RecognitionStatus status;
				RecognitionResult result = rc.Recognize(out status);
				try{
					inkPict.Ink.DeleteStrokes( strokes );
				}catch{}
				inkPict.Refresh();
				if( status == RecognitionStatus.NoError ){
					// Only the first character of the top result, lowercased, is offered as the
					// letter.
					if( game.AttemptPlay( result.TopString.ToLower()[0], put_row, put_col ) ){
					}
				}else{
					MessageBox.Show( status.ToString(), this.Text );
				}
				// The pending cell is cleared, so the next stroke starts a new letter.
				put_row=-100;
				put_col=-100;
				timer1.Enabled = true;
			}
		}

		/// <summary>
		/// Each tick adds one second to the current human's time and writes it to lblTime1, along
		/// with the turn prompt.
		/// </summary>
		private void timer2_Elapsed(object sender, System.Timers.ElapsedEventArgs e){
			if(game.CurrentPlayer.GetPlayerType()==PlayerType.Human){
				TimeSpan t = new TimeSpan(0,0,1);
				game.CurrentPlayer.AddTime(t);
				this.lblTime1.Text = game.CurrentPlayer.TotalTimeUsed.ToString();
				this.lblTime1.Refresh();
				if(game.IsFirstMove){
					this.lblTurn.Text = "Your Turn First";
				}
				else this.lblTurn.Text = "Your Turn";
				this.lblTurn.Refresh();
			}
		}

		/// <summary>
		/// Uses the first installed recognizer. BeginInvoke delays the close until loading has
		/// finished instead of closing the form from inside Load.
		/// </summary>
		private void InitRecognition(){
			Recognizers recos = new Recognizers();
			int count = recos.Count;
			// With no recognizer the application cannot run, so the window closes.
			if( count == 0 ){
				MessageBox.Show("There are no handwriting recognizers installed.\nYou need to have at least one in order to run this application.",this.Text);
				this.BeginInvoke(new MethodInvoker(this.Close));
				return;
			}else{
				reco = recos[0];
			}
			rc = reco.CreateRecognizerContext();
			// Collection mode must include gestures for inkPict_Gesture to receive scratch-outs,
			// taps and chevrons.
			inkPict.CollectionMode = CollectionMode.InkAndGesture;
			inkPict.SetGestureStatus(ApplicationGesture.Scratchout, true);
			inkPict.SetGestureStatus(ApplicationGesture.Tap, true);
			inkPict.SetGestureStatus(ApplicationGesture.ChevronUp, true);
		}

		private void inkPict_CursorDown(object sender, Microsoft.Ink.InkCollectorCursorDownEventArgs e){
			// Stops pending recognition while the pen is down, so a letter is not read before it
			// is finished.
			timer1.Stop();
		}
		
		/// <summary>
		/// Runs as the pen hovers after a stroke. If the newest stroke is in the same cell as the
		/// pending letter, timer1 is restarted and more strokes can be added. If it is in a new
		/// cell, for example (3,6) after writing in (3,5), every earlier stroke is recognized as
		/// the letter for (3,5), and the new stroke becomes the start of the letter for (3,6).
		/// </summary>
		private void inkPict_NewInAirPackets(object sender, Microsoft.Ink.InkCollectorNewInAirPacketsEventArgs e){
			if( inkPict.Ink.Strokes.Count == 0 ){return;}
			Stroke lastStroke = inkPict.Ink.Strokes[inkPict.Ink.Strokes.Count-1];
			int row = -1;
			int col = -1;
			game.Board.HitTest(inkPict,lastStroke,ref row, ref col);
			// Repeated hover events over the same cell keep returning here, so recognition waits
			// for the timer.
			if( row == put_row && col == put_col ){
				timer1.Enabled = true;
				return;
			}else{
				timer1.Enabled = false;
			}
			// A single stroke has no earlier strokes to recognize; it only sets the pending cell.
			if( inkPict.Ink.Strokes.Count != 1 ){
				Strokes strokes = inkPict.Ink.CreateStrokes();
				for(int i=0; i<inkPict.Ink.Strokes.Count-1; i++ ){
					strokes.Add( inkPict.Ink.Strokes[i] );
				}
				rc.Strokes = strokes;
				rc.EndInkInput();
				RecognitionStatus status;
				RecognitionResult result = rc.Recognize(out status);
				try{
					inkPict.Ink.DeleteStrokes( strokes );
				}catch{}
				inkPict.Refresh();
				if( status == RecognitionStatus.NoError ){
					if( game.AttemptPlay( result.TopString.ToLower()[0], put_row, put_col ) ){
						// The letter is written into the cell only when AttemptPlay accepts it and
						// the board reports the cell free.
						if( game.Board.CanPut( put_row, put_col ) ){
							game.Board.PutCharToCell( put_row, put_col, result.TopString.ToLower()[0], true );
						}
					}
				}
				else MessageBox.Show(status.ToString(), this.Text);
			}
			put_row = row;
			put_col = col;
			timer1.Enabled = true;
		}

		/// <summary>
		/// Only gestures of strong or intermediate confidence are acted on; weaker ones leave the
		/// event untouched.
		/// </summary>
		private void inkPict_Gesture(object sender, Microsoft.Ink.InkCollectorGestureEventArgs e){
			if(e.Gestures[0].Confidence==RecognitionConfidence.Strong
				||e.Gestures[0].Confidence==RecognitionConfidence.Intermediate)
			{
				switch(e.Gestures[0].Id){
					case ApplicationGesture.Scratchout:
						ArrayList scratchRect = new ArrayList();
						// Board cells under the scratch-out take priority. Only when none are hit
						// are rack tiles toggled for swapping.
						game.Board.HitTest(inkPict,e.Strokes,ref scratchRect,40);
						if( scratchRect.Count == 0 ){
							ArrayList scratchPiece = new ArrayList();
							game.Board.HitTest(inkPict,e.Strokes,game.CurrentPlayer,ref scratchPiece,40);
							foreach(int i in scratchPiece){
								game.CurrentPlayer.Pieces[i].ToggleSwap();
							}
							game.CurrentPlayer.DisplayPlayerPieces(null);
						}
						else{
							foreach( Rectangle r in scratchRect ){
								// Converts a cell rectangle back to indices: with Top=126 and the
								// board at y=33, the row is (126-33)/31=3.
								int ri = (r.Top-game.Board.Location.Y)/game.Board.CellHeight;
								int ci = (r.Left-game.Board.Location.X)/game.Board.CellWidth;
								game.CancelMove(ri,ci);
								inkPict.Invalidate(r);
							}
						}
						e.Cancel = false;
						break;
					case ApplicationGesture.ChevronUp:	
					case ApplicationGesture.Tap:{
						int rrow = -100;
						int rcol = -100;
						// The gesture's first point is converted from ink space to pixels before
						// it is hit-tested against the board.
						Point hp = e.Strokes[0].GetPoint(0);
						using( Graphics fg = this.CreateGraphics() ){
							inkPict.Renderer.InkSpaceToPixel(fg,ref hp);
						}
						game.Board.HitTest(hp,ref rrow,ref rcol);
						// A negative row or column means the tap was off the board, so the current
						// player's rack is tested instead. An index still at -100 means no tile
						// was hit.
						if( rrow<0 || rcol<0 ){
							int i=-100;
							game.Board.HitTest(hp,game.CurrentPlayer,ref i);
							if(i!=-100){
								game.CurrentPlayer.Pieces[i].ToggleSwap();
								game.CurrentPlayer.DisplayPlayerPieces(null);
							}
						}else{
							game.CancelMove( rrow, rcol );
							inkPict.Invalidate( game.Board.Cell(rrow,rcol) );
						}
						if(e.Gestures[0].Id==ApplicationGesture.Tap){
							e.Cancel = true;
						}else e.Cancel = false;
						break;
					}
					default:
						e.Cancel = true;
						break;
				}
			}
		}
		private void inkPict_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e){
			mousex=e.X;
			mousey=e.Y;
		}
		/// <summary>
		/// Play requires at least one placed tile and no tiles marked for swapping. Swap and skip
		/// enforce the opposite combinations, so only one kind of turn can be submitted.
		/// </summary>
		private void butPlay_Click(object sender, System.EventArgs e){
			if(!game.IsRunning){return;}
			if(game.CurrentPlayer.GetPlayerType()!=PlayerType.Human){return;}
			if(game.CurrentPlayer.GetSwapPieces().Length>0){
				MessageBox.Show("Please use SWAP button if you want to make a swap.",this.Text);
				return;
			}
			if(game.CurrentPlayer.GetTrialPieces().Length==0){
				MessageBox.Show("Please use SKIP button if you want to skip your turn.",this.Text);
				return;
			}
			game.FinishMove();
		}

		private void butCancel_Click(object sender, System.EventArgs e){
			if(!game.IsRunning){return;}
			if(game.CurrentPlayer.GetPlayerType()!=PlayerType.Human){return;}
			game.CancelMove();
		}

		private void butSwap_Click(object sender, System.EventArgs e){
			if(!game.IsRunning){return;}
			if(game.CurrentPlayer.GetPlayerType()!=PlayerType.Human){return;}
			int[] i = game.CurrentPlayer.GetSwapPieces();
			if( game.CurrentPlayer.GetTrialPieces().Length>0 ){
				MessageBox.Show("Please cancel your current moves if you want to make a swap.",this.Text);
				return;
			}
			if( i.Length <= 0 ){
				MessageBox.Show("Please select at least one letter to make a swap.\nPlease use SKIP button if you want to skip your turn.",this.Text);
				return;
			}
			// Passes the rack indices marked by scratch-out or tap gestures.
			game.RequestSwap(i);
		}

		private void butSkip_Click(object sender, System.EventArgs e){
			if(!game.IsRunning){return;}
			if(game.CurrentPlayer.GetPlayerType()!=PlayerType.Human){return;}
			if(game.CurrentPlayer.GetTrialPieces().Length>0){
				MessageBox.Show("Please cancel your current moves if you want to skip your turn.",this.Text);
				return;
			}
			if( game.CurrentPlayer.GetSwapPieces().Length > 0 ){
				MessageBox.Show("Please unselect any letter chosen for swapping.\nPlease use SWAP button if you want to make a swap.",this.Text);
				return;
			}
			game.SkipMove();
		}
		private void menuGameNew_Click(object sender, System.EventArgs e){
			// Refresh repaints the cleared board before Start. timer2 starts here only when a
			// human moves first.
			game.Reset();
			Refresh();
			game.Start();
			if(game.CurrentPlayer.GetPlayerType()==PlayerType.Human){
				timer2.Enabled = true;
			}
		}

		private void menuGameDict_Click(object sender, System.EventArgs e){
			try{
				// Opens the file from the program folder with its associated application; a
				// missing file or handler is ignored.
				System.Diagnostics.Process.Start(Application.StartupPath+"\\Dict.txt");
			}catch{}
		}

		private void menuGameExit_Click(object sender, System.EventArgs e){
			this.Close();
		}

		private void menuHelpRules_Click(object sender, System.EventArgs e){
			try{
				System.Diagnostics.Process.Start(Application.StartupPath+"\\Rules.htm");
			}catch{}
		}

		private void menuHelpAbout_Click(object sender, System.EventArgs e){
			try{
				System.Diagnostics.Process.Start(Application.StartupPath+"\\Readme.htm");
			}catch{}
		}
	}
	/// <summary>
	/// Orientation of a move's tiles, used when highlighting the last played pieces.
	/// </summary>
	public enum Direction {Horizontal=0,Vertical=1}
	public enum PlayerType {Computer,Human}
	/// <summary>
	/// Signature of Game's UpdatePlayerStatus event, which takes no arguments.
	/// </summary>
	public delegate void UpdateStatus();
}
