using System;
using System.Reactive;
using System.Collections.Generic;
using Zenrolia.Robotics.Controller;

namespace Zenrolia.Robotics
{
    /// <summary>
    /// Lists add-ons and pushes the enabled ones into a controller's files.
    /// </summary>
    public interface IAddonService
    {
        /// <summary>
        /// Fires after the set of add-ons changes, so listeners can reload.
        /// </summary>
        IObservable<Unit> AddonChanged { get; }

        IEnumerable<string> GetAddons(string usrPath);

        string GetAddonsPath(string usrPath);

        /// <summary>
        /// The enabled add-ons are passed by name, as returned by GetAddons.
        /// </summary>
        void UpdateAddonFiles(ControllerFile controller, IEnumerable<string> enabledAddons);

        void UpdateLanguageAddOns(ControllerFile controller);
    }
}
