/*
 * Letter trie for the computer player's word search: each node has 26 child slots for 'a' to 'z'
 * and an EndWord flag marking that the path from the root spells a word.
 */
namespace inKrabble
{
	/// <summary>
	/// Internal SearchTree for compplayer.
	/// </summary>
	public class SearchTree
	{
		private SearchTree[] branches;
		SearchTree parent;
		bool endword;

		/// <summary>
		/// Whether a word ends at this node.
		/// </summary>
        public bool EndWord
        {
            get { return endword; }
            set { endword = value; }
        }

		public SearchTree (SearchTree Parent)
        {
			endword = false;
			parent = Parent;
			branches = new SearchTree[26];
			for (int i = 0; i < 26; i ++)
			{
				branches [i] = null;
			}
		}

		/// <summary>
		/// With searchOnly true a missing child yields null; otherwise it is created.
		/// </summary>
		public SearchTree GoNextBranch (char ch, bool searchOnly)
		{
			int i = ch - 'a';
			if (branches [i] != null)
			{
				return branches [i];
			}
			else
			{
				if (searchOnly)
				{
					return null;
				}
				else
				{
					branches [i] = new SearchTree (this);
					return branches [i];
				}
			}
		}
	}
}
