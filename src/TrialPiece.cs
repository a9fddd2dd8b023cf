/*
 * Holds a piece's character and trial position. Row and col of -100 with used false mean unplaced,
 * and -1 with used true mark the piece for swapping.
 */
namespace inKrabble
{
	public class TrialPiece {
		public int row;
		public int col;
		public char character;
		
		private bool used;
	    
	    public TrialPiece() {
		    Reset();
	    }
	    
		public bool Used {
			get { return used; }
			set { used = value; }
		}
		
		public bool IsSwap {
			get { return used && ((row == -1) && (col == -1)); }
		}
		
		public void Reset() {
			row = -100;
			col = -100;
			used = false;
		}
		
		private void SetAsSwap() {
			row = -1;
			col = -1;
			used = true;
		}
		
		public void ToggleSwap() {
			// A piece already placed on the board is left unchanged.
			if ((!used)&&(row == -100)&&(col == -100)) {
				SetAsSwap();
			} else if (IsSwap) {
				Reset();
			}
		}
	} // TrialPiece
}
