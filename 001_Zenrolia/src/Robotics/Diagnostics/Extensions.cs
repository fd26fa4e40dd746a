namespace Zenrolia.Robotics.Diagnostics
{
   internal static class Extensions
   {
      /// <summary>
      /// 32-bit FNV-1a over UTF-16 code units. Null text gives 0.
      /// </summary>
      internal static uint GetFNV1aChecksum(this string text) // Fowler-Noll-Vo hash function
      {
         if (text == null)
            return 0;

         uint hash = 0x811c9dc5;
         for (int index = 0; index < text.Length; index++)
            unchecked
            {
               // XOR comes before multiply, which is the 1a variant. The multiplication wraps
               // modulo 2^32 inside unchecked.
               hash = (text[index] ^ hash) * 16777619;
            }
         return hash;
      }
   }
}
