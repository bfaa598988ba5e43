// Stand-in for the IKVM.Attributes metadata attributes (IKVM runtime) that 002's decompiled classes carry.
using System;

namespace IKVM.Attributes
{
    [Flags]
    public enum Modifiers : ushort
    {
        Public = 1, Private = 2, Protected = 4, Static = 8, Final = 0x10, Super = 0x20, Synchronized = 0x20,
        Bridge = 0x40, Abstract = 0x400, Synthetic = 0x1000, Internal = 0x8000
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class LineNumberTableAttribute : Attribute
    {
        /// <summary>
        /// The constructors here ignore their arguments, so no line table, signature, source file
        /// or thrown classes are kept, while IKVM's attributes keep them.
        /// </summary>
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
        public Modifiers Modifiers { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class InnerClassAttribute : Attribute { public InnerClassAttribute(string innerClassName, Modifiers modifiers) { } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class SourceFileAttribute : Attribute { public SourceFileAttribute(string file) { } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class EnclosingMethodAttribute : Attribute { public EnclosingMethodAttribute(string className, string methodName, string signature) { } }
}
