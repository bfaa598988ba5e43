// Stand-in for the IKVM.Attributes metadata attributes (IKVM runtime) that 002's decompiled classes carry.
using System;

namespace IKVM.Attributes
{
    [Flags]
    public enum Modifiers : ushort
    {
        Public = 1, Private = 2, Protected = 4, Static = 8, Final = 0x10, Super = 0x20, Synchronized = 0x20,
        Volatile = 0x40, Bridge = 0x40, Transient = 0x80, VarArgs = 0x80, Native = 0x100, Interface = 0x200,
        Abstract = 0x400, Strictfp = 0x800, Synthetic = 0x1000, Annotation = 0x2000, Enum = 0x4000, Internal = 0x8000,
        AccessMask = Public | Private | Protected
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class LineNumberTableAttribute : Attribute
    {
        public LineNumberTableAttribute(ushort lineno) { }
        public LineNumberTableAttribute(params byte[] table) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ImplementsAttribute : Attribute
    {
        public ImplementsAttribute(string[] interfaces) { Interfaces = interfaces; }
        public string[] Interfaces { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class SignatureAttribute : Attribute { public SignatureAttribute(string signature) { } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ThrowsAttribute : Attribute
    {
        public ThrowsAttribute(params string[] classes) { }
        public ThrowsAttribute(params Type[] types) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class HideFromJavaAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class HideFromReflectionAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ModifiersAttribute : Attribute
    {
        public ModifiersAttribute(Modifiers modifiers) { Modifiers = modifiers; }
        public ModifiersAttribute(Modifiers modifiers, bool isEnum) { Modifiers = modifiers; }
        public Modifiers Modifiers { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class InnerClassAttribute : Attribute { public InnerClassAttribute(string innerClassName, Modifiers modifiers) { } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class SourceFileAttribute : Attribute { public SourceFileAttribute(string file) { } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class EnclosingMethodAttribute : Attribute { public EnclosingMethodAttribute(string className, string methodName, string signature) { } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class MethodParametersAttribute : Attribute
    {
        public MethodParametersAttribute(Modifiers[] modifiers) { }
        public MethodParametersAttribute(object[] modifiers) { }
    }
}
