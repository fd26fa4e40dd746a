/*
 * Groups constant strings in one static class, so that argument checks elsewhere can name a
 * parameter without repeating the literal; each value is the parameter name itself.
 */
namespace Zenrolia
{
    /// <summary>
    /// Parameter names given to ArgumentNullException.
    /// </summary>
    internal static class Literal
    {
        public const string Text_FilemanagerNull = "fileManager";
        public const string Text_srcPathNull = "srcPath";
        public const string Text_dstFileManagerNull = "dstFileManager";
        public const string Text_dstPathNull = "dstPath";
        public const string Text_ParamNull = "param";
        public const string Text_SourceNull = "source";
        public const string Text_sourcePathNull = "sourcePath";
        public const string Text_destNull = "dest";
        public const string Text_destPathNull = "destPath";
        public const string Text_FullNameNull = "fullName";
        public const string Text_PathFormatterNull = "pathFormatter";
        /// <summary>
        /// Unlike the others, the value does not follow the identifier's pattern; the value, not
        /// the identifier, is what reaches the exception.
        /// </summary>
        public const string Text_LedName = "name";
    }
}
