namespace Zenrolia.Robotics.Language.Models.Language.Content
{
    /// <summary>
    /// Class defining the white lists of functions used in VAL language.
    /// </summary>
    public static class FunctionWhiteLists
    {
        /// <summary>
        /// Functions e.g. allowed in library mode
        /// </summary>
        public static readonly string[] WhiteListForLibrary = new[] { "libExist", "libPath" };

        /// <summary>
        /// Functions allowed in value.
        /// </summary>
        public static readonly string[] WhiteList = new[]
        {
            "abs","acos","aioGet","align","appro","asc","asin","atan","bAnd","bNot","bOr","bXor",
            "chr","clock","compose","config","cos","dioGet","distance","esStatus","exp","find",
            "first","getDate","getJntRef","getLanguage","getLicence","getMonitorSpeed","getMoveId",
            "getPositionErr","getProfile","getSpeed","getVersion","here","herej","interpolateC",
            "interpolateL","ioStatus","isCalibrated","isDefined","isEmpty","isInRange","isInSafeRange",
            "isPowered","isSettled","jointToPoint","last","left","len","limit","ln","log","max","mid",
            "min","next","position","power","prev","replace","right","round","roundDown","roundUp","sel",
            "sin","size","sqrt","tan","taskStatus","toString","watch","workingMode"
        };
    }
}
