/*
 * Declares a callback type that accepts one int and returns nothing.
 */
namespace PelviZa {
    public delegate void Int32SetDelegate(int i);
}
