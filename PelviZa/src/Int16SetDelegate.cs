/*
 * Declares a callback type that accepts one short and returns nothing.
 */
namespace PelviZa {
    public delegate void Int16SetDelegate(short i);
}
