namespace ProjectMaster
{
    /// <summary>
    /// IP phone choice: true calls through Skype, false through Yahoo.
    /// </summary>
    public class iphoneform
    {
        public static bool skypecall = false;
    }
}
