namespace LotteryBox.Data.Models
{
    using SQLite;
    using static LotteryBox.Helpers.ConstantsHelper;

    /// <summary>
    /// One feature the user may unlock, keyed by FeatureKey; IsActive stays false until the feature
    /// is held.
    /// </summary>
    public class ExclusiveFeature
    {
        [PrimaryKey, AutoIncrement]
        public int Id { set; get; }
        ///<summary>
        ///used as a key to determine upcomng features not specific to a game, but related to the user
        ///</summary>
        [NotNull]
        public string FeatureKey { set; get; }
        ///<summary>
        ///feature title - not game name
        ///</summary>
        [NotNull]
        public string Name { set; get; }
        ///<summary>
        ///value stored from GetCustomGameTypeEnum
        ///</summary>
        [NotNull]
        public int FeatureType { set; get; }
        ///<summary>
        ///shoar the user this is set to false until they have the features or has not purchased
        ///</summary>
        [NotNull]
        public bool IsActive { set; get; }
        ///<summary>
        ///stores a debug content type: default, featured, test
        ///</summary>
        [NotNull]
        public int ContentType { set; get; }

        // The names the exclusive code page gives the same columns
        [Ignore]
        public int ID { get => Id; set => Id = value; }
        /// <summary>
        /// Tips and DisplayIdentifier are [Ignore] aliases, so writing them changes Name and
        /// FeatureKey, which hold the stored values.
        /// </summary>
        [Ignore]
        public string Tips { get => Name; set => Name = value; }
        [Ignore]
        public string DisplayIdentifier { get => FeatureKey; set => FeatureKey = value; }
        ///<summary>
        ///the day the feature is offered
        ///</summary>
        public System.DateTime Attime { set; get; }
        /// <summary>
        /// Data, Mechanism and UniqueID have no [NotNull] and stay null when never set.
        /// </summary>
        public string Data { set; get; }
        public string Mechanism { set; get; }
        public string UniqueID { set; get; }
    }
}
