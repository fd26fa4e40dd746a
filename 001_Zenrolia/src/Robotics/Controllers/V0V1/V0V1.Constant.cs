using System.Text;

// Disable warning: Missing XML comment for publicly visible type or member
#pragma warning disable 1591

namespace Zenrolia.Robotics.Controllers.V0V1
#pragma warning restore 1591
{
    internal partial class ControllerCompatibility
    {
        /// <summary>
        /// Names of the configuration, I/O and tool files that the resource strings are paired with
        /// for this generation.
        /// </summary>
        protected const string GetPathRobotsTemplateCfg = "versions.cfx";
        protected const string GetPathOption = "options.cfx";
        protected const string GetPathBIO = "bio.cfx";
        protected const string GetPathBIO2 = "bio2.cfx";
        protected const string GetPathMIO = "mio.cfx";
        protected const string GetPathSIO = "sio.cfx";
        protected const string GetPathCanIO = "can.cfx";
        protected const string GetPathAsiIO = "asi.cfx";
        public const string GetPathVAL3Language = "val3.cfx";
        protected const string ApplicomIOFileName = "applicom";
        protected const string ApplicomModbusName = "io";
        protected const string ApplicomModbusConfigFile = "configTag.xml";
        protected const string ModbusModbusName = "modbus";
        protected const string ModbusModbusConfigFile = "modbus.xml";
        internal const string VAL3CompilerFileName = "v3_pjx.exe";
        /// <summary>
        /// Folders under usr copied with a controller template (V4 and V5 on), and the I/O
        /// templates under sysTemplates (V5.1 on).
        /// </summary>
        protected const string CONFIG_RTPRL = "rtprl";
        protected const string CONFIG_RTPL = "rtpl";
        protected const string FILE_BIO_TEMPLATE_NAME = GetPathBIO;
        protected const string FILE_BIO_TEMPLATE_NAME_2 = GetPathBIO2;
        protected const string FILE_MIO_TEMPLATE_NAME = GetPathMIO;

        /// <summary>
        /// Matches the encoding property; every generation that does not override encoding shares
        /// this value.
        /// </summary>
        private static readonly Encoding s_encodingCfx = Encoding.GetEncoding("ISO-8859-1");
    }
}
