/*
 * Declares a callback type that accepts one float and returns nothing.
 */
namespace PelviZa {
    public delegate void FloatSetDelegate(float f);
}
