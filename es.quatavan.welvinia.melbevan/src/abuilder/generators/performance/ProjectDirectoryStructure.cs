/*
 * Models a project's directory layout: a root with doc, src, bin and etc subdirectories, plus a
 * cache of package directories under src. The directories come from explicit names in a
 * constructor, from property-bundle keys through setDefaultDirectories, or from the individual
 * setters. mkdirs creates the five directories in turn. createPackageDirectory builds and caches a
 * package directory below src, while getPackagePath only reads that cache and drops entries whose
 * directory has vanished. Equality and hash code use the five directories but ignore the package
 * cache.
 */
using java.io;
using java.lang;
using java.util;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance {
    public  class ProjectDirectoryStructure : Object {
        
        protected internal File root;
        
        protected internal File doc;

        protected internal File src;

        protected internal File bin;

        protected internal File etc;

        /// <summary>
        /// Maps package ids to directories under src; entries are added only by
        /// createPackageDirectory and removed only by getPackagePath when stale.
        /// </summary>
        protected internal Hashtable packages;

        /// <summary>
        /// Bundle looked up for this class; setDefaultDirectories reads the subdirectory names from
        /// it.
        /// </summary>
        protected internal es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties;

        public virtual File getRoot() {
            return this.root;
        }

        /// <summary>
        /// Chaining to the no-argument constructor first matters because setDefaultDirectories
        /// reads from the bundle that constructor creates.
        /// </summary>
        public ProjectDirectoryStructure(string root) : this() {
            setDefaultDirectories(new File(root));
        }

        public ProjectDirectoryStructure() {
            this.root = null;
            this.doc = null;
            this.src = null;
            this.bin = null;
            this.etc = null;
            this.packages = new Hashtable(10);
            this.properties = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.@internal.ClassLiteral<ProjectDirectoryStructure>.Value);
        }

        /// <summary>
        /// Each subdirectory is resolved relative to the given root, using the name stored under
        /// its bundle key.
        /// </summary>
        public virtual void setDefaultDirectories(File root) {
            this.root = root;
            this.doc = new File(this.root, this.properties.getValue("DOC_DIR"));
            this.src = new File(this.root, this.properties.getValue("SRC_DIR"));
            this.bin = new File(this.root, this.properties.getValue("BIN_DIR"));
            this.etc = new File(this.root, this.properties.getValue("ETC_DIR"));
        }

        /// <summary>
        /// Null-tolerant comparison: two nulls count as equal, null against non-null as unequal,
        /// otherwise the values' own equals decides.
        /// </summary>
        protected internal virtual bool equals(object myProperty, object otherProperty) {
            if ((myProperty != null && !Object.instancehelper_equals(myProperty, otherProperty)) || (myProperty == null && otherProperty != null)) {
                return false;
            }
            return true;
        }

        public virtual File getSrc() {
            return this.src;
        }

        public virtual File getDoc() {
            return this.doc;
        }

        public virtual File getBin() {
            return this.bin;
        }

        public virtual File getEtc() {
            return this.etc;
        }

        /// <summary>
        /// Folds one field into a running hash by adding its hash code when non-null and then
        /// multiplying by 31; for example, partialHash 1 with a null field gives 31.
        /// </summary>
        protected internal virtual int hashCode(int partialHash, object myProperty) {
            if (myProperty != null) {
                partialHash += Object.instancehelper_hashCode(myProperty);
            }
            return partialHash * 31;
        }

        /// <summary>
        /// The four names are taken relative to root, and the bundle is not consulted.
        /// </summary>
        public ProjectDirectoryStructure(string root, string src, string doc, string bin, string etc) : this() {
            this.root = new File(root);
            this.doc = new File(this.root, doc);
            this.src = new File(this.root, src);
            this.bin = new File(this.root, bin);
            this.etc = new File(this.root, etc);
        }

        /// <summary>
        /// Only root changes; doc, src, bin and etc keep their earlier paths.
        /// </summary>
        public virtual void setRoot(File root) {
            this.root = root;
        }

        public virtual void setDoc(File doc) {
            this.doc = doc;
        }

        public virtual void setSrc(File src) {
            this.src = src;
        }

        public virtual void setBin(File bin) {
            this.bin = bin;
        }

        public virtual void setEtc(File etc) {
            this.etc = etc;
        }

        /// <summary>
        /// Fails when any directory is unset. The checks short-circuit, so the first directory that
        /// neither exists nor can be made stops the rest from being attempted. A SecurityException
        /// also yields false.
        /// </summary>
        public virtual bool mkdirs() {
            if (this.root == null || this.doc == null || this.src == null || this.bin == null || this.etc == null) {
                return false;
            }
            try {
                return (this.root.exists() || this.root.mkdirs())
                    && (this.doc.exists() || this.doc.mkdirs())
                    && (this.src.exists() || this.src.mkdirs())
                    && (this.bin.exists() || this.bin.mkdirs())
                    && (this.etc.exists() || this.etc.mkdirs());
            }
            catch (SecurityException) {
                return false;
            }
        }

        /// <summary>
        /// A cached directory is reused only while it still exists; otherwise the path is rebuilt
        /// under src. Null id, failed creation or a SecurityException all give null and leave the
        /// cache unchanged.
        /// </summary>
        public virtual File createPackageDirectory(string packageId) {
            if (packageId == null) {
                return null;
            }
            File directory = (File)this.packages.get(packageId);
            if (directory == null || !directory.exists()) {
                try {
                    directory = new File(this.src, Files.packageToFile(packageId));
                    if (directory.exists() || directory.mkdirs()) {
                        this.packages.put(packageId, directory);
                        return directory;
                    }
                    return null;
                }
                catch (SecurityException) {
                    return null;
                }
            }
            return directory;
        }

        /// <summary>
        /// A null id yields src itself. An unknown id gives null, and so does a cached directory
        /// that no longer exists, which is also evicted; nothing is created here.
        /// </summary>
        public virtual File getPackagePath(string packageId) {
            if (packageId == null) {
                return this.src;
            }
            File directory = (File)this.packages.get(packageId);
            if (directory != null && !directory.exists()) {
                this.packages.remove(packageId);
                return null;
            }
            return directory;
        }

        /// <summary>
        /// Returns the live table, so changes made by a caller alter the cache.
        /// </summary>
        public virtual Hashtable getPackages() {
            return this.packages;
        }

        /// <summary>
        /// Compares the five directories through the null-tolerant helper; the package cache plays
        /// no part.
        /// </summary>
        public override bool equals(object obj) {
            if (obj == null || !(obj is ProjectDirectoryStructure)) {
                return false;
            }
            ProjectDirectoryStructure other = (ProjectDirectoryStructure)obj;
            if (!equals(this.root, other.getRoot()) || !equals(this.src, other.getSrc()) || !equals(this.doc, other.getDoc()) || !equals(this.bin, other.getBin()) || !equals(this.etc, other.getEtc())) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts at 1 and folds the fields in a fixed order; with all five null the result is 31
        /// to the fifth power.
        /// </summary>
        public override int hashCode() {
            int hash = 1;
            hash = this.hashCode(hash, this.root);
            hash = this.hashCode(hash, this.doc);
            hash = this.hashCode(hash, this.src);
            hash = this.hashCode(hash, this.bin);
            hash = this.hashCode(hash, this.etc);
            return hash;
        }

        public override string toString() {
            return new StringBuilder().append("ProjectDirectoryStructure(root:").append(this.root).append(", doc:").append(this.doc).append(", src:").append(this.src).append(", etc:").append(this.etc).append(", bin:").append(this.bin).append(", packages:").append(this.packages).append(")").toString();
        }
    }
}
