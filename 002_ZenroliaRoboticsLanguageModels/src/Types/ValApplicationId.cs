namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>
    /// The full path of an application (e.g. C:\Applications\Application.dt).
    /// </summary>
    public struct ValApplicationId
    {
        private readonly string m_path;

        public ValApplicationId(string path)
        {
            m_path = path;
        }

        public override string ToString()
        {
            return m_path;
        }
    }
}
