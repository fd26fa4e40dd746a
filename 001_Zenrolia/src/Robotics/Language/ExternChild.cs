using System;
using System.ComponentModel;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language
{
    [Serializable]
    public class ExternChild : Child
    {
        /// <summary>
        /// Both references are weak, so this wrapper never keeps the library or the wrapped child
        /// alive on its own; either getter returns null once its target has been collected.
        /// </summary>
        private readonly WeakReference m_refValue;
        private readonly WeakReference m_refLibrary;

        public VALLibrary library
        {
            get => (VALLibrary)m_refLibrary?.Target;
        }

        public Child original
        {
            get => (Child)m_refValue?.Target;
        }

        public ExternChild(VALLibrary library, Child child)
            : base(child)
        {
            m_refLibrary = new WeakReference(library);
            m_refValue = new WeakReference(child);
            Identifier = new ExternChildIdentifier(library, child);
        }

        /// <summary>
        /// Clones the wrapped child rather than this wrapper, and returns null when that child has
        /// been collected.
        /// </summary>
        public override Value Clone()
        {
            return original?.Clone();
        }

        public override void Accept(IChildVisitor visitor)
        {
            visitor.Visit(this);
        }

        private class ExternChildIdentifier : IIdentifier, INotifyPropertyChanged
        {
            private ValueIdentifier m_id;
            private readonly VALLibrary m_lib;
            private readonly Child m_child;

            private VALLibrary lib => m_lib;
            private Child child => m_child;

            public ExternChildIdentifier(VALLibrary library, Child child)
            {
                m_lib = library;
                m_child = child;
            }

            /// <summary>
            /// Built on first use and then cached, so the child's identifier must already be a
            /// ValueIdentifier by then; the cast throws otherwise.
            /// </summary>
            private ValueIdentifier id
            {
                get
                {
                    if (m_id == null)
                    {
                        var id = (ValueIdentifier)child.Identifier;
                        m_id = new ValueIdentifier(new ExternIdentifier(lib, id.baseIdentifier), id.key);
                    }
                    return m_id;
                }
            }

            public string Name
            {
                get
                {
                    return id.Name;
                }
            }

            public VALApplication Application
            {
                get => id.Application;
            }

            /// <summary>
            /// Deliberately visits nothing, so identifier visitors never reach this wrapper.
            /// </summary>
            public void Accept(IIdentifierVisitor visitor)
            {
            }

            /// <summary>
            /// Subscriptions are forwarded to the cached identifier, so handlers hear that
            /// identifier's changes and nothing is raised here.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged
            {
                add { id.PropertyChanged += value; }
                remove { id.PropertyChanged -= value; }
            }
        }
    }
}
