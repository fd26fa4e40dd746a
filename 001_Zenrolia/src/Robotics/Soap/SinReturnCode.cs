using System.IO;
using System.Xml.Serialization;

namespace Zenrolia.Robotics.Soap
{
    /// <summary>
    /// Holds a code/message pair read back from the XML text of a controller fault; code and
    /// message are the serialized elements.
    /// </summary>
    [System.Serializable]
    public class SinReturnCode
    {
        private int m_code;
        private string m_message;

        public int code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        public string message
        {
            get { return m_message; }
            set { m_message = value; }
        }

        [XmlIgnore]
        public string messageTranslated
        {
            get
            {
                // Only codes 29 and 32 get a translated text; any other code falls back to the raw
                // message sent by the controller.
                switch (m_code)
                {
                    case 29:
                        return TranslationManager.Translate("setConfiguration or setMasterConfiguration must be done before.");

                    case 32:
                        return TranslationManager.Translate("The limit of the number of program line breakpoints is reached.");

                    default:
                        return m_message;
                }
            }
        }

        /// <summary>
        /// Parses the XML text of a fault detail into an instance; malformed XML makes
        /// XmlSerializer throw, and the result is null if the root does not map to this type.
        /// </summary>
        public static SinReturnCode deserializeSinReturnCode(string x_exception)
        {
            SinReturnCode sinReturnCode;

            using (MemoryStream memoryStream = new MemoryStream())
            using (StreamWriter sw = new StreamWriter(memoryStream))
            {
                sw.Write(x_exception);
                sw.Flush();
                // The writer leaves the stream positioned at its end, so it must be rewound before
                // deserializing or nothing is read.
                memoryStream.Position = 0;
                XmlSerializer serializer = new XmlSerializer(typeof(SinReturnCode));
                sinReturnCode = serializer.Deserialize(memoryStream) as SinReturnCode;
                memoryStream.Close();
            }
            return sinReturnCode;
        }
    }
}
