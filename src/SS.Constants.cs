/*
 * Defines shared labels and Membership_AST_Types, whose explicit values put All at 9 and
 * NoSelection at -1 beside 0 to 2.
 */
namespace BririMex
{
    internal static class SS_Constants
    {
        public static string Membership_Activity_Present = "Present";
        public static string Membership_Activity_Experience = "Experience";
        public static string Membership_Activity_Interest = "Interest";

        public enum Membership_AST_Types : int
        {
            Activity = 0,
            Skill = 1,
            Training = 2,
            All = 9,
            NoSelection = -1
        }
    }
}
