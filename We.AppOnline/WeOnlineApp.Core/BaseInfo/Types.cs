namespace WeOnlineApp.BaseInfo
{
    /// <summary>
    /// The codes that Sys_States labels.
    /// </summary>
    public static class StateType
    {
        public enum Camps
        {
            Inactive = 0,
            Active = 1
        }

        public enum CampGames
        {
            BeReady = 1,
            Running = 2,
            TimeOut = 3,
            Ended = 4
        }

        /// <summary>
        /// Create and Join are a player's type; the others its state.
        /// </summary>
        public enum Players
        {
            Create = 1,
            Join = 2,
            BeReady = 11,
            Ready = 12,
            Running = 13,
            Exit = 14,
            Ended = 15
        }
    }

    public static class UserInfoType
    {
        public enum Gender
        {
            Man = 1,
            Lady = 2
        }
    }

    public static class RoleType
    {
        public enum RoleTypes
        {
            Host = 1,
            System = 2,
            Common = 3
        }

        public enum AccountTypes
        {
            System = 1,
            Guest = 2
        }
    }

    /// <summary>
    /// A function's type: the values that Sys_Functions.FunctionType holds.
    /// </summary>
    public enum PermissionType
    {
        Dir = 1,
        Menu = 2,
        Btn = 3,
        None = 9
    }
}
