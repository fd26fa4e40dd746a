/// <summary>
/// Decompresses a bit stream into an output stream. Decompress asks a Decoder for up to 4096 bytes
/// at a time and writes them out until Read returns 0. The Decoder reads each block header through
/// a BitReader. It then either copies raw bytes or walks tree nodes to decode literals, an end
/// symbol, and length/distance pairs. Every produced byte is also written to an OutputWindow, so
/// later back-references can copy from it. A back-reference cut off by a full caller buffer is kept
/// in copyLength and copyDistance and resumed on the next Read.
/// </summary>
internal sealed class Inflater
{
  public static void Decompress(System.IO.Stream input, System.IO.Stream output)
  {
    byte[] buffer = new byte[4096];
    Inflater.Decoder decoder = new Inflater.Decoder(input);
    int count;
    while ((count = decoder.Read(buffer, 0, buffer.Length)) > 0)
      output.Write(buffer, 0, count);
  }

  /// <summary>
  /// Switches on value minus a fixed offset and returns a constant for each listed case; any other
  /// input gets the default constant.
  /// </summary>
  internal static int NextState(int value)
  {
    int num = value;
    switch (num - unchecked (~(64043322 - -398724574) - -462767960))
    {
      case 1:
        return 512 >> 6 >> 3;
      case 2:
        return unchecked ((771784684 + 125742452 >> 5) - 28047720);
      case 9:
        return (unchecked (-(380960862)) ^ -380960862) << 2;
      case 0:
        return unchecked (-((~1291404082 ^ 319703533) >> 3)) ^ 201253204;
      case 7:
        return unchecked (-(-(-559646432) + -559646438));
      case 4:
        return unchecked (-~(448272997 + -448272996));
      case 5:
        return unchecked ((-(721625309 + -295430413) ^ -374707572) + -254976695);
      case 10:
        return unchecked (-(-32768 >> 6)) >> 7;
      case 20:
        return unchecked (-(-7));
      case 16:
        return ~unchecked (~431517973 + 96270566) ^ 335247421;
      case 14:
        return ~~9;
      default:
        return unchecked ((-921398846 >> 1 ^ 325723449) - -88461376) ^ 47825383;
    }
  }

  public sealed class Decoder
  {
    /// <summary>
    /// A negative value means no block is open, so Read must parse a new header before producing
    /// data.
    /// </summary>
    private int blockType = -1;
    private int copyDistance = -1;
    private Inflater.OutputWindow window = new Inflater.OutputWindow(32769);
    private Inflater.BitReader input;
    private mh codeTables;
    /// <summary>
    /// Set from the first header bit; once true, the next header request returns false and the
    /// decoder finishes.
    /// </summary>
    private bool isLastBlock;
    /// <summary>
    /// Raw bytes still to copy from the stream for a blockType 3 block.
    /// </summary>
    private int storedRemaining;
    private long blockStart;
    private long blockEnd;
    private bool finished;
    /// <summary>
    /// Bytes of the current back-reference not yet emitted because the caller's buffer filled; this
    /// is nonzero only between calls.
    /// </summary>
    private int copyLength;
    /// <summary>
    /// Becomes true when symbol 256 is decoded, so further calls for this block return 0.
    /// </summary>
    private bool blockEnded;

    public Decoder(System.IO.Stream stream) => this.input = new Inflater.BitReader(stream);

    /// <summary>
    /// Fills up to count bytes across block boundaries and returns fewer only once the last block
    /// is drained; count 0 returns 0 without touching the stream.
    /// </summary>
    public int Read(byte[] buffer, int offset, int count)
    {
      if (count == 0 || this.finished)
        return 0;
      int total = 0;
      while (total < count)
      {
        while (this.blockType < 0 && !this.finished)
          this.finished = !this.ReadBlockHeader();
        if (this.finished)
          break;
        int read = this.ReadBlockData(buffer, offset + total, count - total);
        // Zero bytes means the current block is exhausted, so the block type is reset and the next
        // pass reads a new header.
        if (read > 0)
          total += read;
        else
          this.blockType = -1;
      }
      return total;
    }

