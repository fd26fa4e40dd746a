using System;
using Zenrolia.Robotics.Arms;
namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Builds a new Trsf from an existing one with a single component replaced. The source is never
	/// modified.
	/// </summary>
	public static class TrsfExtension
	{
		public static Trsf FromX(this Trsf trsf, double value)
		{
			if (trsf == null)
			{
				throw new ArgumentNullException("trsf");
			}
			// All six components are copied into a plain struct first, so the result shares no Num
			// instances with the source and no change notifications pass between them.
			TrsfValue trsfValue = default(TrsfValue);
			trsfValue.x = trsf.x;
			trsfValue.y = trsf.y;
			trsfValue.z = trsf.z;
			trsfValue.rx = trsf.rx;
			trsfValue.ry = trsf.ry;
			trsfValue.rz = trsf.rz;
			// Assigning a struct copies it, so trsfValue2 can be changed without touching
			// trsfValue. For example, FromX(5.0) on (1, 2, 3, 10, 20, 30) yields (5, 2, 3, 10, 20,
			// 30).
			TrsfValue trsfValue2 = trsfValue;
			trsfValue2.x = value;
			// The result is a new Trsf built from the struct, so it is never the same instance as
			// the argument, even when value equals the current component.
			return Trsf.FromTrsfValue(trsfValue2);
		}
		public static Trsf FromY(this Trsf trsf, double value)
		{
			if (trsf == null)
			{
				throw new ArgumentNullException("trsf");
			}
			TrsfValue trsfValue = default(TrsfValue);
			trsfValue.x = trsf.x;
			trsfValue.y = trsf.y;
			trsfValue.z = trsf.z;
			trsfValue.rx = trsf.rx;
			trsfValue.ry = trsf.ry;
			trsfValue.rz = trsf.rz;
			TrsfValue trsfValue2 = trsfValue;
			trsfValue2.y = value;
			return Trsf.FromTrsfValue(trsfValue2);
		}
		public static Trsf FromZ(this Trsf trsf, double value)
		{
			if (trsf == null)
			{
				throw new ArgumentNullException("trsf");
			}
			TrsfValue trsfValue = default(TrsfValue);
			trsfValue.x = trsf.x;
			trsfValue.y = trsf.y;
			trsfValue.z = trsf.z;
			trsfValue.rx = trsf.rx;
			trsfValue.ry = trsf.ry;
			trsfValue.rz = trsf.rz;
			TrsfValue trsfValue2 = trsfValue;
			trsfValue2.z = value;
			return Trsf.FromTrsfValue(trsfValue2);
		}
		public static Trsf FromRx(this Trsf trsf, double value)
		{
			if (trsf == null)
			{
				throw new ArgumentNullException("trsf");
			}
			TrsfValue trsfValue = default(TrsfValue);
			trsfValue.x = trsf.x;
			trsfValue.y = trsf.y;
			trsfValue.z = trsf.z;
			trsfValue.rx = trsf.rx;
			trsfValue.ry = trsf.ry;
			trsfValue.rz = trsf.rz;
			TrsfValue trsfValue2 = trsfValue;
			trsfValue2.rx = value;
			return Trsf.FromTrsfValue(trsfValue2);
		}
		public static Trsf FromRy(this Trsf trsf, double value)
		{
			if (trsf == null)
			{
				throw new ArgumentNullException("trsf");
			}
			TrsfValue trsfValue = default(TrsfValue);
			trsfValue.x = trsf.x;
			trsfValue.y = trsf.y;
			trsfValue.z = trsf.z;
			trsfValue.rx = trsf.rx;
			trsfValue.ry = trsf.ry;
			trsfValue.rz = trsf.rz;
			TrsfValue trsfValue2 = trsfValue;
			trsfValue2.ry = value;
			return Trsf.FromTrsfValue(trsfValue2);
		}
		public static Trsf FromRz(this Trsf trsf, double value)
		{
			if (trsf == null)
			{
				throw new ArgumentNullException("trsf");
			}
			TrsfValue trsfValue = default(TrsfValue);
			trsfValue.x = trsf.x;
			trsfValue.y = trsf.y;
			trsfValue.z = trsf.z;
			trsfValue.rx = trsf.rx;
			trsfValue.ry = trsf.ry;
			trsfValue.rz = trsf.rz;
			TrsfValue trsfValue2 = trsfValue;
			trsfValue2.rz = value;
			return Trsf.FromTrsfValue(trsfValue2);
		}
	}
}
