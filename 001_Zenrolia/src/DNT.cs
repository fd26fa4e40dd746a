using Zenrolia.Robotics.Language.Serialization;
using System;
using System.Xml.Linq;
using System.Xml.Schema;

/// <summary>
/// Lazily built XML schemas for the three application file versions. The caches are plain static
/// fields with no locking, so concurrent first access may read a schema more than once.
/// </summary>
internal static class ZenroliaXmlConstants
{
    /// <summary>
    /// Namespace for application
    /// </summary>
    internal static readonly XNamespace NamespaceVal3 = "urn:stubli-robotics-com:val3:application:16v4";
    /// <summary>
    /// Namespace for application
    /// </summary>
    internal static readonly XNamespace NamespaceApplication = "urn:stubli-robotics-com:val3:application:16v4";
    /// <summary>
    /// Namespace for articular solution
    /// </summary>
    internal static readonly XNamespace NamespaceArs = "urn:stubli-robotics-com:val3:ars:16v4";
    /// <summary>
    /// Namespace of the application file, format 0
    /// </summary>
    internal static readonly XNamespace nsVersion1 = "urn:zenrolia:val3:application:v1";
    /// <summary>
    /// Namespace of the application file, format 1
    /// </summary>
    internal static readonly XNamespace nsVersion2 = "urn:zenrolia:val3:application:v2";
    /// <summary>
    /// Namespace of the application file, format 2
    /// </summary>
    internal static readonly XNamespace nsVersion3 = NamespaceApplication;

    /// <summary>
    /// Get the xml schema set of VAP3 version 1
    /// </summary>
    public static XmlSchemaSet schemaSetVersion1 {   get   
    {
        // Built on first access and reused afterwards; the set holds only the version 1
        // application schema.
        if (m_schemaSetVersion1 == null)
        {
            m_schemaSetVersion1 = new XmlSchemaSet();
            m_schemaSetVersion1.Add(schemaApplicationVersion1);
        }
        return m_schemaSetVersion1;
    } }
    /// <summary>
    /// Get the xml schema set of VAP3 version 2
    /// </summary>
    public static XmlSchemaSet schemaSetVersion2
    {
        get
        {
            // Same lazy pattern as version 1, with the version 2 application schema only.
            if (m_schemaSetVersion2 == null)
            {
                m_schemaSetVersion2 = new XmlSchemaSet();
                m_schemaSetVersion2.Add(schemaApplicationVersion2);
            }
            return m_schemaSetVersion2;
        }
    }
    /// <summary>
    /// Get the xml schema set of VAP3 version 3
    /// </summary>
    public static XmlSchemaSet schemaSetVersion3 { get {
        // Version 3 also needs the shared language schema from the serialization helper, added
        // before the application schema so that its definitions are available to it.
        if (m_schemaSetVersion3 == null)
        {
            m_schemaSetVersion3 = new XmlSchemaSet();
            m_schemaSetVersion3.Add(Zenrolia.Robotics.Language.Serialization.VAL3SerializationHelper.SchemaVal3Version3);
            m_schemaSetVersion3.Add(schemaApplicationVersion3);
        }  
        return m_schemaSetVersion3;
    } }

    #region Application schemas

    /// <summary>
    /// Get the application schema
    /// </summary>
    [NonSerialized]
    private static XmlSchemaSet m_schemaSetVersion1;
    /// <summary>
    /// Get the application schema
    /// </summary>
    [NonSerialized]
    private static XmlSchemaSet m_schemaSetVersion2;
    /// <summary>
    /// Get the application schema
    /// </summary>
    [NonSerialized]
    private static XmlSchemaSet m_schemaSetVersion3;
    /// <summary>
    /// Value getter
    /// </summary>
    private static XmlSchema schemaApplicationVersion1
    {
        get
        {
            // Parsed from the embedded resource text; a null handler means schema errors are
            // thrown as exceptions rather than reported.
            if (m_schemaApplicationVersion1 == null)
                m_schemaApplicationVersion1 = XmlSchema.Read(new System.IO.StringReader(Zenrolia.Robotics.Properties.Resources.DNT_schemaApplicationVersion1), null);
            return m_schemaApplicationVersion1;
        }
    }
    /// <summary>
    /// Value getter
    /// </summary>
    private static XmlSchema schemaApplicationVersion2
    {
        get
        {
            // Same as version 1: parsed once from the resource, with errors thrown.
            if (m_schemaApplicationVersion2 == null)
                m_schemaApplicationVersion2 = XmlSchema.Read(new System.IO.StringReader(Zenrolia.Robotics.Properties.Resources.DNT_schemaApplicationVersion2), null);
            return m_schemaApplicationVersion2;
        }
    }
    /// <summary>
    /// Value getter
    /// </summary>
    private static XmlSchema schemaApplicationVersion3
    {
        get
        {
            // Same as version 1: parsed once from the resource, with errors thrown.
            if (m_schemaApplicationVersion3 == null)
                m_schemaApplicationVersion3 = XmlSchema.Read(new System.IO.StringReader(Zenrolia.Robotics.Properties.Resources.DNT_schemaApplicationVersion3), null);
            return m_schemaApplicationVersion3;
        }
    }

    /// <summary>
    /// Application schema Version 1
    /// </summary>
    [NonSerialized]
    private static XmlSchema m_schemaApplicationVersion1;

    /// <summary>
    /// Application schema Version 2
    /// </summary>
    [NonSerialized]
    private static XmlSchema m_schemaApplicationVersion2;

    /// <summary>
    /// Application schema Version 3
    /// </summary>
    [NonSerialized]
    private static XmlSchema m_schemaApplicationVersion3;

    #endregion
    
}
