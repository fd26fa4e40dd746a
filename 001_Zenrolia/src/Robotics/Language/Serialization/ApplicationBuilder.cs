using System;
using System.Collections.Generic;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Serialization
{
    /// <summary>
    /// Builder for save context for application saving
    /// </summary>
    [Serializable]
    public sealed class ApplicationBuilder
    {
        /// <summary>
        /// Factory reference
        /// </summary>
        private readonly VALApplicationFactory m_factory;
        /// <summary>
        /// Context reference
        /// </summary>
        private readonly ApplicationSaveContext m_applicationSaveContext;
        /// <summary>
        /// Types collection
        /// </summary>
        private readonly IList<RoboticsType> m_types;
        /// <summary>
        /// Controller
        /// </summary>
        private readonly IController m_controller;

        /// <summary>
        /// Initialize a new instance of ApplicationBuilder
        /// </summary>
        /// <param name="x_controller">Controlled value</param>
        /// <param name="x_factory">Controlled value</param>
        /// <param name="x_context">Controlled value</param>
        /// <param name="x_types">Controlled value</param>
        public ApplicationBuilder(IController x_controller, VALApplicationFactory x_factory, ApplicationSaveContext x_context, IList<RoboticsType> x_types)
        {
            // Controller is not checked, so it may be null; factory, context and types are
            // required.
            if (x_factory == null)
                throw new ArgumentNullException("x_factory");
            if (x_context == null)
                throw new ArgumentNullException("x_context");
            if (x_types == null)
                throw new ArgumentNullException("x_types");

            // The types list is kept by reference, so later changes made by the caller are seen
            // through the types property.
            m_controller = x_controller;
            m_factory = x_factory;
            m_applicationSaveContext = x_context;
            m_types = x_types;
        }

        /// <summary>
        /// Get the list of types
        /// </summary>
        public IList<RoboticsType> types { get { return m_types; } }

        /// <summary>
        /// Get the factory
        /// </summary>
        public VALApplicationFactory applicationFactory { get { return m_factory; } }

        /// <summary>
        /// Get the controller
        /// </summary>
        public IController controller { get { return m_controller; } }

        /// <summary>
        /// Get the save context
        /// </summary>
        public ApplicationSaveContext saveContext { get { return m_applicationSaveContext; } }
    }
}
