/*
 * Keeps the EInstitution statuses belonging to one federation in a synchronized list and links the
 * federation to its platform. setEInstitutionNames reconciles that list against a set of names: it
 * keeps matching members, detaches dropped ones and creates statuses for new names. Lookups and
 * name snapshots lock the list so they see it whole.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy
{
	using ArrayList = java.util.ArrayList;
	using Arrays = java.util.Arrays;
	using Collections = java.util.Collections;
	using Iterator = java.util.Iterator;
	using List = java.util.List;

	public class FederationStatus : Status
	{
		protected internal java.util.List eInstitutions;
		protected internal PlatformStatus platform;
		public virtual PlatformStatus getPlatform()
		{
			return platform;
		}
		protected internal FederationStatus()
		{
			eInstitutions = Collections.synchronizedList(new ArrayList(0));
			platform = null;
		}
		public FederationStatus(string name, PlatformStatus platform) : this()
		{
			setName(name);
			this.platform = platform;
		}
		/// <summary>
		/// Returns the live synchronized list; callers iterating it must hold its lock themselves,
		/// as the other methods here do.
		/// </summary>
		public virtual List getEInstitutions()
		{
			return eInstitutions;
		}
		public virtual EInstitutionStatus getEInstitution(string name)
		{
			if (name == null || eInstitutions.isEmpty())
			{
				return null;
			}
			lock (eInstitutions)
			{
				int nrOfMembers = eInstitutions.size();
				for (int i = 0; i < nrOfMembers; i++)
				{
					EInstitutionStatus institution = (EInstitutionStatus)eInstitutions.get(i);
					if (name.Equals(institution.getName()))
					{
						return institution;
					}
				}
			}
			return null;
		}
		public virtual void setEInstitutionNames(string[] names)
		{
			List nameList;
			if (names == null || names.Length == 0)
			{
				nameList = Collections.EMPTY_LIST;
			}
			else
			{
				// The names are copied into a mutable list because matched names are removed from
				// it. Each existing member consumes one occurrence, so a duplicate name that is
				// left over creates an extra member.
				nameList = new ArrayList(Arrays.asList(names));
			}
			lock (eInstitutions)
			{
				Iterator eIter = eInstitutions.iterator();
				while (eIter.hasNext())
				{
					EInstitutionStatus eInstitution = (EInstitutionStatus)eIter.next();
					if (!(nameList.remove(eInstitution.getName())))
					{
						// Old member, must be removed.
						eIter.remove();
						// Detaching clears the dropped status's back-reference, so its federation,
						// platform and dummy name lookups then return null.
						eInstitution.setFederation(null);
					}
				}
				// Whatever names remain were unmatched. For example, members a and b with names b
				// and c removes a, keeps b and appends c.
				int nrOfNames = nameList.size();
				for (int i = 0; i < nrOfNames; i++)
				{
					EInstitutionStatus newMemberStatus = new EInstitutionStatus((string)nameList.get(i), this);
					eInstitutions.add(newMemberStatus);
				}
			}
		}
		public virtual string[] getEInstitutionNames()
		{
			lock (eInstitutions)
			{
				int nrOfMembers = eInstitutions.size();
				string[] names = new string[nrOfMembers];
				for (int i = 0; i < nrOfMembers; i++)
				{
					EInstitutionStatus member = (EInstitutionStatus)eInstitutions.get(i);
					names[i] = member.getName();
				}
				return names;
			}
		}
		public virtual void setPlatform(PlatformStatus platform)
		{
			this.platform = platform;
		}
	}
}
