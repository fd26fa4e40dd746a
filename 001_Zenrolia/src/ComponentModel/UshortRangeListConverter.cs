using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Zenrolia.Logger;

namespace Zenrolia.ComponentModel
{
	public class UshortRangeListConverter : TypeConverter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string stringValue)
			{
				var selectedFrames = new List<ushort>();
				try
				{
					// ';' and ',' both separate entries, and empty entries are dropped, so "1,,3"
					// gives 1 and 3.
					var ranges = stringValue.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
					foreach (string range in ranges)
					{
						string[] indexes = range.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
						// "5-" and "-5" also split into one element, and the whole entry then
						// fails to parse.
						if (indexes.Length == 1)
						{
							//Single value
							selectedFrames.Add(ushort.Parse(range));
							continue;
						}
						//Range value
						ushort minimum = ushort.Parse(indexes[0]);
						// Any part after the second '-' is ignored, so "1-3-9" gives 1 to 3.
						ushort maximum = ushort.Parse(indexes[1]);

						// An int counter, so a maximum of 65535 ends the loop instead of wrapping;
						// when minimum exceeds maximum nothing is added.
						for (int i = minimum; i <= maximum; i++)
							selectedFrames.Add((ushort)i);
					}
				}
				catch (ArgumentNullException)
				{ LoggerHelper.log(SeverityType.ERROR, $"Range list '{stringValue}' is invalid."); }
				catch (FormatException)
				{ LoggerHelper.log(SeverityType.ERROR, $"Range list '{stringValue}' is invalid."); }
				catch (OverflowException)
				{ LoggerHelper.log(SeverityType.ERROR, $"Range list '{stringValue}' is invalid."); }

				//Order the frames.
				selectedFrames.Sort();

				return selectedFrames;
			}

			return base.ConvertFrom(context, culture, value);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return base.CanConvertFrom(context, sourceType)
				   || sourceType == typeof(string);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return base.CanConvertTo(context, destinationType)
				   || destinationType == typeof(string);
		}

		public override bool IsValid(ITypeDescriptorContext context, object value)
		{
			bool isValid = true;
			if (value is string stringValue && !string.IsNullOrEmpty(stringValue))
			{
				// ' ' is accepted here besides the separators of ConvertFrom, and empty parts such as
				// those in "1,,2" fail.
				isValid = stringValue.Split(new[] { ' ', '-', ',', ';' }).Select(s => s).All(indexString => isValid &&
				                                                                                       ushort.TryParse(indexString, out _));
			}
			return isValid;
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				if (!(value is IEnumerable<ushort> selectedFrames))
					return string.Empty;

				// A List passed in is sorted in place, so the caller's list is reordered.
				var sortedSelectedFrames = selectedFrames as List<ushort> ?? selectedFrames.ToList();
				sortedSelectedFrames.Sort();

				if (sortedSelectedFrames.Count == 0)
					return string.Empty;

				string stringValue = sortedSelectedFrames[0].ToString(CultureInfo.InvariantCulture);
				int previousRangeStartIndex = 0;

				for (int index = 1; index < sortedSelectedFrames.Count; index++)
				{
					// The int difference avoids wrapping; a duplicate gives 0 and breaks the run.
					if (sortedSelectedFrames[index] - sortedSelectedFrames[index - 1] == 1)
					{
						if (index == sortedSelectedFrames.Count - 1)
							stringValue += string.Format("-{0}", sortedSelectedFrames[index]);
						continue;
					}

					// When the previous run was a single value, it is added after ','; e.g. {1,3}
					// gives "1,3".
					if (index - previousRangeStartIndex == 1)
					{
						stringValue += string.Format(",{0}", sortedSelectedFrames[index]);
						previousRangeStartIndex = index;
						continue;
					}

					// Writes the end of the previous run and the new start in one step, e.g.
					// {1,2,3,7} gives "1", then "-3,7"; the output is "1-3,7".
					stringValue += string.Format("-{0},{1}", sortedSelectedFrames[index - 1], sortedSelectedFrames[index]);
					previousRangeStartIndex = index;
				}

				return stringValue;
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
