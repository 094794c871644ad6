/*
 * Gives the config JSON classes to map onto: DataJsonRoot holds one list per table, and each row
 * class holds a few integer properties.
 */
using System.Collections.Generic;

namespace Fishtail.PlayTheBall
{
    public class DataJsonRoot
    {
        public List<LevelBase> LevelBase { get; set; }
        public List<BingLockBase> BingLockBase { get; set; }
        public List<PlayerUpBase> PlayerUpBase { get; set; }
        public List<GameTips> GameTips { get; set; }
    }

    public class LevelBase
    {
        public int Level { get; set; }
    }

    public class BingLockBase
    {
        public int ID { get; set; }
    }

    public class PlayerUpBase
    {
        /// <summary>
        /// The tests find one row by TNumber in one table and by GoldNumber in the other.
        /// </summary>
        public int TNumber { get; set; }
        public int GoldNumber { get; set; }
    }

    public class GameTips
    {
        public int ID { get; set; }
    }
}
