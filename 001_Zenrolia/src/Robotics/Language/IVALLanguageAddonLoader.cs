namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Builds one add-on.
    /// </summary>
    public interface IVALLanguageAddonLoader
    {
        IVALLanguageAddon load();
    }
}
