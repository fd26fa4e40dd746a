/*
 * Holds only compile-time string constants, with no methods or state: parameter names, two
 * messages, folder and file names of a controller tree, node names, and XML element names. Being
 * const, each value is fixed when the code that reads it is compiled.
 */
namespace Zenrolia.Robotics.Utility
{
    /// <summary>
    /// Texts of the controller compatibilities: argument names given to ArgumentNullException,
    /// messages, the names of the files and folders of a controller tree and of the XML elements
    /// that hold a controller version. The file names are those of V0V1.Constant.cs.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// These three texts are parameter names, so each must match the parameter it names, or the
        /// exception reports a name that does not exist.
        /// </summary>
        internal const string ControllerCompatibility_CopyFileParameterParam = "param";
        internal const string ControllerCompatibility_createControllerTemplate_0 = "version";
        internal const string ControllerCompatibility_createControllerTemplate_1 = "dstPartitions";
        /// <summary>
        /// A message text, unlike the parameter names just above it.
        /// </summary>
        internal const string ControllerCompatibility_createControllerTemplate_2 = "It is not the same compatibility.";

        /// <summary>
        /// Each numbered pair reads as a folder, then a file inside it, for example "x_partitions"
        /// then "versions.cfx". The folder text is repeated in every pair rather than shared, so
        /// renaming that folder means changing each constant that holds it.
        /// </summary>
        internal const string ControllerCompatibility_getPathRobotsTemplateConfigs_1 = "x_partitions";
        internal const string ControllerCompatibility_getPathRobotsTemplateConfigs_2 = "versions.cfx";
        internal const string ControllerCompatibility_getPathRobotsTemplateCfg_1 = "x_partitions";
        internal const string ControllerCompatibility_getPathRobotsTemplateCfg_2 = "versions.cfx";
        internal const string ControllerCompatibility_NewControllerCompatibility_partitions = "x_partitions";
        internal const string ControllerCompatibility_NewControllerCompatibility_versioncfx_ = "versions.cfx";
        internal const string ControllerCompatibility_getPathOption_0 = "x_partitions";
        internal const string ControllerCompatibility_getPathOption_1 = "options.cfx";

        /// <summary>
        /// "applicom" sits under "x_partitions"; the modbus and io paths go three levels deep, for
        /// example "x_partitions", "modbus", "modbus.xml".
        /// </summary>
        internal const string ControllerCompatibility_NewControllerCompatibilityUsr_0 = "x_partitions";
        internal const string ControllerCompatibility_NewControllerCompatibilityUsr_1 = "applicom";
        internal const string ControllerCompatibility_NewControllerCompatibilityUsrV2 = "plc";
        internal const string ControllerCompatibility_getPathApplicomModbus_0 = "x_partitions";
        internal const string ControllerCompatibility_getPathApplicomModbus_1 = "modbus";
        internal const string ControllerCompatibility_getPathApplicomModbus_2 = "modbus.xml";
        internal const string ControllerCompatibility_getPathApplicomIO_0 = "x_partitions";
        internal const string ControllerCompatibility_getPathApplicomIO_1 = "io";
        internal const string ControllerCompatibility_getPathApplicomIO_2 = "configTag.xml";

        /// <summary>
        /// The BIO, BIO2 and MIO files sit under "x_partProvider", while the other file constants
        /// in this class use "x_partitions".
        /// </summary>
        internal const string ControllerCompatibility_getPathBIO_1 = "x_partProvider";
        internal const string ControllerCompatibility_getPathBIO_2 = "bio.cfx";
        internal const string ControllerCompatibility_getPathBIO2_1 = "x_partProvider";
        internal const string ControllerCompatibility_getPathBIO2_2 = "bio2.cfx";
        internal const string ControllerCompatibility_getPathMIO_1 = "x_partProvider";
        internal const string ControllerCompatibility_getPathMIO_2 = "mio.cfx";
        internal const string ControllerCompatibility_getPathSIO_0 = "x_partitions";
        internal const string ControllerCompatibility_getPathSIO_1 = "sio.cfx";
        internal const string ControllerCompatibility_getPathCanIO_0 = "x_partitions";
        internal const string ControllerCompatibility_getPathCanIO_1 = "can.cfx";
        internal const string ControllerCompatibility_getPathAsiIO_0 = "x_partitions";
        internal const string ControllerCompatibility_getPathAsiIO_1 = "asi.cfx";
        internal const string ControllerCompatibility_getPathIoMap_0 = "x_partitions";
        internal const string ControllerCompatibility_getPathIoMap_1 = "iomap.cfx";
        internal const string ControllerCompatibility_getPathArm_1 = "x_partitions";
        internal const string ControllerCompatibility_getPathArm_2 = "arm.cfx";

        /// <summary>
        /// The VAL3 language path is split across two name prefixes and runs four segments:
        /// "x_partitions", "x_fm", "x_path", "val3.cfx".
        /// </summary>
        internal const string ControllerCompatibility_getPathVAL3Language_0 = "x_partitions";
        internal const string ControllerCompatibility_getVAL3LanguageFiles_1 = "x_fm";
        internal const string ControllerCompatibility_getVAL3LanguageFiles_2 = "x_path";
        internal const string ControllerCompatibility_getVAL3LanguageFiles_3 = "val3.cfx";
        /// <summary>
        /// A message rather than a path segment.
        /// </summary>
        internal const string ControllerCompatibility_getProgramFileNameRec = "This controller version has no recorder directory.";

        /// <summary>Name of the node of the applications folder: "Disk://app/app.vap".</summary>
        internal const string ControllerCompatibility_nameOfDiskNode = "Disk";
        /// <summary>
        /// The other node name, next to "Disk"; the two names differ only in their text.
        /// </summary>
        internal const string ControllerCompatibility_nameOfTemplateNode = "Template";

        /// <summary>Element of the versions file that holds the controller version name.</summary>
        internal const string LibraryNameXMLElement = "name";
        /// <summary>Element of a language file that lists "plugin:version" entries separated by '~'.</summary>
        internal const string LibraryPluginDependenciesNameXMLElement = "pluginDependencies";
    }
}
