using System.Reflection;
using Zenrolia;

[assembly: SrsProduct("Zenrolia", "1.0")]
[assembly: AssemblyVersion("1.0")]
