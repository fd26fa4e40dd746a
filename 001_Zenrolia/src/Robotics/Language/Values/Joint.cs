namespace Zenrolia.Robotics.Language.Values
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;

    using Zenrolia.ComponentModel;
    using Zenrolia.Robotics.Language.Types;

    /// <summary>
    ///     Represents a joint.
    /// </summary>
    [Serializable]
    public abstract partial class Joint : SystemStruct, IList<double>
    {
        /// <summary>
        ///     Specifies the values (name per value).
        /// </summary>
        private Dictionary<Value, string> m_values;

        /// <summary>
        ///     Gets the living number from the specified field.
        /// </summary>
        /// <param name="x_fieldName">Name of the field.</param>
        /// <returns>The associated <see cref="T:Num" />.</returns>
        protected Num this[string x_fieldName]
        {
            get => (Num)this.fields[x_fieldName].value;
        }

        /// <summary>
        /// Builds one Num per type field, with keys "j1", "j2", and so on. For example, two fields
        /// with values {10, 20} give j1=10 and j2=20. Values must hold at least as many entries as
        /// the type has fields, otherwise indexing throws.
        /// </summary>
        private static IDictionary<string, Value> Fill (JointType type, params double[] values)
        {
            Dictionary<string, Value> result = new Dictionary<string, Value> ();

            for (int count = 0; count < type.Fields.Count; count++)
            {
                Num number = (Num)type.Fields[count].Type.CreateValue ();
                number.Value = values[count];

                result.Add (string.Format (CultureInfo.InvariantCulture, "j{0}", count + 1), number);
            }
            return result;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="T:Joint" /> class.
        /// </summary>
        /// <param name="x_type">The type.</param>
        protected Joint (JointType x_type, params double[] x_values)
            : base (x_type, Fill (x_type, x_values)) => this.InitializeJoint ();

        /// <summary>
        ///     Initializes a new instance of the <see cref="T:Joint" /> class.
        /// </summary>
        /// <param name="x_type">The type.</param>
        protected Joint (JointType x_type)
            : base (x_type) => this.InitializeJoint ();

        /// <summary>
        ///     Initializes a new instance of the <see cref="T:Joint" /> class.
        /// </summary>
        protected Joint (Joint x_joint)
            : base (x_joint) => this.InitializeJoint ();

        /// <summary>
        /// Maps each field value object back to its field name and subscribes to its changes. A
        /// value object shared by two fields would throw on the duplicate key.
        /// </summary>
        private void InitializeJoint ()
        {
            this.m_values = new Dictionary<Value, string> ();

            foreach (SystemField field in this.fields)
            {
                this.m_values.Add (field.value, field.name);
                field.value.PropertyChanged += this.HandlePropertyChanged;
            }
        }

        /// <summary>
        /// Unsubscribes the handlers that InitializeJoint attached, so the field values no longer
        /// keep this joint alive.
        /// </summary>
        protected override void Dispose (bool xDisposing)
        {
            if (xDisposing)
            {
                foreach ( SystemField field in fields )
                {
                    field.value.PropertyChanged -= HandlePropertyChanged;
                }
            }

            base.Dispose (xDisposing);
        }

        private void HandlePropertyChanged (object sender, PropertyChangedEventArgs e)
        {
            // Only changes to "Value" are forwarded, renamed to the field name such as "j1".
            if (e.PropertyName == "Value")
            {
                Value value = (Value)sender;
                string name = this.m_values[value];
                this.OnPropertyChanged (new PropertyChangedEventArgs (name));
            }
        }

        public IEnumerator<double> GetEnumerator ()
        {
            foreach (SystemField field in this.fields)
                yield return((Num)field.value).Value;
        }

        IEnumerator IEnumerable.GetEnumerator () => this.GetEnumerator ();

        int IList<double>.IndexOf (double x_item) => this.IndexOf (x_item);

        void IList<double>.Insert (int x_index, double x_item) => this.Insert (x_index, x_item);

        /// <summary>
        /// Position of the first joint holding exactly the specified value, or -1.
        /// </summary>
        protected virtual int IndexOf (double x_item)
        {
            for (int index = 0; index < this.Count; ++index)
                if (this[index].Equals (x_item))
                    return index;
            return -1;
        }

        protected virtual bool Contains (double x_item) => this.IndexOf (x_item) >= 0;

        /// <summary>
        /// Joints have a fixed size, so every operation that changes the size throws by default.
        /// </summary>
        protected virtual void Insert (int x_index, double x_item)
        {
            throw new NotSupportedException ();
        }

        void IList<double>.RemoveAt (int x_index) => this.RemoveAt (x_index);

        protected virtual void RemoveAt (int x_index)
        {
            throw new NotSupportedException ();
        }

        /// <summary>
        /// Indexes fields by position, not by name. Setting a value goes through the Num, which
        /// raises the change that HandlePropertyChanged forwards.
        /// </summary>
        public double this[int x_index]
        {
            get { return ((Num) this.fields[x_index].value).Value; }
            set { ((Num) this.fields[x_index].value).Value = value; }
        }

        void ICollection<double>.Add (double x_item) => this.Add (x_item);

        protected virtual void Add (double x_item)
        {
            throw new NotSupportedException ();
        }

        void ICollection<double>.Clear () => this.Clear ();

        protected virtual void Clear ()
        {
            throw new NotSupportedException ();
        }

        bool ICollection<double>.Contains (double x_item) => this.Contains (x_item);

        public void CopyTo (double[] x_array, int x_arrayIndex)
        {
            this.fields
                .Select ((field) => ((Num)field.value).Value)
                .ToArray ()
                .CopyTo (x_array, x_arrayIndex);
        }

        public int Count
        {
            get { return this.fields.Count; }
        }

        bool ICollection<double>.IsReadOnly => this.IsReadOnly;

        protected virtual bool IsReadOnly
        {
            get { return true; }
        }

        bool ICollection<double>.Remove (double x_item) => this.Remove (x_item);

        protected virtual bool Remove (double x_item)
        {
            throw new NotSupportedException ();
        }

        /// <summary>
        /// Copies the values one by one by position. The counts must match exactly, or nothing is
        /// written and the call throws.
        /// </summary>
        public void Affect (IList<double> values)
        {
            if (values.Count != this.fields.Count)
                throw new ArgumentOutOfRangeException (nameof (values), "invalid size.");

            for (int index = 0; index < values.Count; ++index)
                this[index] = values[index];
        }

        public override void Accept (ISystemStructVisitor x_visitor) => x_visitor.Visit (this);
    }
}
