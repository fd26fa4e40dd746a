// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ActiproSoftware.Text.Parsing.LLParser
{
    /// <summary>A tree construction node that makes a <typeparamref name="T"/> and fills its properties.</summary>
    public interface ITypedTreeConstructionNode<T> : ITreeConstructionNode
    {
        /// <summary>
        /// Sets the property to the node <paramref name="value"/> makes; a node that is not of the property's type
        /// gives its value (converted to the property's type: text, enum, number).
        /// </summary>
        ITypedTreeConstructionNode<T> SetProperty<TProperty>(Expression<Func<T, TProperty>> property, ITreeConstructionNode value);

        /// <summary>Adds the node(s) <paramref name="value"/> makes to the collection the property holds.</summary>
        ITypedTreeConstructionNode<T> AddToCollectionProperty<TItem>(Expression<Func<T, IList<TItem>>> property, ITreeConstructionNode value);
    }
}
