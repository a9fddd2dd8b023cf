/*
 * Keeps a bag of lowercase letter tiles. Reset refills it from the per-letter counts in freq and
 * reseeds the random source. GetNextPiece and GetNextPieces then draw tiles out at random, and
 * ReturnPiece puts a tile back.
 */
using System;
using System.Collections;
namespace inKrabble{
	public class PiecesPool{
		
		private ArrayList pool;
		private Random rd;
		private int total;
		
		private int[] freq = new int[]{9,2,2,4,12,2,3,2,9,1,1,4,2,6,8,2,1,6,4,6,4,2,2,1,2,1};
		//a,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p,q,r,s,t,u,v,w,x,y,z;
		
		public PiecesPool(){
			pool = new ArrayList();
		}
		public void Reset(){
			pool.Clear();
			rd = new Random((int)DateTime.Now.Ticks);
			for( int i=0; i<freq.Length; i++){
				for(int j=0; j<freq[i]; j++){
					// Index i maps to the letter 0x61+i, so freq[0] adds that many 'a' tiles and
					// freq[25] adds the 'z' tiles.
					pool.Add((char)(0x61+i));
				}
			}
			this.Total = pool.Count;
		}
		public char GetNextPiece(){
			if(pool.Count>0){
				// Next() is never negative, so the remainder is a valid index from 0 to Count-1.
				int i = rd.Next()%pool.Count;
				char t =(char)pool[i];
				pool.RemoveAt(i);
				return t;
			}
			// '?' signals that the pool is empty.
			return '?';
		}
		public char[] GetNextPieces(int number){
			// Never asks for more than remain: with 3 left and 7 requested, three letters come
			// back.
			int count = (number<pool.Count)?number:pool.Count;
			char[] chs = new char[count];
			for(int i=0; i<count; i++){
				chs[i] = this.GetNextPiece();
			}
			return chs;
		}

		public void ReturnPiece(char ch){
			pool.Add(ch); 
		}
		public int Count{
			get{
				return pool.Count;
			}
		}
		public int Total{
			get{
				return this.total;
			}
			set{
				this.total=value;
			}
		}
	}
}
