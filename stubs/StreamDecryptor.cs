// Stand-in for the decoder of the program's hidden resources. The decoder is not written: this returns
// the stream's bytes as they are (the fallback). Nothing starts EmbeddedAssemblyLoader, its only caller.
using System.IO;

namespace KeywordCombi.Support
{
    static class StreamDecryptor
    {
        public static byte[] DecodeOrFallback(long key, Stream stream)
        {
            MemoryStream buffer = new MemoryStream();
            stream.CopyTo(buffer);
            return buffer.ToArray();
        }
    }
}
