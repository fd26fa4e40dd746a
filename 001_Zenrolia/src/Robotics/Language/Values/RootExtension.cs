using System;
using System.Collections.Generic;
using System.Linq;

using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Creates the roots of a controller (its world frame and its flange tool) and lists them.
	/// </summary>
	public static class RootExtension
	{
		/// <summary>
		/// Creates the world frame of the specified controller.
		/// </summary>
		/// <param name="controller">The controller that owns the root.</param>
		/// <returns>A new <see cref="RootFrame"/>.</returns>
		public static IRoot CreateBase(IController controller)
		{
			return new RootFrame(controller);
		}

		/// <summary>
		/// Creates the flange tool of the specified controller, of the tool type its compatibility
		/// declares. A V1 flange is built on the very <see cref="ToolV1Type"/> object of that list,
		/// so the tools of the same list accept it as their father.
		/// </summary>
		/// <param name="controller">The controller that owns the root.</param>
		/// <param name="compatibility">The compatibility giving the controller's types.</param>
		/// <returns>A new <see cref="RootToolV0"/> or <see cref="RootToolV1"/>.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="compatibility"/> is null.</exception>
		/// <exception cref="NotSupportedException">The compatibility declares no tool type.</exception>
		public static IRoot CreateFlange(IController controller, IControllerCompatibility compatibility)
		{
			if (compatibility == null) throw new ArgumentNullException(nameof(compatibility));
			var toolType = compatibility.types.OfType<ToolType>().FirstOrDefault();
			if (toolType is ToolV1Type toolV1Type)
				return new RootToolV1(controller, toolV1Type);
			if (toolType is ToolV0Type)
				return new RootToolV0(controller);
			throw new NotSupportedException("The controller compatibility declares no tool type.");
		}

		/// <summary>
		/// Lists the roots of the specified controller: its base, then its flange.
		/// </summary>
		/// <param name="controller">The controller.</param>
		/// <returns>The roots that are set.</returns>
		public static IEnumerable<IRoot> GetRoots(this IController controller)
		{
			if (controller == null) throw new ArgumentNullException(nameof(controller));
			if (controller.Base != null) yield return controller.Base;
			if (controller.Flange != null) yield return controller.Flange;
		}
	}
}
