using System;
using System.Globalization;
using System.IO;

using Zenrolia.Logger;
using Zenrolia.IO;

namespace Zenrolia.Robotics.Versions
{
    /// <summary>
    /// Version 5.1 layer; it moves the I/O templates into an "ios" subfolder of sysTemplates.
    /// </summary>
    class CompatibilityV5p1 : CompatibilityV5
    {
        const string DIR_SYSCONFIG_IOS = "ios";

        public override System.Version version { get; } = new System.Version(5, 1);

        /// <summary>
        /// Keeps the base path but replaces the template path whenever a version is known. A
        /// missing file is only logged, and the path is still returned.
        /// </summary>
        public override string getPathBIO(IPartitionsProvider x_partProvider, out string x_templatePath)
        {
            string toReturn = base.getPathBIO(x_partProvider, out x_templatePath);

            if (x_partProvider.version != null)
            {
                x_templatePath = x_partProvider.version.formatter.combine(x_partProvider.version.formatter.combine(x_partProvider.version.sysTemplates, DIR_SYSCONFIG_IOS), FILE_BIO_TEMPLATE_NAME);
                if (x_partProvider.version.fileManager.fileExist(x_templatePath) == false)
                {
                    LoggerHelper.log(SeverityType.ERROR, string.Format(CultureInfo.InvariantCulture, "[Controller compatibility] File '{0}' not found.", x_templatePath));
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Same rule as getPathBIO, applied to the second BIO template.
        /// </summary>
        public override string getPathBIO2(IPartitionsProvider x_partProvider, out string x_templatePath)
        {
            string toReturn = base.getPathBIO2(x_partProvider, out x_templatePath);

            if (x_partProvider.version != null)
            {
                x_templatePath = x_partProvider.version.formatter.combine(x_partProvider.version.formatter.combine(x_partProvider.version.sysTemplates, DIR_SYSCONFIG_IOS), FILE_BIO_TEMPLATE_NAME_2);
                if (x_partProvider.version.fileManager.fileExist(x_templatePath) == false)
                {
                    LoggerHelper.log(SeverityType.ERROR, string.Format(CultureInfo.InvariantCulture, "[Controller compatibility] File '{0}' not found.", x_templatePath));
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Same rule as getPathBIO, applied to the MIO template.
        /// </summary>
        public override string getPathMIO(IPartitionsProvider x_partProvider, out string x_templatePath)
        {
            string toReturn = base.getPathMIO(x_partProvider, out x_templatePath);

            if (x_partProvider.version != null)
            {
                x_templatePath = x_partProvider.version.formatter.combine(x_partProvider.version.formatter.combine(x_partProvider.version.sysTemplates, DIR_SYSCONFIG_IOS), FILE_MIO_TEMPLATE_NAME);
                if (x_partProvider.version.fileManager.fileExist(x_templatePath) == false)
                {
                    LoggerHelper.log(SeverityType.ERROR, string.Format(CultureInfo.InvariantCulture, "[Controller compatibility] File '{0}' not found.", x_templatePath));
                }
            }

            return toReturn;
        }
    }
}
