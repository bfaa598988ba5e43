/*
 * Models a norm as a named, described item extended with a language string and a code string, both
 * optional. Every other constructor chains to the four-argument one, passing null for whatever is
 * left out. That constructor sets the two strings through the virtual setters. Equality requires
 * the inherited equality check to pass and then compares language and code null-safely. Hashing
 * and printing use the same parts in the same order.
 */
namespace es.quatavan.welvinia.melbevan.common.model.impl {

using System.Runtime.CompilerServices;

using IKVM.Attributes;

using es.quatavan.welvinia.melbevan.common.model;

using java.lang;

using java.util;

    [Implements(new string[]{ "es.quatavan.welvinia.melbevan.common.model.Norm" })]
    public class NormImpl : DefaultNamedAndDescribable, Norm {
      
      public virtual void setLanguage(string language) {
        this.language = language;
      }
      
      public virtual void setCode(string code) {
        this.code = code;
      }
      
      [LineNumberTable(new byte[]{
        160, 125, 136, 205
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public virtual bool equalsLanguage(Norm norm) {
        // A null language matches only a null language. Otherwise String equality decides, so the
        // comparison is case-sensitive.
        if (language == null) {
          return norm.getLanguage() == null;
        } else {
          return String.instancehelper_equals(language, norm.getLanguage());
        }
      }
      
      [LineNumberTable(new byte[]{
        160, 145, 136, 205
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public virtual bool equalsCode(Norm norm) {
        // Applies the same null-safe rule as for language, here to the code.
        if (code == null) {
          return norm.getCode() == null;
        } else {
          return String.instancehelper_equals(code, norm.getCode());
        }
      }
      protected internal string language;
      public virtual string getLanguage() {
        return language;
      }
      protected internal string code;
      public virtual string getCode() {
        return code;
      }
      
      [LineNumberTable(49)]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public NormImpl() : this(null, null, null, null) {
      }
      
      [LineNumberTable(60)]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public NormImpl(string name) : this(name, null, null, null) {
      }
      
      [LineNumberTable(72)]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public NormImpl(string name, string textDescription) : this(name, textDescription, null, null) {
      }
      
      [LineNumberTable(91)]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public NormImpl(string name, string textDescription, string language, string code) : base(name, textDescription) {
        // Assigned through the virtual setters after the base constructor has taken the name and
        // description.
        setLanguage(language);
        setCode(code);
      }
      
      [LineNumberTable(new byte[]{
        160, 97, 132, 130, 209, 103, 247, 69
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override bool equals(object @object) {
        if (this == @object) {
          return true;
        } else if (@object is Norm && base.equals(@object)) {
          Norm norm = (Norm) @object;
          return equalsLanguage(norm) && equalsCode(norm);
        } else {
          return false;
        }
      }
      
      [LineNumberTable(new byte[]{
        160, 167, 135, 101, 136, 174, 101, 136, 
        174
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override int hashCode() {
        // Starts from the inherited hash and folds in language, then code, with a multiplier of
        // 31. A null string adds nothing, so a norm with both strings null hashes to the base hash
        // times 961.
        int value = base.hashCode();
        value *= 31;
        if (language != null) {
          value += String.instancehelper_hashCode(language);
        }
        value *= 31;
        if (code != null) {
          value += String.instancehelper_hashCode(code);
        }
        return value;
      }
      
      [LineNumberTable(new byte[]{
        160, 190, 134, 108, 109, 108, 136, 173, 
        108, 136, 173, 108, 136, 173
      })]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string toString() {
        StringBuffer buffer = new StringBuffer();
        // Produces multi-line text with a tab-indented line for each of description, language and
        // code. A null field leaves its label with nothing after it, while the name is appended as
        // it is and shows "null" when missing.
        buffer.append("Norm '");
        buffer.append(name);
        buffer.append("':\n\t description:");
        if (textDescription != null) {
          buffer.append(textDescription);
        }
        buffer.append("\n\t language:");
        if (language != null) {
          buffer.append(language);
        }
        buffer.append("\n\t code:");
        if (code != null) {
          buffer.append(code);
        }
        return buffer.toString();
      }

      [HideFromJava]
      int global::System.IComparable.CompareTo(object a) {
        return this.compareTo(a);
      }
    }
}