    /// <summary>
    /// Returns false only when the previous header carried the last-block flag. Otherwise it reads
    /// a 1-bit last flag and a 3-bit type, then prepares that type's state.
    /// </summary>
    private bool ReadBlockHeader()
    {
      if (this.isLastBlock)
        return false;
      this.blockStart = this.input.position;
      this.isLastBlock = this.input.ReadBits(1) > 0;
      this.blockType = this.input.ReadBits(3);
      // Raw block: the bit buffer is dropped so the 16-bit count and the following bytes start on
      // a byte boundary; the count is the read value XORed with a fixed mask.
      if (this.blockType == 3)
      {
        this.input.AlignToByte();
        this.storedRemaining = this.input.ReadBits(16) ^ 55431;
        this.codeTables = null;
        this.blockEnded = true;
      }
      else if (this.blockType == 6)
      {
        this.storedRemaining = 0;
        this.codeTables = mb.cpa;
        this.blockEnded = false;
      }
      else if (this.blockType == 1)
      {
        HuffmanCode[] literalCodes;
        HuffmanCode[] distanceCodes;
        this.ReadDynamicCodes(this.input, out literalCodes, out distanceCodes);
        this.storedRemaining = 0;
        this.codeTables = mb.cpk(literalCodes, distanceCodes);
        this.blockEnded = false;
      }
      this.blockEnd = this.input.position;
      return true;
    }

    /// <summary>
    /// Returns how many bytes it put in buffer, and a return of 0 tells Read the block is finished.
    /// A raw block copies directly from the stream, while other blocks first finish any pending
    /// copy and then decode until the buffer is full or symbol 256 appears.
    /// </summary>
    private int ReadBlockData(byte[] buffer, int offset, int count)
    {
      int start = offset;
      if (this.blockType == 3)
      {
        if (this.storedRemaining > 0)
        {
          int length = System.Math.Min(count, this.storedRemaining);
          this.input.ReadBytes(buffer, offset, length);
          // Raw bytes still go into the window, because later blocks may reference them.
          this.window.Write(buffer, offset, length);
          this.storedRemaining -= length;
          count -= length;
          offset += length;
        }
      }
      else if (!this.blockEnded)
      {
        // Resumes a back-reference that the previous call's buffer end cut short.
        if (this.copyLength > 0)
          this.CopyFromWindow(buffer, ref offset, ref count);
        while (count > 0)
        {
          int symbol = Inflater.Decoder.DecodeSymbol(this.input, this.codeTables.cql);
          this.blockEnded = symbol == 256;
          if (this.blockEnded)
            break;
          if (symbol < 256)
          {
            buffer[offset++] = (byte) symbol;
            this.window.WriteByte((byte) symbol);
            --count;
          }
          else if (symbol <= 285)
          {
            int length = Inflater.Decoder.ReadLength(this.input, symbol);
            int distance = Inflater.Decoder.ReadDistance(this.input, this.codeTables.cqm);
            this.copyDistance = distance;
            this.copyLength = length;
            this.CopyFromWindow(buffer, ref offset, ref count);
          }
        }
      }
      this.blockEnd = this.input.position;
      return offset - start;
    }

    /// <summary>
    /// Emits min(copyLength, count) bytes starting copyDistance back. It fetches at most
    /// copyDistance bytes because a longer copy overlaps its own output, so that chunk repeats. For
    /// example, distance 2 over "ab" with length 5 writes ab, ab, then a, giving "ababa".
    /// </summary>
    private void CopyFromWindow(byte[] buffer, ref int offset, ref int count)
    {
      int length = System.Math.Min(this.copyLength, count);
      byte[] chunk = this.window.GetBytes(this.copyDistance, System.Math.Min(length, this.copyDistance));
      // Both counters drop before copying, so any remainder of copyLength is resumed on the next
      // call with the same distance.
      count -= length;
      this.copyLength -= length;
      while (length > chunk.Length)
      {
        System.Array.Copy(chunk, 0, buffer, offset, chunk.Length);
        offset += chunk.Length;
        length -= chunk.Length;
        // Each repeated chunk also goes into the window so the history stays in step with the
        // output.
        this.window.Write(chunk, 0, chunk.Length);
      }
      System.Array.Copy(chunk, 0, buffer, offset, length);
      offset += length;
      this.window.Write(chunk, 0, length);
    }

    /// <summary>
    /// Decodes and discards up to count bytes in 1024-byte steps; it returns false if the data ends
    /// before count is reached, and true at once when count is zero or less.
    /// </summary>
    public bool Skip(int count)
    {
      byte[] buffer = new byte[1024];
      int read;
      while (count > 0 && (read = this.Read(buffer, 0, System.Math.Min(1024, count))) > 0)
        count -= read;
      return count <= 0;
    }

    /// <summary>
    /// Decodes and discards everything left, while the window still records the output.
    /// </summary>
    public void ReadToEnd()
    {
      byte[] buffer = new byte[1024];
      do
        ;
      while (this.Read(buffer, 0, 1024) > 0);
    }

