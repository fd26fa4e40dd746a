// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>
    /// Makes a <typeparamref name="T"/> and fills its properties from other construction nodes. When conditional,
    /// the node is made only if every conditional child makes a node; else the first node they make is passed on.
    /// </summary>
    internal sealed class TypedTreeConstructionNode<T> : TreeConstructionNodeBase, ITypedTreeConstructionNode<T>
        where T : IAstNode, new()
    {
        private readonly ITreeConstructionNode[] m_conditions;
        private readonly List<Action<T, ConstructionScope>> m_assignments = new List<Action<T, ConstructionScope>>();

        public TypedTreeConstructionNode(ITreeConstructionNode[] conditions)
        {
            m_conditions = conditions;
        }

        public ITypedTreeConstructionNode<T> SetProperty<TProperty>(Expression<Func<T, TProperty>> property, ITreeConstructionNode value)
        {
            MemberInfo member = GetMember(property?.Body);
            Type memberType = member is PropertyInfo propertyInfo ? propertyInfo.PropertyType : ((FieldInfo)member).FieldType;
            m_assignments.Add((target, scope) =>
            {
                IAstNode node = Evaluate(value, scope).FirstOrDefault();
                if (node != null && TryConvert(node, memberType, out object converted))
                {
                    if (member is PropertyInfo settable)
                    {
                        settable.SetValue(target, converted, null);
                    }
                    else
                    {
                        ((FieldInfo)member).SetValue(target, converted);
                    }
                }
            });
            return this;
        }

        public ITypedTreeConstructionNode<T> AddToCollectionProperty<TItem>(Expression<Func<T, IList<TItem>>> property, ITreeConstructionNode value)
        {
            if (property == null)
            {
                throw new ArgumentNullException(nameof(property));
            }

            Func<T, IList<TItem>> getCollection = property.Compile();
            MemberInfo member = GetMember(property.Body);
            m_assignments.Add((target, scope) =>
            {
                IList<TItem> collection = getCollection(target);
                if (collection == null && member is PropertyInfo settable && settable.CanWrite && settable.PropertyType.IsAssignableFrom(typeof(List<TItem>)))
                {
                    collection = new List<TItem>();
                    settable.SetValue(target, collection, null);
                }

                if (collection == null)
                {
                    return;
                }

                foreach (IAstNode node in Evaluate(value, scope))
                {
                    if (TryConvert(node, typeof(TItem), out object item))
                    {
                        collection.Add((TItem)item);
                    }
                }
            });
            return this;
        }

        internal override void Build(ConstructionScope scope, List<IAstNode> output)
        {
            if (m_conditions != null)
            {
                List<IAstNode> made = m_conditions.Select(condition => Evaluate(condition, scope).FirstOrDefault()).ToList();
                if (made.Any(node => node == null))
                {
                    output.Add(made.FirstOrDefault(node => node != null));
                    return;
                }
            }

            var result = new T();
            foreach (Action<T, ConstructionScope> assignment in m_assignments)
            {
                assignment(result, scope);
            }

            output.Add(result);
        }

        private static MemberInfo GetMember(Expression body)
        {
            while (body is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
            {
                body = unary.Operand;
            }

            if (body is MemberExpression memberExpression && (memberExpression.Member is PropertyInfo || memberExpression.Member is FieldInfo))
            {
                return memberExpression.Member;
            }

            throw new ArgumentException("The expression must name a property or field of " + typeof(T).Name + ".");
        }

        /// <summary>
        /// The node itself when it is of <paramref name="type"/>; else its value as text, or converted to the enum
        /// or simple type <paramref name="type"/> is.
        /// </summary>
        private static bool TryConvert(IAstNode node, Type type, out object value)
        {
            value = null;
            if (type.IsInstanceOfType(node))
            {
                value = node;
                return true;
            }

            string text = node.Value;
            Type targetType = Nullable.GetUnderlyingType(type) ?? type;
            if (targetType == typeof(string) || targetType == typeof(object))
            {
                value = text;
                return targetType == typeof(string) || text != null;
            }

            if (text == null)
            {
                return false;
            }

            try
            {
                if (targetType.IsEnum)
                {
                    value = Enum.Parse(targetType, text.Trim(), true);
                    return true;
                }

                if (typeof(IConvertible).IsAssignableFrom(targetType))
                {
                    value = Convert.ChangeType(text, targetType, CultureInfo.InvariantCulture);
                    return true;
                }
            }
            catch (ArgumentException)
            {
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }

            return false;
        }
    }
}
