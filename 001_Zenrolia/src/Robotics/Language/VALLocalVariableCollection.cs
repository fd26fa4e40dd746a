using DynamicData.Binding;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenrolia.Robotics.Language
{
    [Serializable]
    public class VALLocalVariableCollection : ObservableCollectionExtended<VALLocalVariable>
    {
        /// <summary>
        /// Weak, so the collection does not keep its program alive. Program reads null once the
        /// program is collected.
        /// </summary>
        WeakReference m_refProgram;
        public VALProgram Program
        {
            get { return (VALProgram)m_refProgram?.Target; }
            internal set
            {
                // The program can be assigned once. Only a null can be set after that.
                if (m_refProgram != null && value != null)
                {
                    throw new NotSupportedException("Unable to setup new local variables collection program.");
                }

                m_refProgram = new WeakReference(value);
            }
        }

        public VALLocalVariableCollection()
        {
            // Gives every added variable a back-reference to this collection and clears it on
            // removal. Adding a variable that is already owned elsewhere therefore throws.
            this.ActOnEveryObject<VALLocalVariable, VALLocalVariableCollection>(OnAdd, OnRemove);
        }

        private void OnAdd(VALLocalVariable o) { o.Locals = this; }
        private void OnRemove(VALLocalVariable o) { o.Locals = null; }

        public VALLocalVariableCollection(IList<VALLocalVariable> locals)
            : base(locals)
        {
            this.ActOnEveryObject<VALLocalVariable, VALLocalVariableCollection>(OnAdd, OnRemove);
        }

        public bool Contains(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            // Matching is ordinal and case-sensitive.
            return this.Any(s => Equals(s.Name, name));
        }

        public VALLocalVariable GetByName(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            // Duplicate names are not prevented: the first match wins, and null is returned when
            // there is no match.
            return this.FirstOrDefault(s => Equals(s.Name, name));
        }
    }
}
