/*
 * Declares a parameterless callback type whose result is a 32-bit signed integer.
 */
namespace PelviZa {
    public delegate int Int32Delegate();
}
