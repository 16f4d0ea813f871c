namespace GARVEDEX.Parser
{
    /// <summary>
    /// Hidden strings of the parser. The members with opaque keys (S1..S31) return their own
    /// name, not the hidden text; the others are written from their names.
    /// </summary>
    public static class DC
    {
        public const string S1 = "S1";
        public const string S2 = "S2";
        public const string S4 = "S4";
        public const string S5 = "S5";
        public const string S6 = "S6";
        public const string S7 = "S7";
        public const string S8 = "S8";
        public const string S9 = "S9";
        public const string S10 = "S10";
        public const string S11 = "S11";
        public const string S12 = "S12";
        public const string S13 = "S13";
        public const string S14 = "S14";
        public const string S15 = "S15";
        public const string S22 = "S22";
        public const string S23 = "S23";
        public const string S25 = "S25";
        public const string S26 = "S26";
        public const string S27 = "S27";
        public const string S28 = "S28";
        public const string S31 = "S31";

        public const char htag = '#';
        public const char tab = '\t';
        public const string upper_Case_DDMMYY = "DDMMYY";
        public const string Wrong_Time_Format_GlassFish = "Wrong time format (GlassFish)";
        public const string Wrong_Format_GlassFish = "Wrong format (GlassFish): ";
    }

    /// <summary>
    /// Hidden strings of the parser: each member returns its own name, not the hidden text.
    /// </summary>
    public static class C
    {
        public const string S3 = "S3";
        public const string S12 = "S12";
        public const string S14 = "S14";
        public const string S16 = "S16";
        public const string S17 = "S17";
        public const string S18 = "S18";
        public const string S19 = "S19";
        public const string S20 = "S20";
        public const string S24 = "S24";
        public const string S32 = "S32";
    }
}
