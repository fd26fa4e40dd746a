namespace Zenrolia.Robotics.AtlasStudio.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using Zenrolia.Robotics.Collections;
    using Zenrolia.Robotics.Language.Values;

    internal class JointsCollectionDebuggerProxy
    {
        private Collection joints;

        /// <exception cref="ArgumentNullException">Throws when <paramref name="joints"/> is null.</exception>
        public JointsCollectionDebuggerProxy(Collection joints)
        {
            if (joints == null) {
                throw new ArgumentNullException(nameof(joints));
            }

            this.joints = joints;
        }

        /// <summary>
        /// RootHidden shows the array's elements directly under the inspected object instead of
        /// nesting them under an items node.
        /// </summary>
        [DebuggerBrowsable (DebuggerBrowsableState.RootHidden)]
        public object[] items
        {
            get
            {
                // The cast selects the Value enumeration, so the debugger lists the joint values;
                // it runs again each time the debugger reads the property.
                var returnValue = ((IEnumerable<Value>)this.joints).ToArray();
                return returnValue;
            }
        }
    }
}
