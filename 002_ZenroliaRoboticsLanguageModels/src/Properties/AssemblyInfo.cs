using System.Runtime.CompilerServices;

// The tests reach the editor features' decision logic (completion lists, argument index), which is internal.
[assembly: InternalsVisibleTo("Zenrolia.Tests")]
