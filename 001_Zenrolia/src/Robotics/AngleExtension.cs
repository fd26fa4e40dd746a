/*
 * Adds a Rad extension that passes an Angle's Value through MathHelper.GetRadian and narrows the
 * result to float.
 */
namespace Zenrolia.Robotics
{
	/// <summary>
	/// Angle extensions methods.
	/// </summary>
	public static class AngleExtension
	{
		/// <summary>
		/// Returns radian value of current angle.
		/// </summary>
		/// <param name="angle">Current angle.</param>
		/// <returns></returns>
		public static float Rad(this Angle angle)
		{
			return (float)(MathHelper.GetRadian(angle.Value));
		}
	}
}
