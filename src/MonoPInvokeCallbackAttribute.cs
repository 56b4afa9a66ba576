/*
 * Declares an attribute that takes a delegate type and marks methods that native code calls back
 * into; the constructor keeps nothing from its argument.
 */
using System;

/// <summary>
/// The class used to receive pointers to native callback functions
/// via reverse P/Invoke. For more information about this process, see:
/// http://www.mono-project.com/Interop_with _Native_Code
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{

    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
