namespace Zenrolia.Robotics.Language.Models
{
    /// <summary>
    /// Contains the Read method to get Val code
    /// </summary>
    public interface IProgramCodeReader
    {
        /// <summary>
        /// Reads the code of the Programm specified and returns it.
        /// </summary>
        /// <param name="programId"></param>
        /// <returns>The Val code in a <see cref="System.String"/></returns>
        string Read(Types.ValProgramId programId);
    }
}
