// Part of the working replacement of the editor library (language object), written from 002's calls.
using System.Collections.Generic;

namespace ActiproSoftware.Text
{
    /// <summary>A language: a key and a registry of the services (lexer, parser, providers...) that serve its documents.</summary>
    public interface ISyntaxLanguage
    {
        string Key { get; }

        /// <summary>The service registered under <typeparamref name="T"/>, else the first registered service that is a <typeparamref name="T"/>; else the default value.</summary>
        T GetService<T>();

        /// <summary>Every registered service that is a <typeparamref name="T"/>, sorted by their orderings.</summary>
        IEnumerable<T> GetServices<T>();

        void RegisterService<T>(T service);
        bool UnregisterService<T>();
        bool IsServiceRegistered<T>();
    }
}
