/*
 * Declares an attribute that takes one string and keeps nothing from it.
 */
namespace KeywordCombi.Support {
  class AssemblyInfoAttribute : System.Attribute {
    public AssemblyInfoAttribute(string str) {
    }
  }
}
