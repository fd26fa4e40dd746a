/*
 * The XML helper layer the values and types read and write their data with. Readers take an
 * attribute (or, for the *ElementValue pair, a child element) and give the default when the element
 * or the entry is missing. Writers set the attribute; the overloads with a default, and the string
 * writers told the value is optional, leave the entry out when it holds that default or is empty,
 * which their reader gives back. Doubles are written and read with the invariant XML form; enums
 * with the tokens of their TypeConverter (for example "lefty"), read ignoring case.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Namespace of the element and value nodes of the V2 data collections.
	/// </summary>
	public static class XData
	{
		/// <summary>
		/// The namespace of collection items.
		/// </summary>
		public static readonly XNamespace Name = Serialization.DataSerializationContextV2.RPREF;
	}

	/// <summary>
	/// Namespaces of the serialized structures.
	/// </summary>
	public static class XmlChunk
	{
		/// <summary>
		/// The namespace of serialized structure fields.
		/// </summary>
		public static readonly XNamespace XMLNS_SERIALIZE = "http://www.zenrolia.com/robotics/serialize";

		/// <summary>
		/// The XML Schema instance namespace (xsi).
		/// </summary>
		public static readonly XNamespace XMLNS_XSI = "http://www.w3.org/2001/XMLSchema-instance";
	}

	/// <summary>
	/// Reads and writes values as XML attributes and elements.
	/// </summary>
	public static class XmlExtensions
	{
		#region Readers

		/// <summary>Gets the text of an attribute, or null when the element or the attribute is missing.</summary>
		public static string ReadAttribute(this XElement x, XName name)
		{
			return x?.Attribute(name)?.Value;
		}

		/// <summary>Gets the text of a required attribute.</summary>
		/// <exception cref="RoboticsException">The attribute is missing.</exception>
		public static string ReadRequiredAttribute(this XElement x, XName name)
		{
			var value = x.ReadAttribute(name);
			if (value == null)
				throw new RoboticsException(string.Format(CultureInfo.InvariantCulture, "Attribute {0} is missing.", name));
			return value;
		}

		/// <summary>Gets the integer of a required attribute.</summary>
		public static int ReadRequiredInt(this XElement x, XName name)
		{
			return int.Parse(x.ReadRequiredAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture);
		}

		/// <summary>Gets a string attribute, or the default.</summary>
		public static string GetAttributeStringOrDefault(this XElement x, XName name, string defaultValue)
		{
			return x.ReadAttribute(name) ?? defaultValue;
		}

		/// <summary>Gets a string attribute, or the default.</summary>
		public static string ReadString(XElement x, XName name, string defaultValue)
		{
			return x.GetAttributeStringOrDefault(name, defaultValue);
		}

		/// <summary>Gets a double attribute, or the default.</summary>
		public static double GetAttributeDoubleOrDefault(this XElement x, XName name, double defaultValue)
		{
			var text = x.ReadAttribute(name);
			return text == null ? defaultValue : ParseDouble(text);
		}

		/// <summary>Gets a double attribute, or the default.</summary>
		public static double ReadDouble(this XElement x, XName name, double defaultValue) { return x.GetAttributeDoubleOrDefault(name, defaultValue); }

		/// <summary>Gets a double attribute, or the default.</summary>
		public static double GetValue(this XElement x, XName name, double defaultValue) { return x.GetAttributeDoubleOrDefault(name, defaultValue); }

		/// <summary>Gets a double attribute, or the default.</summary>
		public static double GetValueAttribute(this XElement x, XName name, double defaultValue) { return x.GetAttributeDoubleOrDefault(name, defaultValue); }

		/// <summary>Gets a double attribute, or 0 (the value the optional writers leave out).</summary>
		public static double GetDouble(this XElement x, XName name) { return x.GetAttributeDoubleOrDefault(name, 0d); }

		/// <summary>Gets the double held by a child element, or the default.</summary>
		public static double GetElementValue(this XElement x, XName name, double defaultValue)
		{
			var element = x?.Element(name);
			return element == null ? defaultValue : ParseDouble(element.Value);
		}

		/// <summary>Gets a boolean attribute, or the default.</summary>
		public static bool GetBool(this XElement x, XName name, bool defaultValue)
		{
			var text = x.ReadAttribute(name);
			if (text == null) return defaultValue;
			text = text.Trim();
			return text == "1" || string.Equals(text, bool.TrueString, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Gets a base64 (UTF-8) string attribute, or the default.</summary>
		public static string GetBase64Attribute(this XElement x, XName name, string defaultValue)
		{
			var text = x.ReadAttribute(name);
			return text == null ? defaultValue : Encoding.UTF8.GetString(Convert.FromBase64String(text));
		}

		/// <summary>Gets an enum attribute written as its converter token, or the default.</summary>
		public static T ReadEnum<T>(this XElement x, XName name, T defaultValue) where T : struct
		{
			var text = x.ReadAttribute(name);
			return text == null ? defaultValue : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text.Trim());
		}

		/// <summary>Gets an enum attribute, or the default.</summary>
		public static T GetEnum<T>(this XElement x, XName name, T defaultValue) where T : struct { return x.ReadEnum(name, defaultValue); }

		/// <summary>Gets an enum attribute, or the default.</summary>
		public static T GetEnumAttribute<T>(this XElement x, XName name, T defaultValue) where T : struct { return x.ReadEnum(name, defaultValue); }

		#endregion

		#region Writers

		/// <summary>Sets a double attribute.</summary>
		public static void AddWriteDouble(this XElement x, XName name, double value) { x.SetAttributeValue(name, FormatDouble(value)); }

		/// <summary>Sets a double attribute, left out when it holds the default.</summary>
		public static void AddWriteDouble(this XElement x, XName name, double value, double defaultValue)
		{
			if (!value.Equals(defaultValue)) x.AddWriteDouble(name, value);
		}

		/// <summary>Sets a double attribute.</summary>
		public static void SetDouble(this XElement x, XName name, double value) { x.AddWriteDouble(name, value); }

		/// <summary>Sets a double attribute, left out when it holds the default (0 unless given).</summary>
		public static void SetOptionalDouble(this XElement x, XName name, double value, double defaultValue = 0d) { x.AddWriteDouble(name, value, defaultValue); }

		/// <summary>Sets a double attribute.</summary>
		public static void AddAttribute(this XElement x, XName name, double value) { x.AddWriteDouble(name, value); }

		/// <summary>Sets a double attribute, left out when it holds the default.</summary>
		public static void AddAttribute(this XElement x, XName name, double value, double defaultValue) { x.AddWriteDouble(name, value, defaultValue); }

		/// <summary>Sets a double attribute.</summary>
		public static void AddValue(this XElement x, XName name, double value) { x.AddWriteDouble(name, value); }

		/// <summary>Sets a double attribute, left out when it holds the default.</summary>
		public static void SetValue(this XElement x, XName name, double value, double defaultValue) { x.AddWriteDouble(name, value, defaultValue); }

		/// <summary>Sets a double attribute.</summary>
		public static void AddNamedValueAttributeV0(this XElement x, XName name, double value) { x.AddWriteDouble(name, value); }

		/// <summary>Sets a double attribute, left out when it holds the default.</summary>
		public static void AddValueAttributeV2(this XElement x, XName name, double value, double defaultValue) { x.AddWriteDouble(name, value, defaultValue); }

		/// <summary>Sets a double attribute, left out when it holds the default.</summary>
		public static void WriteDouble(XElement x, XName name, double value, double defaultValue) { x.AddWriteDouble(name, value, defaultValue); }

		/// <summary>Adds a child element holding a double.</summary>
		public static void AddElement(this XElement x, XName name, double value) { x.Add(new XElement(name, FormatDouble(value))); }

		/// <summary>Adds a child element holding the value, left out when it holds the default.</summary>
		public static void AddIfDefined<T>(this XElement x, XName name, T value, T defaultValue) where T : IFormattable
		{
			if (!Equals(value, defaultValue))
				x.Add(new XElement(name, value is double d ? FormatDouble(d) : value.ToString(null, CultureInfo.InvariantCulture)));
		}

		/// <summary>Sets a string attribute; an optional one is left out when null or empty.</summary>
		public static void AddAttribute(this XElement x, XName name, string value, bool optional)
		{
			if (!optional || !string.IsNullOrEmpty(value)) x.SetAttributeValue(name, value ?? string.Empty);
		}

		/// <summary>Sets a string attribute; an optional one is left out when null or empty.</summary>
		public static void AddValue(this XElement x, XName name, string value, bool optional) { x.AddAttribute(name, value, optional); }

		/// <summary>Sets a string attribute; an optional one is left out when null or empty.</summary>
		public static void WriteString(XElement x, XName name, string value, bool optional) { x.AddAttribute(name, value, optional); }

		/// <summary>Sets a base64 (UTF-8) string attribute; an optional one is left out when null or empty.</summary>
		public static void AddBase64AttributeV2(this XElement x, XName name, string value, bool optional)
		{
			x.AddAttribute(name, Convert.ToBase64String(Encoding.UTF8.GetBytes(value ?? string.Empty)), optional);
		}

		/// <summary>Sets a boolean attribute.</summary>
		public static void SetBool(this XElement x, XName name, bool value) { x.SetAttributeValue(name, XmlConvert.ToString(value)); }

		/// <summary>Sets a boolean attribute, left out when it holds the default.</summary>
		public static void SetOptionalBool(this XElement x, XName name, bool value, bool defaultValue)
		{
			if (value != defaultValue) x.SetBool(name, value);
		}

		/// <summary>Sets a boolean attribute.</summary>
		public static void AddWriteBoolean(this XElement x, XName name, bool value) { x.SetBool(name, value); }

		/// <summary>Sets an enum attribute as its converter token.</summary>
		public static void AddWriteEnum<T>(this XElement x, XName name, T value) where T : struct
		{
			x.SetAttributeValue(name, TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value));
		}

		/// <summary>Sets an enum attribute, left out when it holds the default.</summary>
		public static void AddWriteEnum<T>(this XElement x, XName name, T value, T defaultValue) where T : struct
		{
			if (!Equals(value, defaultValue)) x.AddWriteEnum(name, value);
		}

		/// <summary>Sets an enum attribute.</summary>
		public static void SetEnum<T>(this XElement x, XName name, T value) where T : struct { x.AddWriteEnum(name, value); }

		/// <summary>Sets an enum attribute, left out when it holds the default.</summary>
		public static void SetOptionalEnum<T>(this XElement x, XName name, T value, T defaultValue) where T : struct { x.AddWriteEnum(name, value, defaultValue); }

		/// <summary>Sets an enum attribute.</summary>
		public static void AddEnumAttributeV0<T>(this XElement x, XName name, T value) where T : struct { x.AddWriteEnum(name, value); }

		/// <summary>Sets an enum attribute, left out when it holds the default.</summary>
		public static void AddEnumAttributeV2<T>(this XElement x, XName name, T value, T defaultValue) where T : struct { x.AddWriteEnum(name, value, defaultValue); }

		#endregion

		#region private

		private static string FormatDouble(double value) { return XmlConvert.ToString(value); }

		private static double ParseDouble(string text) { return XmlConvert.ToDouble(text.Trim()); }

		#endregion
	}
}
