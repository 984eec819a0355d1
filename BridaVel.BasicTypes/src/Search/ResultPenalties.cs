/*
 * Fixed string keys naming the penalties that can apply to a search result.
 */
namespace BridaVel.BasicTypes.Search
{
    public static class ResultPenalties
    {
        public const string UnconfirmedAlignment = "UnconfirmedAlignment";
        public const string Formatting = "Formatting";
        public const string Placeables = "Placeables";
        public const string ReverseTranslation = "ReverseTranslation";
        public const string IndirectTranslation = "IndirectTranslation";
        /// <summary>
        /// The constant's name is singular but its value is "MissingTags", so string matches must
        /// use the value.
        /// </summary>
        public const string MissingTag = "MissingTags";
    }
}
