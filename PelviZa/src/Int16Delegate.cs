/*
 * Declares a parameterless callback type whose result is a 16-bit signed integer.
 */
namespace PelviZa {
    public delegate short Int16Delegate();
}
