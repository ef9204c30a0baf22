/*
 * Declares a parameterless callback type that produces a string result.
 */
namespace PelviZa {
    public delegate string StringDelegate();
}
