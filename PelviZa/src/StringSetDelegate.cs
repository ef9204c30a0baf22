/*
 * Declares a callback type that accepts one string and returns nothing.
 */
namespace PelviZa {
    public delegate void StringSetDelegate(string s);
}
