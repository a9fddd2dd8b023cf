/*
 * Reads a word list, one word per line, sorts it and builds a tree with one branch per character.
 * FindWord uses a binary search on the sorted array, so LoadDictionary must run before FindWord,
 * Words or Root.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;

namespace inKrabble {
	// loads dictionary from a text file
	public class Dictionary {
		private string[] words;
		private SearchTree root;
		public SearchTree Root {  get { return root; } }
		public string[] Words { get { return words; } }
		
		public Dictionary() {
		}
		
		public void LoadDictionary(string filename){
			ArrayList tempwords= new ArrayList();
			string temp;
			
			StreamReader f = new StreamReader(File.OpenRead(filename), Encoding.ASCII);
			f.BaseStream.Seek(0, SeekOrigin.Begin);
			while (f.Peek() > -1) {
				temp = f.ReadLine();
				// Empty lines are kept as empty-string words.
				if (temp.Length > 0 && temp[temp.Length-1] == '%') temp=temp.Remove(temp.Length-1, 1); //there's some trailing character in the last word
				tempwords.Add(temp);
			}
			f.Close();
			
			// now let's create an array, and sort
			words= (string[])tempwords.ToArray(typeof(string));
			// The sort is what lets FindWord use a binary search.
			Array.Sort(words);
		
		    BuildSearchTree();
		}
		
		private void BuildSearchTree() {
		    int i;
		    int j;
		    SearchTree current;
		    
		    root = new SearchTree(null);
		    
		    for (i=0; i<words.Length; i++) {
		        current = root;
        		for (j = 0; j < words[i].Length; j++) {
        		    current = current.GoNextBranch(words[i][j],false);
        		}
        		// Marks the node reached by the word's last character as a word end.
        		current.EndWord = true;
		    }
		} // BuildSearchTree
		
		public bool FindWord(string word) {
		    return Array.BinarySearch(words, word) >= 0;		    
		} // FindWord
		
	}
}
