namespace ProjectMaster
{
    /// <summary>
    /// Column pairs of a CSV cross reference: import[i] is a file column and local[i] the field it
    /// maps to; the pairs end at -1.
    /// </summary>
    public class csourceform
    {
        public static int[] import = new int[256];
        public static int[] local = new int[256];
    }
}
