namespace WeOnlineApp.Configuration
{
    public static class CalrivexConsts
    {
        /// <summary>
        /// Id of the subject category tree's root. Numbers drawn for categories carry their type
        /// and a running index from 1, so none of them is this one.
        /// </summary>
        public const string SubjectCategoryRootNo = "JY000000000000";
    }
}
