using System;
using System.ComponentModel;
using System.Globalization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
  /// <summary>
  /// Enum value for the wrist configuration; new instances start at WSAME.
  /// </summary>
  [Serializable]
  public sealed class Wrist : EnumValue
  {
    public WristValue Value
    {
      get => (WristValue)base.Value;
      set
      {
        // Lets the base enum check reject the value before it is stored.
        EnumValue.AcceptValue<WristValue>(value);
        base.Value = value;
      }
    }

    internal Wrist()
      : base(WristType.Instance, WristValue.WSAME)
    {
    }

    /// <summary>
    /// Copy constructor used by Clone.
    /// </summary>
    internal Wrist(Wrist other)
      : base(other)
    {
    }

    public override Value Clone()
    {
      return new Wrist(this);
    }

    public override void Accept(IValueVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  /// <summary>
  /// Maps wrist values to lower-case names and back; parsing ignores case.
  /// </summary>
  public class WristValueConverter : StringConverter
  {
    private const string WFree = "wfree";
    private const string WNegative = "wnegative";
    private const string WPositive = "wpositive";
    private const string WSame = "wsame";

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      var text = value as string;
      if (text == null)
      {
        // Non-string input is left to StringConverter.
        return base.ConvertFrom(context, culture, value);
      }

      // Ordinal comparison keeps parsing independent of culture; "WSame" and "wsame" both give
      // WSAME.
      if (StringComparer.OrdinalIgnoreCase.Equals(text, WFree))
      {
        return WristValue.WFREE;
      }
      if (StringComparer.OrdinalIgnoreCase.Equals(text, WNegative))
      {
        return WristValue.WNEGATIVE;
      }
      if (StringComparer.OrdinalIgnoreCase.Equals(text, WPositive))
      {
        return WristValue.WPOSITIVE;
      }
      if (StringComparer.OrdinalIgnoreCase.Equals(text, WSame))
      {
        return WristValue.WSAME;
      }
      // Empty or unknown text is rejected rather than mapped to a default.
      throw new FormatException();
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType != typeof(string))
      {
        return base.ConvertTo(context, culture, value, destinationType);
      }

      // The cast throws InvalidCastException when value is not a WristValue, including null.
      switch ((WristValue)value)
      {
        case WristValue.WFREE:
          return WFree;
        case WristValue.WNEGATIVE:
          return WNegative;
        case WristValue.WPOSITIVE:
          return WPositive;
        case WristValue.WSAME:
          return WSame;
        default:
          // Any number outside the four named values cannot be written as text.
          throw new FormatException();
      }
    }
  }
}
