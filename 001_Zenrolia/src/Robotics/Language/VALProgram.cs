/*
 * Models one robot program: its name, access level, description, code text, parameters and local
 * variables, with setters raising change notifications through ReactiveUI. Every constructor goes
 * through preInitialization, which fills defaults and wraps the given lists in collections whose
 * Program points back to this instance. The owning container is held weakly and assigned by the
 * container's program list. Clone deep-copies the parameters and locals through the private copy
 * constructor. ToString hands the work to VALProgramFormatInfo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ReactiveUI;

namespace Zenrolia.Robotics.Language
{
    [DebuggerDisplay("Name = {Name}")]
    public sealed class VALProgram : ReactiveObject, IFormattable, ICloneable
    {
        /// <summary>
        /// Used whenever a program is created without code, giving it an empty body.
        /// </summary>
        private const string DefaultCode = "begin\r\nend";

        private string m_name;
        private Access m_access;
        private string m_code;
        private string m_description;
        /// <summary>
        /// Weak, so a program does not keep its container alive. Container reads null when no
        /// container was ever set or the container has been collected.
        /// </summary>
        private WeakReference m_refContainer;

        private VALProgram(VALProgram programRef)
        {
            if (null == programRef) throw new ArgumentNullException(nameof(programRef));
            // Each parameter and local is cloned, so the copy does not share items with the
            // source. Container is not copied, so the clone has none until it is added to a
            // program list.
            var parameters = programRef.Parameters.Select(x => x.Clone()).ToList();
            var locals = programRef.Locals.Select(x => x.Clone()).ToList();
            preInitialization(programRef.Name, programRef.Code, programRef.Access, programRef.Description, parameters, locals);
        }

        public VALProgram(string name)
        {
            if (null == name) throw new ArgumentNullException(nameof(name));
            // The short public form gives private access, an empty description and the default
            // code.
            preInitialization(name, null, Access.PRIVATE, string.Empty, null, null);
        }

        internal VALProgram(string name, IList<VALParameter> parameters = null, IList<VALLocalVariable> locals = null)
        {
            if (null == name) throw new ArgumentNullException(nameof(name));

            preInitialization(name, null, Access.PRIVATE, string.Empty, parameters, locals);
        }

        public VALProgram(string name, string code, Access access, string description = null, IList<VALParameter> parameters = null, IList<VALLocalVariable> locals = null)
        {
            if (null == name) throw new ArgumentNullException(nameof(name));
            preInitialization(name, code, access, description, parameters, locals);
        }

        /// <summary>
        /// Null code becomes DefaultCode and a null description becomes empty. The Program
        /// back-reference is set right after each collection is built, so its items can reach this
        /// program.
        /// </summary>
        private void preInitialization(string name, string code, Access access, string description = null, IList<VALParameter> parameters = null, IList<VALLocalVariable> locals = null)
        {
            m_name = name ?? throw new ArgumentNullException(nameof(name));
            m_access = access;
            m_description = description ?? string.Empty;
            m_code = code ?? DefaultCode;
            Locals = locals == null ? new VALLocalVariableCollection() : new VALLocalVariableCollection(locals);
            Locals.Program = this;
            Parameters = parameters == null ? new VALParameterCollection() : new VALParameterCollection(parameters);
            Parameters.Program = this;
        }

        public string Name
        {
            get => m_name;
            set => this.RaiseAndSetIfChanged(ref m_name, value);
        }

        public VALProgramContainer Container
        {
            get => m_refContainer?.Target as VALProgramContainer;
            internal set
            {
                // Containers compare by full path, ignoring letter case, so assigning a different
                // instance with the same path keeps the old reference and raises no notification.
                if (Equals(Container, value)) return;
                m_refContainer = new WeakReference(value);
                this.RaisePropertyChanged(nameof(Container));
            }
        }

        public Access Access
        {
            get => m_access;
            set => this.RaiseAndSetIfChanged(ref m_access, value);
        }

        public string Description
        {
            get => m_description;
            set => this.RaiseAndSetIfChanged(ref m_description, value);
        }

        public string Code
        {
            get => m_code;
            set => this.RaiseAndSetIfChanged(ref m_code, value);
        }

        /// <summary>
        /// Get or set the program arguments.
        /// </summary>
        public VALParameterCollection Parameters { get; private set; }

        /// <summary>
        /// Get or set the program local variables.
        /// </summary>
        public VALLocalVariableCollection Locals { get; private set; }

        /// <summary>
        /// A null format uses "np", which gives the name followed by the bracketed parameter list.
        /// </summary>
        public string ToString(string format, IFormatProvider provider)
            => VALProgramFormatInfo.formatToString(this, format, VALProgramFormatInfo.getInstance(provider));

        public override string ToString() => ToString(null, null);

        object ICloneable.Clone() => Clone();

        public VALProgram Clone() => new VALProgram(this);
    }
}
