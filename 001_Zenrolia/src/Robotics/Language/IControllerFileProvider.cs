namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Name of the owning controller; it is settable so the caller can fill it in.
    /// </summary>
    public interface IControllerFileProvider
    {
        string ControllerName { get; set; }
    }
}