    /// <summary>
    /// Walks from node one bit at a time, taking cqk on a 1 bit and cqj on a 0 bit, until it
    /// reaches a node whose cqh is set; it returns that node's cqi.
    /// </summary>
    private static int DecodeSymbol(Inflater.BitReader reader, mg node)
    {
      while (node != null && !node.cqh)
        node = reader.ReadBits(1) > 0 ? node.cqk : node.cqj;
      return node.cqi;
    }

    /// <summary>
    /// Adds extraBits bits from the stream to the base length that mb.cpn returns for the symbol.
    /// </summary>
    private static int ReadLength(Inflater.BitReader reader, int symbol)
    {
      int length;
      int extraBits;
      mb.cpn(symbol, out length, out extraBits);
      if (extraBits > 0)
        return length + reader.ReadBits(extraBits);
      return length;
    }

    /// <summary>
    /// The decoded code indexes two parallel arrays, one giving the base distance and one giving
    /// the count of extra bits to add.
    /// </summary>
    private static int ReadDistance(Inflater.BitReader reader, mg tree)
    {
      int code = Inflater.Decoder.DecodeSymbol(reader, tree);
      int distance = mb.cpe[code];
      int extraBits = mb.cpf[code];
      if (extraBits > 0)
        return distance + reader.ReadBits(extraBits);
      return distance;
    }

    /// <summary>
    /// Reads the counts (5 bits + 257 literals, 5 bits + 1 distances, 4 bits + 4 code-length codes,
    /// so 4 to 19). It then reads 3-bit code-length lengths into positions given by a shared order
    /// array; unread positions stay 0. One combined length run is split: the first literalCount
    /// entries go to literal codes and the rest to distance codes.
    /// </summary>
    private void ReadDynamicCodes(Inflater.BitReader reader, out HuffmanCode[] literalCodes, out HuffmanCode[] distanceCodes)
    {
      int literalCount = reader.ReadBits(5) + 257;
      int distanceCount = reader.ReadBits(5) + 1;
      int codeLengthCount = reader.ReadBits(4) + 4;
      int[] order = mb.cpb;
      int[] codeLengthLengths = new int[19];
      for (int i = 0; i < codeLengthCount; i++)
        codeLengthLengths[order[i]] = reader.ReadBits(3);
      mg codeLengthTree = mb.cpl(mb.cpi(codeLengthLengths));
      // Read as one sequence, so a repeat run may cross from literal lengths into distance
      // lengths.
      int[] lengths = Inflater.Decoder.ReadCodeLengths(reader, codeLengthTree, literalCount + distanceCount);
      literalCodes = new HuffmanCode[literalCount];
      for (int i = 0; i < literalCount; i++)
        literalCodes[i].Length = lengths[i];
      mb.cpj(literalCodes);
      distanceCodes = new HuffmanCode[distanceCount];
      for (int i = 0; i < distanceCount; i++)
        distanceCodes[i].Length = lengths[i + literalCount];
      mb.cpj(distanceCodes);
    }

    /// <summary>
    /// Symbols 0 to 15 are lengths. Symbol 16 copies the previous length 3 to 6 times, 17 leaves 3
    /// to 10 zero entries, and 18 leaves 11 to 138. Each repeat adds repeat - 1 because the shared
    /// index++ supplies the last step. For example, symbol 18 with extra bits 0 skips 11 entries.
    /// </summary>
    private static int[] ReadCodeLengths(Inflater.BitReader reader, mg codeLengthTree, int symbolsCount)
    {
      int[] lengths = new int[symbolsCount];
      int index = 0;
      while (index < symbolsCount)
      {
        int symbol = Inflater.Decoder.DecodeSymbol(reader, codeLengthTree);
        if (symbol < 16)
        {
          lengths[index] = symbol;
        }
        else if (symbol == 16)
        {
          int repeat = reader.ReadBits(2) + 3;
          for (int i = 0; i < repeat; i++)
            lengths[index + i] = lengths[index - 1];
          index += repeat - 1;
        }
        else if (symbol == 17)
        {
          int repeat = reader.ReadBits(3) + 3;
          index += repeat - 1;
        }
        else if (symbol == 18)
        {
          int repeat = reader.ReadBits(7) + 11;
          index += repeat - 1;
        }
        index++;
      }
      return lengths;
    }
  }

  /// <summary>
  /// Takes bits least-significant first, appending each new byte above the bits already held;
  /// position counts bits consumed.
  /// </summary>
  private sealed class BitReader
  {
    private uint bitBuffer;
    private int bitsUsed;
    private int bitsLoaded;
    private System.IO.Stream stream;
    internal long position;

    internal BitReader(System.IO.Stream stream) => this.stream = stream;

