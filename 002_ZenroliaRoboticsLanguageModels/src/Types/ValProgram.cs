/*
 * Describes a program or library function whose identity is its ValProgramId, and which also
 * serves as a content provider for its own parameters and locals. Its code is fetched on every
 * access: from the editor through the watcher when the program is open there, otherwise from the
 * optional code reader, and otherwise it is an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Watchers;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>
    /// Represents a program of an application (&lt;programme&gt;) or of a library (&lt;function&gt;).
    /// </summary>
    public class ValProgram : IEquatable<ValProgram>, IValFunction, IProgramContentProvider
    {
        private readonly IProgramEditorWatcher m_programEditorWatcher;
        private readonly IProgramCodeReader m_programCodeReader;
        private IEnumerable<ValParameter> m_parameters;
        private IEnumerable<ValLocal> m_locals;
        private string m_description;

        /// <summary>
        /// Id has a public setter, and Name, equality and the hash code all derive from it.
        /// Changing Id while the program is in a hash set or dictionary leaves it filed under its
        /// old hash.
        /// </summary>
        public ValProgramId Id { get; set; }

        public string Name => Id.Name;

        public Accessibility Accessibility { get; }

        public string Description
        {
            get => m_description;
            // Null becomes string.Empty here, and the Parameters and Locals setters turn null into
            // an empty sequence, so readers never see null for any of the three.
            private set => m_description = value ?? string.Empty;
        }

        public IValType ReturnType { get; }

        public IEnumerable<ValParameter> Parameters
        {
            get => m_parameters;
            private set => m_parameters = value ?? Enumerable.Empty<ValParameter>();
        }

        public IEnumerable<ValLocal> Locals
        {
            get => m_locals;
            private set => m_locals = value ?? Enumerable.Empty<ValLocal>();
        }

        /// <summary>
        /// Gets the body, or code, of the function.
        /// If the program is opened (shown inside editor), the code will be fetched from it,
        /// so it contains the latest changes.
        /// </summary>
        public string Code
        {
            get
            {
                var l_code = string.Empty;
                // The watcher is called without a null check and must be supplied; the code reader
                // is optional and is only consulted when the program is not open in the editor.
                if (m_programEditorWatcher.IsThisProgramOpen(Id))
                {
                    l_code = m_programEditorWatcher.GetEditorCodeForThisProgram(Id);
                }
                else if (m_programCodeReader != null)
                {
                    l_code = m_programCodeReader.Read(Id);
                }
                return l_code;
            }
        }

        public ValProgram(
            IProgramEditorWatcher programEditorWatcher,
            ValProgramId valId, 
            IProgramCodeReader programCodeReader = null,
            Accessibility accessibility = Accessibility.Public,
            string description = null, 
            IEnumerable<ValParameter> parameters = null,
            IEnumerable<ValLocal> locals = null)
        {
            m_programEditorWatcher = programEditorWatcher;
            m_programCodeReader = programCodeReader;
            Id = valId;
            Accessibility = accessibility;
            Description = description;
            Parameters = parameters;
            Locals = locals;
        }

        /// <summary>
        /// Two programs are equal when their ids are equal; other must not be null.
        /// </summary>
        public bool Equals(ValProgram other)
        {
            return Id.Equals(other.Id);
        }

        public override bool Equals(object obj)
        {
            return obj is ValProgram l_valProgram && Equals(l_valProgram);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
