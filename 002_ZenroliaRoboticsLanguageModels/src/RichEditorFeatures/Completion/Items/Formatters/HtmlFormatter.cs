/*
 * Builds small HTML fragments by wrapping caller text in tags: paragraphs, weighted spans, colored
 * spans, line breaks and images. It also HTML-encodes text. The static constructor reflects once
 * over the WPF Colors class and fills two parallel arrays. ColorValue uses them to emit a color's
 * name when the value matches a named color, and an #aarrggbb hex string otherwise. Text passed to
 * the wrapping methods is inserted as given; only HtmlEncode escapes it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters
{
    internal sealed class HtmlFormatter
    {
        private static HtmlFormatter m_instance;

        /// <summary>
        /// Created on first read and reused by later reads.
        /// </summary>
        public static HtmlFormatter Instance => m_instance ?? (m_instance = new HtmlFormatter());

        public string Paragraphized(string text)
        {
            return $"<p>{text}</p>";
        }

        public string Weight(string text, FontWeight weight)
        {
            // FontWeight.ToString gives the weight's name, lowercased here for CSS;
            // FontWeights.Bold yields "font-weight: bold".
            return $"<span style=\"font-weight: {weight.ToString().ToLower()}\">{text}</span>";
        }

		#region Color

		/// <summary>
		/// KnownColors[i] and KnownColorNames[i] come from the same Colors property, so an index
		/// found in one array is valid in the other.
		/// </summary>
		private static readonly Color[] KnownColors;
		private static readonly string[] KnownColorNames;

		static HtmlFormatter()
	    {
		    var colorProperties = typeof(Colors).GetProperties();
		    KnownColors = colorProperties.Select(prop => (Color) prop.GetValue(null)).ToArray();
		    KnownColorNames = colorProperties.Select(prop => prop.Name).ToArray();
	    }

		private string ColorValue(Color color)
		{
			string colorValue;
			// Color equality compares the ARGB values, and IndexOf returns the first match. When
			// several Colors properties share a value, the name is whichever comes first in the
			// reflected property order.
			var knownColor = System.Array.IndexOf(KnownColors, color);
			if (knownColor != -1)
			{
				// A named color such as Colors.Blue is emitted as its property name, "Blue".
				colorValue = KnownColorNames[knownColor];
			}
			else
			{
				// The 'x' will ensure hexadecimal representation 
				colorValue = $"#{color.A:x2}{color.R:x2}{color.G:x2}{color.B:x2}";
			}

			// A color matching no named color, say A=255, R=0x12, G=0x34, B=0x56, is returned as
			// "#ff123456".
			return colorValue;
		}

		public string Color(string text, Color color)
		{
			return $"<span style=\"color: {ColorValue(color)}\">{text}</span>";
		}

		#endregion

		public string NewLine()
        {
            return "<br/>";
        }

        public string Image(string source)
        {
            // The source is concatenated into the attribute without encoding.
            return "<img src=\"" + source + "\" align=\"bottom\"/>";
        }

        public string HtmlEncode(string source)
        {
            return System.Web.HttpUtility.HtmlEncode(source);
        }
    }
}
