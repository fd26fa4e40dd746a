namespace Zenrolia.Robotics.IO
{
	/// <summary>
	/// IO state extensions methods.
	/// </summary>
	public static class DioStateExtensions
	{
		/// <summary>
		/// Converts the specified state into a double value: 1.0 to ONE, 0.0 to ZERO and 3.0 otherwise.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <returns>The double version of this state.</returns>
		public static double ToDouble(this DioState state)
		{
			return state switch
			{
				DioState.ONE => 1.0, 
				DioState.ZERO => 0.0, 
				_ => 3.0, 
			};
		}
	}
}
