/*
 * Declares a callback type taking one string and returning a 16-bit signed integer.
 */
namespace PelviZa {
    public delegate short Int16DelegateSetString(string s);
}
