// Part of the stand-in for the Visual J# runtime (vjslib).
using System;

namespace com.ms.vjsharp.cor
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class JavaFlagsAttribute : Attribute { public JavaFlagsAttribute(int flags) { Flags = flags; } public int Flags { get; } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class JavaThrownExceptionsAttribute : Attribute { public JavaThrownExceptionsAttribute(string list) { List = list; } public string List { get; } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class JavaInterfacesAttribute : Attribute { public JavaInterfacesAttribute(string list) { List = list; } public string List { get; } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class JavaInterfaceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class InnerAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class PInvokeHelperNameAttribute : Attribute { public PInvokeHelperNameAttribute(string name) { Name = name; } public string Name { get; } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class JavaComFlagsAttribute : Attribute { public JavaComFlagsAttribute(int flags) { Flags = flags; } public int Flags { get; } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class JavaComUnderlyingComInterfaceAttribute : Attribute { public JavaComUnderlyingComInterfaceAttribute(string name) { Name = name; } public string Name { get; } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class JavaStructAttribute : Attribute { public JavaStructAttribute(string helper) { Helper = helper; } public string Helper { get; } }
}
