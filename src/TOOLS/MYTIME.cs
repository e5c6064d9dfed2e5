namespace TOOLS
{
    /// <summary>
    /// Hours, minutes and seconds are kept as separate strings.
    /// </summary>
    public struct MYTIME
    {
        public string h;
        public string m;
        public string s;
    }
}
