/*
 * Robot kinematic kinds, plus a service that exposes the controller's current kinematic and an
 * event raised when it changes.
 */
using System;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Services {
  public enum Kinematic {
    Anthorpomorph6, 
    Anthorpomorph5,
    AnthorpomorphParallel6,
    Scara
  }
  public interface IControllerContextService {
    event EventHandler KinematicChanged;

    Kinematic Kinematic { get; }

  }
}
