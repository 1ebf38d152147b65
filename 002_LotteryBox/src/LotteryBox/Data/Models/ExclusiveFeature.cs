namespace LotteryBox.Data.Models
{
    using SQLite;
    using static LotteryBox.Helpers.ConstantsHelper;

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
    }
}
