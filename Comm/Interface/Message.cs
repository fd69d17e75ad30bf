/*
 * Holds shared message text for the KeywordCombi code.
 */
namespace KeywordCombi.Interface
{
    /// <summary>
    /// 메시지 문자열
    /// </summary>
    public class Message
    {
        /// <summary>
        /// Prefix for the exception message; the unmapped character is appended to its end.
        /// </summary>
        public const string No_Mapping_Information = "No KS C 5601 mapping information for the character: ";
    }
}
