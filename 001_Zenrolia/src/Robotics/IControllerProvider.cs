namespace Zenrolia.Robotics
{
    /// <summary>
    /// Supplies the current controller.
    /// </summary>
    public interface IControllerProvider
    {
        IController controller { get; }
    }
}
