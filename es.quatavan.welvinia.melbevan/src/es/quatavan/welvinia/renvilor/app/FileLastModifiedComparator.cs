namespace es.quatavan.welvinia.renvilor.app
{
	/// <summary>
	/// Orders files by their last modification time, oldest first.
	/// </summary>
	public class FileLastModifiedComparator : java.lang.Object, java.util.Comparator
	{
		public virtual int compare(object o1, object o2)
		{
			long t1 = ((java.io.File) o1).lastModified();
			long t2 = ((java.io.File) o2).lastModified();
			return t1 < t2 ? -1 : (t1 == t2 ? 0 : 1);
		}
	}
}
