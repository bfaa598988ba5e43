/*
 * Holds a package name string and compares packages by their text. equals matches identical
 * strings, and isMoreSpecific tells whether this package extends another by prefix.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
    public class ClassPackage : global::java.lang.Object
    {
        public ClassPackage()
        {
            pkg = null;
        }

        public ClassPackage(string pkg)
        {
            this.pkg = pkg;
        }

        /// <summary>
        /// True only when this name is strictly longer and starts with the other's name, compared
        /// ordinally: "a.b.c" against "a.b" is true, "a.b" against "a.b" is false. The test works
        /// on characters, so "a.bc" also counts against "a.b". Both names must be non-null.
        /// </summary>
        public virtual bool isMoreSpecific(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.ClassPackage pkg2)
        {
            if (pkg.Length <= pkg2.getPackage().Length)
            {
                return false;
            }

            return string.CompareOrdinal(pkg, 0, pkg2.getPackage(), 0, pkg2.getPackage().Length) == 0;
        }

        public override bool equals(object pkg2)
        {
            if (pkg2 == null)
            {
                return false;
            }

            if (!(pkg2 is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.ClassPackage))
            {
                return false;
            }

            // This package must be non-null; equality depends on the package string only.
            return pkg.Equals(((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.ClassPackage)pkg2).getPackage());
        }

        public virtual string getPackage()
        {
            return pkg;
        }

        public virtual void setPackage(string pkg)
        {
            this.pkg = pkg;
        }

        private string pkg;
    }
}
