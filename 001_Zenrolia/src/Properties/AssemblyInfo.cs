using Zenrolia;

[assembly: SrsProduct("Zenrolia", "1.0")]
