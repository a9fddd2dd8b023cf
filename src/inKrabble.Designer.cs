namespace inKrabble
{
	partial class MainForm
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuGame = new System.Windows.Forms.MenuItem();
			this.menuGameNew = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuGameSave = new System.Windows.Forms.MenuItem();
			this.menuGameLoad = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuGamePause = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuGameDict = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuGameExit = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuHelpRules = new System.Windows.Forms.MenuItem();
			this.menuHelpAbout = new System.Windows.Forms.MenuItem();
			this.inkPict = new Microsoft.Ink.InkPicture();
			this.butPlay = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.butSwap = new System.Windows.Forms.Button();
			this.butSkip = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.lblScore1Header = new System.Windows.Forms.Label();
			this.lblScore2Header = new System.Windows.Forms.Label();
			this.lblScore1 = new System.Windows.Forms.Label();
			this.lblScore2 = new System.Windows.Forms.Label();
			this.lblTurn = new System.Windows.Forms.Label();
			this.lblTime1 = new System.Windows.Forms.Label();
			this.lblTime2 = new System.Windows.Forms.Label();
			this.lblPiecesLeft = new System.Windows.Forms.Label();
			this.timer2 = new System.Timers.Timer();
			((System.ComponentModel.ISupportInitialize)(this.timer2)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(29, 29);
			// the tiles a to z, then the hidden tile of the computer's rack
			for (char ch = 'a'; ch <= 'z'; ch++)
				this.imageList1.Images.Add(new System.Drawing.Bitmap(typeof(MainForm).Assembly.GetManifestResourceStream("inKrabble.Tiles." + ch + ".png")));
			this.imageList1.Images.Add(new System.Drawing.Bitmap(typeof(MainForm).Assembly.GetManifestResourceStream("inKrabble.Tiles.back.png")));
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuGame,
			this.menuHelp});
			// 
			// menuGame
			// 
			this.menuGame.Index = 0;
			this.menuGame.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuGameNew,
			this.menuItem7,
			this.menuGameSave,
			this.menuGameLoad,
			this.menuItem10,
			this.menuGamePause,
			this.menuItem12,
			this.menuGameDict,
			this.menuItem13,
			this.menuGameExit});
			this.menuGame.Text = "&Game";
			// 
			// menuGameNew
			// 
			this.menuGameNew.Index = 0;
			this.menuGameNew.Text = "&New";
			this.menuGameNew.Click += new System.EventHandler(this.menuGameNew_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "-";
			// 
			// menuGameSave
			// 
			this.menuGameSave.Enabled = false;
			this.menuGameSave.Index = 2;
			this.menuGameSave.Text = "&Save";
			// 
			// menuGameLoad
			// 
			this.menuGameLoad.Enabled = false;
			this.menuGameLoad.Index = 3;
			this.menuGameLoad.Text = "&Load";
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 4;
			this.menuItem10.Text = "-";
			// 
			// menuGamePause
			// 
			this.menuGamePause.Enabled = false;
			this.menuGamePause.Index = 5;
			this.menuGamePause.Text = "&Pause";
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 6;
			this.menuItem12.Text = "-";
			// 
			// menuGameDict
			// 
			this.menuGameDict.Index = 7;
			this.menuGameDict.Text = "&Dictionary";
			this.menuGameDict.Click += new System.EventHandler(this.menuGameDict_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 8;
			this.menuItem13.Text = "-";
			// 
			// menuGameExit
			// 
			this.menuGameExit.Index = 9;
			this.menuGameExit.Text = "E&xit";
			this.menuGameExit.Click += new System.EventHandler(this.menuGameExit_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 1;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuHelpRules,
			this.menuHelpAbout});
			this.menuHelp.Text = "&Help";
			// 
			// menuHelpRules
			// 
			this.menuHelpRules.Index = 0;
			this.menuHelpRules.Text = "&Rules";
			this.menuHelpRules.Click += new System.EventHandler(this.menuHelpRules_Click);
			// 
			// menuHelpAbout
			// 
			this.menuHelpAbout.Index = 1;
			this.menuHelpAbout.Text = "&About";
			this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
			// 
			// inkPict
			// 
			this.inkPict.Location = new System.Drawing.Point(10, 0);
			this.inkPict.Name = "inkPict";
			this.inkPict.Size = new System.Drawing.Size(465, 531);
			this.inkPict.TabIndex = 0;
			this.inkPict.Paint += new System.Windows.Forms.PaintEventHandler(this.inkPict_Paint);
			this.inkPict.MouseMove += new System.Windows.Forms.MouseEventHandler(this.inkPict_MouseMove);
			this.inkPict.Stroke += new Microsoft.Ink.InkCollectorStrokeEventHandler(this.inkPict_Stroke);
			this.inkPict.CursorDown += new Microsoft.Ink.InkCollectorCursorDownEventHandler(this.inkPict_CursorDown);
			this.inkPict.NewInAirPackets += new Microsoft.Ink.InkCollectorNewInAirPacketsEventHandler(this.inkPict_NewInAirPackets);
			this.inkPict.Gesture += new Microsoft.Ink.InkCollectorGestureEventHandler(this.inkPict_Gesture);
			// 
			// butPlay
			// 
			this.butPlay.Location = new System.Drawing.Point(495, 260);
			this.butPlay.Name = "butPlay";
			this.butPlay.Size = new System.Drawing.Size(90, 30);
			this.butPlay.TabIndex = 1;
			this.butPlay.Text = "Play";
			this.butPlay.Click += new System.EventHandler(this.butPlay_Click);
			// 
			// butCancel
			// 
			this.butCancel.Location = new System.Drawing.Point(615, 260);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(90, 30);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butSwap
			// 
			this.butSwap.Location = new System.Drawing.Point(495, 310);
			this.butSwap.Name = "butSwap";
			this.butSwap.Size = new System.Drawing.Size(90, 30);
			this.butSwap.TabIndex = 3;
			this.butSwap.Text = "Swap";
			this.butSwap.Click += new System.EventHandler(this.butSwap_Click);
			// 
			// butSkip
			// 
			this.butSkip.Location = new System.Drawing.Point(615, 310);
			this.butSkip.Name = "butSkip";
			this.butSkip.Size = new System.Drawing.Size(90, 30);
			this.butSkip.TabIndex = 4;
			this.butSkip.Text = "Skip";
			this.butSkip.Click += new System.EventHandler(this.butSkip_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// lblScore1Header
			// 
			this.lblScore1Header.Location = new System.Drawing.Point(495, 80);
			this.lblScore1Header.Name = "lblScore1Header";
			this.lblScore1Header.Size = new System.Drawing.Size(150, 20);
			this.lblScore1Header.Text = "You";
			// 
			// lblScore1
			// 
			this.lblScore1.Location = new System.Drawing.Point(500, 100);
			this.lblScore1.Name = "lblScore1";
			this.lblScore1.Size = new System.Drawing.Size(60, 20);
			this.lblScore1.Text = "0";
			// 
			// lblTime1
			// 
			this.lblTime1.Location = new System.Drawing.Point(580, 100);
			this.lblTime1.Name = "lblTime1";
			this.lblTime1.Size = new System.Drawing.Size(100, 20);
			this.lblTime1.Text = "00:00:00";
			// 
			// lblScore2Header
			// 
			this.lblScore2Header.Location = new System.Drawing.Point(495, 140);
			this.lblScore2Header.Name = "lblScore2Header";
			this.lblScore2Header.Size = new System.Drawing.Size(150, 20);
			this.lblScore2Header.Text = "Computer";
			// 
			// lblScore2
			// 
			this.lblScore2.Location = new System.Drawing.Point(500, 160);
			this.lblScore2.Name = "lblScore2";
			this.lblScore2.Size = new System.Drawing.Size(60, 20);
			this.lblScore2.Text = "0";
			// 
			// lblTime2
			// 
			this.lblTime2.Location = new System.Drawing.Point(580, 160);
			this.lblTime2.Name = "lblTime2";
			this.lblTime2.Size = new System.Drawing.Size(100, 20);
			this.lblTime2.Text = "00:00:00";
			// 
			// lblTurn
			// 
			this.lblTurn.Location = new System.Drawing.Point(495, 40);
			this.lblTurn.Name = "lblTurn";
			this.lblTurn.Size = new System.Drawing.Size(200, 20);
			// 
			// lblPiecesLeft
			// 
			this.lblPiecesLeft.Location = new System.Drawing.Point(495, 200);
			this.lblPiecesLeft.Name = "lblPiecesLeft";
			this.lblPiecesLeft.Size = new System.Drawing.Size(200, 20);
			this.lblPiecesLeft.Text = "Pieces Left: 100";
			// 
			// timer2
			// 
			this.timer2.Interval = 1000;
			this.timer2.SynchronizingObject = this;
			this.timer2.Elapsed += new System.Timers.ElapsedEventHandler(this.timer2_Elapsed);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 546);
			this.Controls.Add(this.inkPict);
			this.Controls.Add(this.butPlay);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butSwap);
			this.Controls.Add(this.butSkip);
			this.Controls.Add(this.lblTurn);
			this.Controls.Add(this.lblScore1Header);
			this.Controls.Add(this.lblScore1);
			this.Controls.Add(this.lblTime1);
			this.Controls.Add(this.lblScore2Header);
			this.Controls.Add(this.lblScore2);
			this.Controls.Add(this.lblTime2);
			this.Controls.Add(this.lblPiecesLeft);
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.Text = "inKrabble";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
			((System.ComponentModel.ISupportInitialize)(this.timer2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
