/*
 * Tests the text encoders. Hangul goes to KS C 5601 bytes before Base64, ASCII stays one byte, and
 * an unmapped character throws. The Base64 and URL helpers are checked as well.
 */
using System;
using KeywordCombi.Interface;
using Xunit;
using Base = Comm.Interface.Base;

namespace KeywordCombi.Tests
{
    public class EncodingTests
    {
        [Fact]
        public void KoreanTextGoesToBase64ThroughKsc5601()
        {
            Assert.Equal(new byte[] { 0xC7, 0xD1, 0xB1, 0xDB }, CharacterMap.unicode2ksc5601("한글"));
            // Base64Encoding_Han encodes the KS C 5601 bytes asserted above, not UTF-8 bytes.
            Assert.Equal("x9Gx2w==", Base.Base64Encoding_Han("한글"));
        }

        [Fact]
        public void MixedTextKeepsAsciiAsOneByte()
        {
            // 'a' and the space each stay one byte, while '한' and '·' each take two bytes.
            Assert.Equal(new byte[] { 0x61, 0xC7, 0xD1, 0x20, 0xA1, 0xA4 }, CharacterMap.unicode2ksc5601("a한 ·"));
        }

        [Fact]
        public void CharacterWithNoMappingThrows()
        {
            // A Thai letter has no KS C 5601 mapping, so the whole call throws instead of skipping
            // the character.
            ApplicationException e = Assert.Throws<ApplicationException>(() => CharacterMap.unicode2ksc5601("ก"));
            Assert.Equal(Message.No_Mapping_Information + "ก", e.Message);
        }

        [Fact]
        public void Base64AndUrlHelpers()
        {
            Assert.Equal("한글 text", Base.Base64Decoding(Base.Base64Encoding("한글 text")));
            // Surrounding spaces are accepted, but a length of 7 and the spaces and period in a
            // sentence are rejected.
            Assert.True(Base.IsBase64String(" 7ZWc6riA "));
            Assert.False(Base.IsBase64String("7ZWc6ri"));
            Assert.False(Base.IsBase64String("Enter your ID."));
            // Every character is percent-encoded with uppercase hex, letters included.
            Assert.Equal("%3C%41%3E", Base.UrlEncode("<A>"));
        }
    }
}
