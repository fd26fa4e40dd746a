/*
 * Represents a breakpoint on one program line whose state can change while its location stays
 * fixed. The State setter goes through ReactiveUI so bound views see each change. Identity rests
 * only on LocationLine: Equals, GetHashCode and both operators all reduce to comparing that line,
 * so the state never affects equality.
 */
using System;
using ReactiveUI;
using Zenrolia.Robotics.Language.Models.Documents;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>Provides a breakpoint model.</summary>
    /// <preliminary/>
    public sealed class Breakpoint : ReactiveUI.ReactiveObject, IEquatable<Breakpoint>
    {
        private BreakpointState m_state;

        /// <summary>
        /// Initializes a new instance of the Breakpoint class.
        /// </summary>
        /// <param name="line">The line location of the breakpoint.</param>
        /// <param name="state">The state of the breakpoint in the debugger.</param>
        /// <preliminary/>
        public Breakpoint(ValProgramLine line, BreakpointState state)
        {
            LocationLine = line;
            // The field is written directly rather than through State, so no PropertyChanged is
            // raised during construction.
            m_state = state;
        }

        /// <summary>Gets the program line location of the breakpoint.</summary>
        /// <value>The program line location of the breakpoint.</value>
        /// <preliminary/>
        public ValProgramLine LocationLine { get; }

        /// <summary>Gets the breakpoint state in the debugger.</summary>
        /// <value>The breakpoint state in the debugger.</value>
        /// <preliminary/>
        public BreakpointState State
        {
            get { return m_state; }
            // Stores the value and raises PropertyChanged only when it differs from the current
            // state, so assigning the same state notifies no one.
            set { this.RaiseAndSetIfChanged(ref m_state, value); }
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        /// <preliminary/>
        public override string ToString()
        {
            // Yields the program name, the displayed line and the state, separated by commas; it
            // dereferences LocationLine, so it needs a non-null line.
            return string.Format("{0}, Line {1}, {2}", LocationLine.ProgramId.Name, LocationLine.DisplayLine, State);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with the current object.</param>
        /// <returns>
        /// true if the current object and the <paramref name="other"/> are equal, otherwise false.
        /// </returns>
        /// <remarks>Two breakpoints are considered equal if they have the same location.</remarks>
        /// <preliminary/>
        public bool Equals(Breakpoint other)
        {
            // Uses is null so the check does not go through the overloaded == operator.
            if (other is null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Only the line is compared, so two breakpoints on the same line but in different
            // states are equal. This keeps the hash code stable, because LocationLine is get-only
            // while State can change.
            return LocationLine.Equals(other.LocationLine); //location is unique, so it is THE identity property
        }

        /// <summary>Determines whether the current object is equal to another object.</summary>
        /// <param name="obj">An object to compare with the current object.</param>
        /// <returns>
        /// true if the current object and the <paramref name="obj"/> are equal, otherwise false.
        /// </returns>
        /// <preliminary/>
        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // An object of any other type yields false; a Breakpoint is passed on to the typed
            // Equals.
            return obj is Breakpoint breakpoint && Equals(breakpoint);
        }

        /// <summary>Serves as the default hash function.</summary>
        /// <returns>A hash code for the current object.</returns>
        /// <preliminary/>
        public override int GetHashCode()
        {
            //if two breakpoints are equal (as defined by location), then their hash code must be the same.
            return unchecked(LocationLine.GetHashCode());
        }

        /// <summary>Implements the operator == (equality).</summary>
        /// <param name="left">A <see cref="Breakpoint"/> value.</param>
        /// <param name="right">A <see cref="Breakpoint"/> value.</param>
        /// <returns>
        /// <para>The result of the operator.</para>
        /// </returns>
        /// <preliminary/>
        public static bool operator ==(Breakpoint left, Breakpoint right)
        {
            // Calls the static object.Equals, which returns true when both sides are null or the
            // same reference and false when only one is null. Otherwise it calls the Equals
            // override, so the operators need no null checks of their own.
            return Equals(left, right);
        }

        /// <summary>Implements the operator != (inequality).</summary>
        /// <param name="left">A <see cref="Breakpoint"/> value.</param>
        /// <param name="right">A <see cref="Breakpoint"/> value.</param>
        /// <returns>
        /// <para>The result of the operator.</para>
        /// </returns>
        /// <preliminary/>
        public static bool operator !=(Breakpoint left, Breakpoint right)
        {
            // Negates the same comparison, so != always agrees with ==.
            return !Equals(left, right);
        }
    }
}
