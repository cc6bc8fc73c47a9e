namespace ENASGIPS
{
    /// <summary>
    /// Global variables
    /// </summary>
    public static class Globalvar
    {
        #region Fields
        /// <summary>
        /// Shared static state for every tool and window of the add-in for the life of the process.
        /// Each value stays at its default (0 or null) until some code sets it.
        /// </summary>
        public static int _CurrSiteID;
        public static int _Direction;
        public static string _Threshold;
        public static string _MatchingEcoRegions;
        public static string _SimilarityMode;
        public static string _MatchingEcoRegionNames;
        public static string _eco_code;
        #endregion

        public static string _targetContinent;

        #region Public Properties
        /// <summary>
        /// The properties only pass through to the public fields, so code that writes a field
        /// directly and code that uses the property see the same value.
        /// </summary>
        public static int CurrSiteID
        {
            set { _CurrSiteID = value; }
            get { return _CurrSiteID; }
        }
        public static int Direction
        {
            set { _Direction = value; }
            get { return _Direction; }
        }
        public static string Threshold
        {
            set { _Threshold = value; }
            get { return _Threshold; }
        }
        public static string MatchingEcoRegions
        {
            set { _MatchingEcoRegions = value; }
            get { return _MatchingEcoRegions; }
        }
        public static string SimilarityMode
        {
            set { _SimilarityMode = value; }
            get { return _SimilarityMode; }
        }
        public static string MatchingEcoRegionNames
        {
            set { _MatchingEcoRegionNames = value; }
            get { return _MatchingEcoRegionNames; }
        }
        public static string GEco_code
        {
            set { _eco_code = value; }
            get { return _eco_code; }
        }

        /// <summary>
        /// Backed by _targetContinent, which sits outside the Fields region but works the same way.
        /// </summary>
        public static string GtargetContinent { 
            set { _targetContinent = value; }
            get { return _targetContinent; }
        }
        #endregion
    }
    #region Constants
    public static class MyContants
    {
        public const string USERGUIDE = "ENASGIPSV3.0_Arc10x_User_Guide.pdf";
    }
    #endregion
}
