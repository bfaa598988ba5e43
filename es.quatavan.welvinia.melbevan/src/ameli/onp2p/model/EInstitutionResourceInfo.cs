/*
 * Adds the path of the specification to the shared resource description and folds that path into
 * the hash.
 */
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.model
{
	public class EInstitutionResourceInfo : global::es.quatavan.welvinia.melbevan.ameli.onp2p.model.ResourceInfo
	{
		protected internal string specificationPath;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(54)]
		public EInstitutionResourceInfo()
		{
		}

		public virtual void setSpecificationPath(string specificationPath)
		{
			this.specificationPath = specificationPath;
		}

		public virtual string getSpecificationPath()
		{
			return this.specificationPath;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			45,
			135,
			104,
			177,
			135
		})]
		public override int calculateHashCode()
		{
			// Uses the same 37-based step as the base. With all base fields null and no tags the
			// base gives 629; a specificationPath of "a" (hash 97) makes 629 * 37 + 97 = 23370,
			// and a null path leaves 629.
			int num = base.calculateHashCode();
			if (this.specificationPath != null)
			{
				num = 37 * num + global::java.lang.String.instancehelper_hashCode(this.specificationPath);
			}
			this.hash = num;
			return num;
		}
	}
}
