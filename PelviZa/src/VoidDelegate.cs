/*
 * Declares a callback type with no parameters and no return value.
 */
namespace PelviZa {
    public delegate void VoidDelegate();
}
