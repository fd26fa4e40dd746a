using System;
using System.Net;

namespace Zenrolia.Robotics.Settings 
{
    /// <summary>
    /// Credential of a remote-access user.
    /// </summary>
    public interface ITargetUser
    {
		NetworkCredential Credential { get; set; }
		bool IsLastUsed { get; set; }
		/// <summary>
		/// When false, the password is not meant to be kept.
		/// </summary>
		Boolean RememberPassword { get; set; }
    }
}