    /// <summary>
    /// Loads whole bytes until count bits are available, then returns the low count bits after
    /// bitsUsed. For example, with byte 0xB4 loaded, ReadBits(3) returns 4 and a following
    /// ReadBits(5) returns 22.
    /// </summary>
    internal int ReadBits(int count)
    {
      this.position += (long) count;
      int missing = count - (this.bitsLoaded - this.bitsUsed);
      while (missing > 0)
      {
        // At end of stream ReadByte returns -1, and the checked conversion then throws
        // OverflowException.
        this.bitBuffer |= checked ((uint) this.stream.ReadByte()) << this.bitsLoaded;
        this.bitsLoaded += 8;
        missing -= 8;
      }
      int value = (int) (this.bitBuffer >> this.bitsUsed) & (1 << count) - 1;
      this.bitsUsed += count;
      if (this.bitsLoaded == this.bitsUsed)
      {
        this.bitsLoaded = 0;
        this.bitsUsed = 0;
        this.bitBuffer = 0U;
        return value;
      }
      // Shifts consumed bits out so unread bits sit at the bottom and new bytes still fit in the
      // 32-bit buffer.
      if (this.bitsUsed >= 8)
      {
        this.bitBuffer >>= this.bitsUsed;
        this.bitsLoaded -= this.bitsUsed;
        this.bitsUsed = 0;
      }
      return value;
    }

    /// <summary>
    /// Discards the unread bits of the current byte and counts them in position, so the next read
    /// starts on a byte boundary.
    /// </summary>
    internal void AlignToByte()
    {
      if (this.bitsLoaded != this.bitsUsed)
        this.position += (long) (this.bitsLoaded - this.bitsUsed);
      this.bitsLoaded = 0;
      this.bitsUsed = 0;
      this.bitBuffer = 0U;
    }

    /// <summary>
    /// Reads straight from the stream, bypassing the bit buffer, so it must follow AlignToByte. It
    /// may stop short if the stream ends, and each byte adds 8 to position.
    /// </summary>
    internal void ReadBytes(byte[] buffer, int offset, int count)
    {
      int read;
      while (count > 0 && (read = this.stream.Read(buffer, offset, count)) > 0)
      {
        offset += read;
        count -= read;
        this.position += (long) (read << 3);
      }
    }
  }

  /// <summary>
  /// Circular history of the last size bytes, where position is the next write index.
  /// </summary>
  private sealed class OutputWindow
  {
    private byte[] buffer;
    private int position;
    internal int size;
    internal long totalWritten;

    internal OutputWindow(int size)
    {
      this.size = size;
      this.buffer = new byte[size];
    }

    internal void WriteByte(byte value)
    {
      this.buffer[this.position++] = value;
      if (this.position >= this.size)
        this.position = 0;
      ++this.totalWritten;
    }

    /// <summary>
    /// Keeps only the last size bytes when count is at least size. A write that crosses the end is
    /// split: with size 10, position 8 and count 5, two bytes land at 8 and 9, three at 0 to 2, and
    /// position becomes 3.
    /// </summary>
    internal void Write(byte[] data, int offset, int count)
    {
      this.totalWritten += (long) count;
      if (count >= this.size)
      {
        System.Array.Copy(data, offset + count - this.size, this.buffer, 0, this.size);
        this.position = 0;
        return;
      }
      if (this.position + count > this.size)
      {
        int firstPart = this.size - this.position;
        int secondPart = this.position + count - this.size;
        System.Array.Copy(data, offset, this.buffer, this.position, firstPart);
        System.Array.Copy(data, offset + firstPart, this.buffer, 0, secondPart);
        this.position = secondPart;
        return;
      }
      System.Array.Copy(data, offset, this.buffer, this.position, count);
      this.position += count;
      if (this.position == this.size)
        this.position = 0;
    }

    /// <summary>
    /// Returns length bytes starting distance before position, wrapping to the buffer end when
    /// needed. For example, with size 10, position 3, distance 5 and length 4, it reads indexes 8,
    /// 9, 0 and 1.
    /// </summary>
    internal byte[] GetBytes(int distance, int length)
    {
      byte[] result = new byte[length];
      if (this.position >= distance)
      {
        System.Array.Copy(this.buffer, this.position - distance, result, 0, length);
        return result;
      }
      int wrapped = distance - this.position;
      if (wrapped < length)
      {
        System.Array.Copy(this.buffer, this.size - wrapped, result, 0, wrapped);
        System.Array.Copy(this.buffer, 0, result, wrapped, length - wrapped);
        return result;
      }
      System.Array.Copy(this.buffer, this.size - wrapped, result, 0, length);
      return result;
    }
  }
}
