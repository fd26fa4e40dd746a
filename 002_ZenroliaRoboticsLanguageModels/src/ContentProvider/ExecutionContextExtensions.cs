/*
 * Looks up one of the well-known value types in a program context by mapping the enum to its
 * language name and matching that name against the context's ValTypes.
 */
using System;
using System.Linq;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.ContentProvider
{
    public static class ExecutionContextExtensions
    {
        public static IValType GetType(this IProgramContext context, WellKnownValType type)
        {
            var l_name = GetTypeName(type);
            // The match is an exact, case-sensitive name comparison; the result is null when no
            // type matches, and the first match wins if names repeat.
            return context.ValTypes.FirstOrDefault(t => Equals(l_name, t.Name));
        }

        private static string GetTypeName(WellKnownValType type)
        {
            switch (type)
            {
                case WellKnownValType.Num:
                    return "num";
                case WellKnownValType.Boolean:
                    return "bool";
                case WellKnownValType.String:
                    return "string";
                default:
                    throw new NotSupportedException($"The type '{type}' is unknown.");
            }
        }
    }
}
