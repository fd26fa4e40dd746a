using System;
using System.Collections.ObjectModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;

using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Collections
{
    [Serializable]
    
    public class ArrayCollection : Collection, IList<Value>, IList
    {
        //constructors
        static Value[] CreateValues(RoboticsType x_type, IList<int> x_dimentions)
        {
            if (x_dimentions == null) throw new ArgumentNullException("xDimentions");
            if (x_type == null) throw new ArgumentNullException("xType");
            long count = getCount(x_dimentions);
            Value[] values = new Value[count];
            for (int i = 0; i < count; i++)
            {
                values[i] = x_type.CreateValue();
            }
            return values;
        }
        internal ArrayCollection(RoboticsType x_type, IList<int> x_dimentions) : this(x_type, x_dimentions, CreateValues(x_type, x_dimentions))
        {
        }
        void UpdateValueIdentifiers(IList<int> x_indexes)
        {
            for (int i = 0; i < m_values.Length; i++)
            {
                Value value = m_values[i];
                ValueIdentifier valueIdentifier = createIdentifier(identifier, i, x_indexes);
                value.Identifier = valueIdentifier;
            }
        }
        internal ArrayCollection(RoboticsType x_type, IList<int> x_indexes, Value[] x_values) : base(x_type, x_values)
        {
            this.m_values = x_values;
            if (x_indexes == null) throw new ArgumentNullException("xIndexes");
            if (x_values == null) throw new ArgumentNullException("xValues");
            this.m_dimensions = new ObservableCollection<int>(x_indexes);
            this.m_readOnlyDimensions = new ReadOnlyObservableCollection<int>(this.m_dimensions);
            // The number of values must equal the product of the sizes. For example, {2,3}
            // requires exactly 6 values.
            long count = ArrayCollection.getCount(this.dimensions);
            if ((long)this.m_values.Length != count)
            {
                throw new ArgumentException("Incorrect number of values", "xValues");
            }
            // Every value gets an identifier keyed by its per-dimension indexes, based on the
            // collection identifier.
            this.UpdateValueIdentifiers(x_indexes);
        }
        //properties
        public Value this[params int[] x_indexes]
        {
            get
            {
                return this.getValueNDIndex(x_indexes);

            }
            set
            {
                this.setValueNDIndex(value, x_indexes);
            }
        }
        public Value this[int index]
        {
            get
            {
                return this.m_values[index];

            }
            set
            {
                this.setValueIndex(value, index);
            }
        }
        public ReadOnlyObservableCollection<int> dimensions
        {
            get
            {
                return this.m_readOnlyDimensions;
            }
        }

        //public methods
        public void resize(params int[] x_sizes)
        {
            if (x_sizes.Length != this.m_dimensions.Count)
            {
                throw new ArgumentException("Incorrect number of dimentions", "xSizes");
            }
            foreach (int num in x_sizes)
            {
                if (num <= 0)
                {
                    throw new ArgumentOutOfRangeException("xSizes", "cannot resize to zero or negative size");
                }
            }
            Value[] values = this.m_values;
            List<int> oldDimensions = new List<int>(this.dimensions);
            long count = ArrayCollection.getCount(x_sizes);
            this.m_values = new Value[count];
            List<Value> onlyNew = new List<Value>();
            for (int i = 0; i < this.m_values.Length; i++)
            {
                // A position that was outside the old bounds in any dimension gets a fresh value.
                // Every other position takes over the old value that had the same per-dimension
                // indexes.
                bool flag = false;
                IList<int> indexes = ArrayCollection.unflat(i, x_sizes);
                for (int j = 0; j < indexes.Count && !flag; j++)
                {
                    // oldDimensions has the same length as x_sizes, because the length check at
                    // the top rejects any change in the number of dimensions.
                    flag = (indexes[j] >= oldDimensions[j]);
                }
                if (flag)
                {
                    this.m_values[i] = this.createValue();
                    this.m_values[i].Identifier = ArrayCollection.createIdentifier(this.identifier, i, x_sizes);
                    onlyNew.Add(this.m_values[i]);
                }
                else
                {
                    int num2 = ArrayCollection.flat(oldDimensions, indexes, true);
                    this.m_values[i] = values[num2];
                    ValueIdentifier valueIdentifier = (ValueIdentifier)this.m_values[i].Identifier;
                    // The key is rebuilt from the new sizes. The same indexes can map to a
                    // different flat position once a later dimension changes, and the identifier
                    // object itself is kept.
                    valueIdentifier.key = createKey(i, x_sizes);
                    // Clearing the slot marks this value as carried over, so the values left
                    // non-null afterwards are exactly the ones that were dropped and must be
                    // destroyed.
                    values[num2] = null;
                }
            }
            // The dimensions are updated in place so that observers of the read-only view see the
            // change. This happens after the values are rebuilt because the loop above still reads
            // oldDimensions.
            for (int k = 0; k < x_sizes.Length; k++)
            {
                this.m_dimensions[k] = x_sizes[k];
            }
            this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            this.OnPropertyChanged(new PropertyChangedEventArgs("ItemArray"));
            this.onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            Value[] values2 = (from x_value in values
                               where x_value != null
                               select x_value).ToArray<Value>();
            // Dropped values are destroyed only after the Reset notification has been raised, so
            // listeners never see a destroyed value that is still in the array.
            DestroyValues(values2);
        }
        protected virtual Value createValue()
        {
            return this.type.CreateValue();
        }
        public bool containsKey(params int[] x_indexes)
        {
            bool flag = false;
            if (x_indexes != null)
            {
                if (x_indexes.Length == this.m_dimensions.Count)
                {
                    bool flag2 = false;
                    int i = 0;
                    while (i < x_indexes.Length)
                    {
                        flag2 = (x_indexes[i] < 0 || x_indexes[i] >= this.m_dimensions[i]);
                        if (flag2)
                        {
                            break;
                        }
                        i++;
                    }
                    if (!flag2)
                    {
                        // Every index has already been checked against its bounds, so flat cannot
                        // return a negative value here. The comparison keeps the non-throwing form
                        // of flat.
                        flag = (ArrayCollection.flat(this.m_dimensions, x_indexes, false) >= 0);
                        return flag;
                    }
                }
            }
            return flag;
        }
        public IList<int> indexOf(Value x_value)
        {
            int num = Array.IndexOf<Value>(this.m_values, x_value);
            IList<int> result;
            if (num == -1)
            {
                // When the value is not found, each dimension gets -1, so callers can test element
                // [0] even on multi-dimensional arrays.
                result = new int[this.m_dimensions.Count];
                for (int i = 0; i < result.Count; i++)
                {
                    result[i] = -1;
                }
            }
            else
            {
                result = ArrayCollection.unflat(num, this.m_dimensions);
            }
            return result;
        }
        public int flatIndexOf(Value x_value)
        {
            return Array.IndexOf<Value>(this.m_values, x_value);
        }
        public IList<int> flatIndexToIndexes(int x_index)
        {
            if (x_index < 0)
            {
                throw new ArgumentOutOfRangeException("xIndex", x_index, "index is negative");
            }
            if (x_index >= this.Count)
            {
                throw new ArgumentOutOfRangeException("xIndex", x_index, "index out of range");
            }
            return ArrayCollection.unflat(x_index, this.m_dimensions);
        }
        public override IEnumerator<Value> GetEnumerator()
        {
            foreach (Value i in this.m_values)
            {
                yield return i;
            }
            yield break;
        }
        public Value addNewValue()
        {
            Value value = this.createValue();
            int index = this.m_values.Length;
            this.insert(index, value);
            return value;
        }
        public void insert(int x_index, Value x_value)
        {
            if (x_value == null)
            {
                throw new ArgumentNullException("xValue");
            }
            if (this.m_dimensions.Count > 1)
            {
                throw new NotSupportedException("Not supported for arrays of dimention greater that 1");
            }
            if (x_index < 0 || x_index > this.m_values.Length)
            {
                throw new ArgumentOutOfRangeException("xIndex", x_index, "index out of range");
            }
            this.CheckTypeConsistency(x_value);
            Array.Resize<Value>(ref this.m_values, this.m_values.Length + 1);
            // Shifts the tail one slot right to open a gap at x_index. The slot that was just
            // added by the resize receives the former last element.
            Array.Copy(this.m_values, x_index, this.m_values, x_index + 1, this.m_values.Length - x_index - 1);
            // The keys are built for the length after the insert. m_dimensions[0] is only
            // incremented after the keys have been rewritten.
            int[] array = new int[]
            {
                this.m_dimensions[0] + 1
            };
            x_value.Identifier = ArrayCollection.createIdentifier(this.identifier, x_index, array);
            this.m_values[x_index] = x_value;
            // Elements after the gap have moved by one, so their keys must follow their new
            // positions.
            for (int i = x_index + 1; i < this.m_values.Length; i++)
            {
                ((ValueIdentifier)this.m_values[i].Identifier).key = ArrayCollection.createKey(i, array);
            }
            this.m_dimensions[0]++;
            this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            this.OnPropertyChanged(new PropertyChangedEventArgs("ItemArray"));
            this.onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, x_value, x_index));
        }
        public void insertNewValue(int x_index)
        {
            this.insert(x_index, this.createValue());
        }
        public void insert(int x_index, Value[] x_values)
        {
            if (x_index < 0 || x_index > this.m_values.Length)
            {
                throw new ArgumentOutOfRangeException("xIndex", x_index, "index out of range");
            }
            if (x_values == null)
            {
                throw new ArgumentNullException("xValues");
            }
            if (x_values.Length != 0)
            {
                if (this.m_dimensions.Count > 1)
                {
                    throw new NotSupportedException("Not supported for arrays of dimention greater that 1");
                }
                // Guards against the combined length overflowing int. Only the exact MaxValue sum
                // is caught here.
                if (x_index + x_values.Length == int.MaxValue)
                {
                    throw new ArgumentOutOfRangeException("xIndex", "index out of range");
                }
                Array.ForEach<Value>(x_values, new Action<Value>(checkValueType));
                Array.Resize<Value>(ref this.m_values, this.m_values.Length + x_values.Length);
                // Moves the tail right by the number of inserted values. The count is the old
                // length minus x_index.
                Array.Copy(this.m_values, x_index, this.m_values, x_index + x_values.Length, this.m_values.Length - x_index - x_values.Length);
                int[] array = new int[]
                {
                    this.m_dimensions[0] + x_values.Length
                };
                // Keys of the shifted tail are rewritten before the new values are copied in, and
                // the new values get identifiers for their final positions.
                for (int i = x_index + x_values.Length; i < this.m_values.Length; i++)
                {
                    ((ValueIdentifier)this.m_values[i].Identifier).key = ArrayCollection.createKey(i, array);
                }
                for (int j = 0; j < x_values.Length; j++)
                {
                    x_values[j].Identifier = ArrayCollection.createIdentifier(this.identifier, x_index + j, array);
                }
                Array.Copy(x_values, 0, this.m_values, x_index, x_values.Length);
                this.m_dimensions[0] = array[0];
                this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                this.OnPropertyChanged(new PropertyChangedEventArgs("ItemArray"));
                this.onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, x_values, x_index));
            }
        }
        public void insertNewValues(int x_index, int x_count)
        {
            if (x_index < 0)
            {
                throw new ArgumentOutOfRangeException("xIndex", x_index, "index out of range");
            }
            if (x_count < 0)
            {
                // The parameter name reported for a negative count is xIndex.
                throw new ArgumentOutOfRangeException("xIndex", x_index, "count cannot be less than zero");
            }
            Value[] values = new Value[x_count];
            for (int i = 0; i < x_count; i++)
            {
                values[i] = this.createValue();
            }
            this.insert(x_index, values);
        }
        public void removeAt(int x_index)
        {
            if (x_index < 0 || x_index >= this.m_values.Length)
            {
                throw new ArgumentOutOfRangeException("xIndex", x_index, "index out of range");
            }
            if (this.dimensions.Count != 1)
            {
                throw new NotSupportedException("Not supported for arrays of dimention greater that 1");
            }
            // A one-dimensional array always keeps at least one element, so removing the only
            // element is refused.
            if (this.m_values.Length == 1)
            {
                throw new NotSupportedException("Array cannot be empty");
            }
            Value value = this[x_index];
            int num = this.m_values.Length;
            Value[] values = this.m_values;
            this.m_values = new Value[num - 1];
            Array.Copy(values, this.m_values, x_index);
            if (x_index != num - 1)
            {
                // Skipped when the last element is removed, because there is no tail to move left.
                Array.Copy(values, x_index + 1, this.m_values, x_index, num - x_index - 1);
            }
            int[] array = new int[]
            {
                this.m_dimensions[0] - 1
            };
            for (int i = x_index; i < this.m_values.Length; i++)
            {
                ((ValueIdentifier)this.m_values[i].Identifier).key = ArrayCollection.createKey(i, array);
            }
            this.m_dimensions[0]--;
            this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            this.OnPropertyChanged(new PropertyChangedEventArgs("ItemArray"));
            this.onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, value, x_index));
            // The removed value is destroyed only after the Remove notification, so listeners
            // still receive a live value.
            value.Destroy();
        }
        public virtual Value GetValue(Key x_key)
        {
            if (x_key == null) throw new ArgumentNullException("xKey");
            ArrayKey arrayKey = x_key as ArrayKey;
            if (arrayKey == null)
            {
                throw new ArgumentException("invalid key type", "xKey");
            }
            return this.getValueNDIndex(arrayKey.indexes);
        }
        public virtual void setValue(Key x_key, Value x_value)
        {
            if (x_key == null) throw new ArgumentNullException("xKey");
            ArrayKey arrayKey = x_key as ArrayKey;
            if (arrayKey == null)
            {
                throw new ArgumentException("invalid key type", "xKey");
            }
            this.setValueNDIndex(x_value, arrayKey.indexes.ToArray<int>());
        }
        //private methods
        private Value getValueNDIndex(IList<int> x_indexes)
        {
            if (x_indexes == null)
            {
                throw new ArgumentNullException("xIndexesND");
            }
            if (x_indexes.Count != this.m_dimensions.Count)
            {
                throw new ArgumentException("incorrect number of indexes", "xIndexesND");
            }
            return this.m_values[ArrayCollection.flat(this.m_dimensions, x_indexes, true)];
        }
        private void setValueNDIndex(Value x_value, params int[] x_indexes)
        {
            if (x_indexes == null)
            {
                throw new ArgumentNullException("xIndexesND");
            }
            if (x_indexes.Length != this.m_dimensions.Count)
            {
                throw new ArgumentException("incorrect number of indexes", "xIndexesND");
            }
            this.CheckTypeConsistency(x_value);
            int num = ArrayCollection.flat(this.m_dimensions, x_indexes, true);
            Value value = this.m_values[num];
            // The replaced slot keeps its identifier: the incoming value takes over the old key,
            // so the positions stay consistent.
            IIdentifier identifier = this.m_values[num].Identifier;
            this.m_values[num] = x_value;
            this.m_values[num].Identifier = identifier;
            this.onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, x_value, value));
        }
        private void setValueIndex(Value x_value, int x_index)
        {
            if (x_index < 0)
            {
                throw new ArgumentOutOfRangeException("xIndex", x_index, "xIndex cannot be negative");
            }
            if (x_index >= this.m_values.Length)
            {
                throw new ArgumentOutOfRangeException("xIndex", x_index, "xIndex cannot be negative");
            }
            this.CheckTypeConsistency(x_value);
            Value value = this.m_values[x_index];
            IIdentifier identifier = this.m_values[x_index].Identifier;
            this.m_values[x_index] = x_value;
            this.m_values[x_index].Identifier = identifier;
            this.onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, x_value, value, x_index));
        }
        /// <summary>
        /// The product of all sizes. An empty list gives 1 and any zero size gives 0. Negative
        /// sizes are rejected, but the int multiplication is not checked for overflow.
        /// </summary>
        public static int getCount(IList<int> x_dimensions)
        {
            if (x_dimensions == null)
            {
                throw new ArgumentNullException("xDimensions");
            }
            if (x_dimensions.Any((int dimension) => dimension < 0))
            {
                throw new ArgumentOutOfRangeException("xDimensions", "Invalid dimentions");
            }
            int num = 1;
            foreach (int num2 in x_dimensions)
            {
                num *= num2;
            }
            return num;
        }
        public static int flat(IList<int> x_sizes, IList<int> x_indexes, bool x_throw)
        {
            if (x_sizes == null) throw new ArgumentNullException("xSizes");
            if (x_indexes == null) throw new ArgumentNullException("xIndexes");
            if (x_sizes.Count != x_indexes.Count)
            {
                throw new ArgumentException("Incorrect number of indexes", "xIndexes");
            }
            int num = 0;
            for (int i = 0; i < x_indexes.Count; i++)
            {
                if (x_indexes[i] < 0)
                {
                    throw new ArgumentOutOfRangeException("xIndexes", x_indexes[i], "indexes cannot be negative");
                }
                if (x_indexes[i] >= x_sizes[i])
                {
                    // Row-major layout: the last dimension varies fastest. For sizes {2,3}, index
                    // {1,2} gives 1*3 + 2*1 = 5.
                    throw new ArgumentOutOfRangeException("xIndexes", x_indexes[i], "index out of range");
                }
                num += ArrayCollection.flat_one(i, x_indexes[i], x_sizes, x_throw);
            }
            return num;
        }
        /// <summary>
        /// Returns the contribution of one dimension to the flat position, which is the index times
        /// the product of all later sizes. When x_throw is false, an out-of-range level or index
        /// gives -1 instead of an exception.
        /// </summary>
        static int flat_one(int x_level, int x_index, IList<int> x_sizes, bool x_throw)
        {
            int count = x_sizes.Count;
            bool flag = false;
            if (x_level >= count)
            {
                if (x_throw)
                {
                    throw new ArgumentOutOfRangeException("xLevel", x_level, "xLevel out of range");
                }
                flag = true;
            }
            if (x_index < 0)
            {
                flag = true;
                if (x_throw)
                {
                    throw new ArgumentOutOfRangeException("xIndex", x_index, "xIndex cannot be negative");
                }
            }
            if (x_index >= x_sizes[x_level])
            {
                flag = true;
                if (x_throw)
                {
                    throw new ArgumentOutOfRangeException("xIndex", x_index, "xIndex is too big");
                }
            }
            int num = 1;
            int num2 = x_level;
            if (!flag)
            {
                while (num2 < count - 1)
                {
                    num2++;
                    num *= x_sizes[num2];
                }
            }
            if (!flag)
            {
                return x_index * num;
            }
            return -1;
        }
        /// <summary>
        /// Turns a flat position back into per-dimension indexes, the inverse of flat. For sizes
        /// {2,3} and position 5, the stride is first 6/2 = 3, so 5/3 = 1, remainder 2; then the
        /// stride is 3/3 = 1, so 2/1 = 2, giving {1,2}.
        /// </summary>
        static IList<int> unflat(int x_index, IList<int> x_sizes)
        {
            if (x_sizes == null)
            {
                throw new ArgumentNullException("xSizes");
            }
            int[] array = new int[x_sizes.Count];
            int i = ArrayCollection.getCount(x_sizes);
            for (int j = 0; j < x_sizes.Count; j++)
            {
                int num = x_sizes[j];
                // The stride comes out as a whole number only when every size is greater than
                // zero. A zero size makes the total count zero and the stride zero, and the
                // division below would then throw.
                i = (int)Math.Round((double)i / (double)num);
                array[j] = x_index / i;
                x_index %= i;
            }
            return array;
        }
        //overrided methods
        protected override void OnPropertyChanged(PropertyChangedEventArgs x_e)
        {
            // A new collection identifier changes the parent of every element, so each element
            // gets a new identifier, not just a new key.
            if (x_e.PropertyName == "Identifier")
            {
                CollectionIdentifier id = this.identifier;
                if (id != null)
                {
                    for (int i = 0; i < this.m_values.Length; i++)
                    {
                        this.m_values[i].Identifier = ArrayCollection.createIdentifier(id, i, this.dimensions);
                    }
                }
            }
            base.OnPropertyChanged(x_e);
        }
        protected static ValueIdentifier createIdentifier(CollectionIdentifier x_id, int x_index, IList<int> x_dimensions)
        {
            return new ValueIdentifier(x_id, createKey(x_index, x_dimensions));
        }
        static ArrayKey createKey(int x_index, IList<int> x_dimensions)
        {
            return new ArrayKey(ArrayCollection.unflat(x_index, x_dimensions));
        }
        public virtual Key getKey(int x_index)
        {
            return createKey(x_index, this.dimensions);
        }
        protected virtual bool ContainsCore(Value item)
        {
            return Array.Exists<Value>(this.m_values, (Value value) => object.Equals(value, item));
        }
        protected virtual bool RemoveCore(Value item)
        {
            bool result = false;
            int num = this.flatIndexOf(item);
            if (num != -1)
            {
                this.removeAt(num);
                result = true;
            }
            return result;
        }
        //overrided
        public override void save(DataSerializationContext x_context)
        {
            if (x_context == null)
            {
                throw new ArgumentNullException("xContext");
            }
            switch (x_context.format)
            {
                case DataFormat.DATA_V0:
                    {
                        DataSerializationContextV0 dataSerializationContextV = (DataSerializationContextV0)x_context;
                        if (this.type is IoType)
                        {
                            // For I/O types the dimension attribute is placed first. The existing
                            // attributes are detached, the new one is added, and the detached ones
                            // are re-appended after it.
                            IEnumerable<XAttribute> enumerable = dataSerializationContextV.current.Attributes().ToList<XAttribute>();
                            dataSerializationContextV.current.RemoveAttributes();
                            // Count here is the flat element total, not the per-dimension sizes.
                            dataSerializationContextV.current.Add(new XAttribute("dimension", this.Count));
                            dataSerializationContextV.current.Add(enumerable);
                        }
                        XName valueName = dataSerializationContextV.context.getValueName(this.type);
                        Value[] array = this.m_values;
                        for (int i = 0; i < array.Length; i++)
                        {
                            Value value = array[i];
                            // When the context has no value name for this type, each value writes
                            // straight into the current element without a key wrapper.
                            XElement xElement = (valueName == null) ? null : new XElement(valueName);
                            if (xElement != null)
                            {
                                IList<int> dimentions = this.indexOf(value);
                                xElement.Add(new XAttribute("key", ValueHelper.ListToString<int>(dimentions, ' ', (int index) => {
                                    return index.ToString(CultureInfo.InvariantCulture); 
                                })));
                            }
                            value.Save((xElement != null) ? new DataSerializationContextV0(dataSerializationContextV, xElement, true) : dataSerializationContextV);
                        }
                        break;
                    }
                case DataFormat.DATA_V2:
                    {
                        DataSerializationContextV2 dataSerializationContextV2 = (DataSerializationContextV2)x_context;
                        dataSerializationContextV2.current.Add(new object[]
                        {
                            new XAttribute(XNamespace.Xmlns + DataSerializationContextV2.RPDATA, "http://www.zenrolia.com/robotics/RPDATA/2011"),
                            new XAttribute("type", this.type.Name),
                            new XAttribute("dimension", ValueHelper.ListToString<int>(this.dimensions, ' ', (int size) => {
                                return size.ToString(CultureInfo.InvariantCulture); 
                            }))
                        });
                        foreach (Value value2 in this)
                        {
                            XElement xElement2 = new XElement(DataSerializationContextV2.RPREF + "element", new XAttribute("key", ValueHelper.ListToString<int>(this.indexOf(value2), ',', (int index) => {
                                return index.ToString(CultureInfo.InvariantCulture); 
                            })));
                            value2.Save(new DataSerializationContextV2(dataSerializationContextV2, xElement2, false));
                            // An element holding only its key attribute and no child element is
                            // omitted, unless the type is a struct type, in which case it is always
                            // written.
                            if (xElement2.Attributes().Count<XAttribute>() > 1 || xElement2.HasElements || this.type is StructType)
                            {
                                dataSerializationContextV2.current.Add(xElement2);
                            }
                        }
                        break;
                    }
            }
            // The format-specific output is written before the base class saves.
            base.save(x_context);
        }
        public override void accept(ICollectionVisitor x_visitor)
        {
            if (x_visitor == null) throw new ArgumentNullException("xVisitor");
            x_visitor.Visit(this);
        }
        public override Collection Clone()
        {
            Value[] array = new Value[this.Count];
            int num = 0;
            foreach (Value value in this)
            {
                array[num++] = value.Clone();
            }
            // The cloned values get fresh identifiers that point to the clone's own identifier,
            // through the constructor.
            return new ArrayCollection(this.type, this.dimensions, array);
        }
        //redirect from base class
        public override int Count
        {
            get
            {
                return this.m_values.Length;
            }
        }
        protected override void Add(Value x_item)
        {
            throw new NotSupportedException("Array collection val notbe changed explisitly");
        }
        protected override void Clear()
        {
            throw new NotSupportedException("Array collection cannot be cleared");
        }
        public override bool Contains(Value x_value)
        {
            return Array.IndexOf<Value>(this.m_values, x_value) >= 0;
        }
        protected override void CopyTo(Value[] x_array, int x_arrayIndex)
        {
            this.m_values.CopyTo(x_array, x_arrayIndex);
        }
        public override bool Remove(Value x_value)
        {
            bool result = false;
            if (this.dimensions.Count != 1)
            {
                throw new NotSupportedException("This method is not valid for n dimentions arrays");
            }
            // indexOf returns {-1} when the value is absent, so index is negative for an unknown
            // value.
            int index = this.indexOf(x_value)[0];
            if (index >= 0)
            {
                if (this.m_values.Length == 1)
                {
                    throw new NotSupportedException("Array cannot be empty");
                }
                this.removeAt(index);
                result = true;
            }
            return result;
        }
        public override void RemoveRange(Value[] x_values)
        {
            if (x_values == null)
            {
                throw new ArgumentNullException("xValues");
            }
            // Only the values held here count, each once; others are ignored and left alive.
            x_values = this.m_values.Intersect<Value>(x_values).ToArray<Value>();
            // Refused whenever the removal would leave the array empty.
            if (x_values.Length >= this.Count)
            {
                throw new NotSupportedException("Array cannot be empty");
            }
            if (this.dimensions.Count != 1)
            {
                throw new NotSupportedException("This method is not valid for n dimentions arrays");
            }
            if (x_values.Length == 0)
            {
                return;
            }
            this.flatIndexOf(x_values[0]);
            // Every value left to remove is present exactly once, so the new length and the
            // dimension below match.
            this.m_values = this.m_values.Except<Value>(x_values).ToArray<Value>();
            int[] array = new int[]
            {
                this.m_dimensions[0] - x_values.Length
            };
            // All keys are rebuilt, because removals can happen at any position.
            for (int i = 0; i < this.m_values.Length; i++)
            {
                ((ValueIdentifier)this.m_values[i].Identifier).key = ArrayCollection.createKey(i, array);
            }
            this.m_dimensions[0] = array[0];
            this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            this.OnPropertyChanged(new PropertyChangedEventArgs("ItemArray"));
            this.onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            // The removed values are unhooked and destroyed only after the Reset notification.
            DestroyValues(x_values);
        }
        int IList<Value>.IndexOf(Value item)
        {
            return this.flatIndexOf(item);
        }
        void IList<Value>.Insert(int index, Value item)
        {
            this.insert(index, item);
        }
        void IList<Value>.RemoveAt(int index)
        {
            this.removeAt(index);
        }
        void ICollection<Value>.Add(Value item)
        {
            // Appending means inserting at the current length, which keeps the array
            // one-dimensional only.
            int index = this.m_values.Length;
            this.insert(index, item);
        }
        void ICollection<Value>.Clear()
        {
            throw new NotSupportedException("Collection cannot be cleared");
        }
        bool ICollection<Value>.Contains(Value item)
        {
            return this.ContainsCore(item);
        }
        void ICollection<Value>.CopyTo(Value[] array, int arrayIndex)
        {
            this.m_values.CopyTo(array, arrayIndex);
        }
        int ICollection<Value>.Count
        {
            get
            {
                return this.m_values.Length;
            }
        }
        bool ICollection<Value>.IsReadOnly
        {
            get
            {
                return false;
            }
        }
        bool ICollection<Value>.Remove(Value item)
        {
            return this.RemoveCore(item);
        }
        int IList.Add(object value)
        {
            // Appends like ICollection<Value>.Add, which keeps the array one-dimensional only.
            this.insert(this.m_values.Length, (Value)value);
            return this.flatIndexOf((Value)value);
        }
        void IList.Clear()
        {
            throw new NotSupportedException("Collection cannot be cleared");
        }
        bool IList.Contains(object value)
        {
            return this.ContainsCore((Value)value);
        }
        int IList.IndexOf(object value)
        {
            return this.flatIndexOf((Value)value);
        }
        void IList.Insert(int index, object value)
        {
            this.insert(index, (Value)value);
        }
        bool IList.IsFixedSize
        {
            get
            {
                return false;
            }
        }
        bool IList.IsReadOnly
        {
            get
            {
                return false;
            }
        }
        void IList.Remove(object value)
        {
            this.RemoveCore((Value)value);
        }
        void IList.RemoveAt(int index)
        {
            this.removeAt(index);
        }
        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = (Value)value;
            }
        }
        void ICollection.CopyTo(Array array, int index)
        {
            this.m_values.CopyTo(array, index);
        }
        int ICollection.Count
        {
            get
            {
                return this.m_values.Length;
            }
        }
        bool ICollection.IsSynchronized
        {
            get
            {
                return false;
            }
        }
        object ICollection.SyncRoot
        {
            get
            {
                return null;
            }
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        void checkValueType(Value x_value)
        {
            this.CheckTypeConsistency(x_value);
        }
        //Members
        Value[] m_values;
        [NonSerialized]
        readonly ReadOnlyObservableCollection<int> m_readOnlyDimensions;
        [NonSerialized]
        readonly ObservableCollection<int> m_dimensions;
    }
}
