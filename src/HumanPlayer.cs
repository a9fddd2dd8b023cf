/*
 * A player that reports itself as human; all other behaviour comes from Player.
 */
namespace inKrabble {
    public class HumanPlayer : Player {
        public HumanPlayer(Game currentgame) : base(currentgame){
        }
        
        public override PlayerType GetPlayerType() {
            return PlayerType.Human;
        }
    }
}
