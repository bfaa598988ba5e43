using System;
using System.Collections.Generic;
using System.Linq;
using IKVM.Attributes;
using IKVM.Runtime;
using cli = System;

namespace es.quatavan.welvinia.melbevan.islander.verification
{
	using EIComponent = es.quatavan.welvinia.melbevan.common.model.EIComponent;
	
	using ArrayList = java.util.ArrayList;
	using List = java.util.List;
	
	/// <summary>
	/// This class contains the code that verifies the contents of an instance of the DialogicalFramework model. 
	/// It must be noted two kind of errors that can be detected: mismatching types and consistency in references. 
	/// The first ones refer to syntax errors, i.e.,using a String instead of a Boolean. The second kind of errors concerns to the contents of a model that can be verified at design-time.
	/// An example of this kind of errors is the reference to an inexisting operation in a dialogical framework.
	/// </summary>
	/// <seealso cref= VerificationMessage </seealso>
	public class DialogicalFrameworkV:EIComponentVerification
	{
		
		/// <summary>
		/// This method verifies the name of the roles of a dialogical framework.
		/// Should be defined all roles and the internal and external ones
		/// And the name of the roles should be correct.
		/// </summary>
		/// <returns> A list with message that could be triggered when verifying the roles of a dialogical framework. </returns>
		public virtual List checkRoles()
		{
			List res = new ArrayList();
			// The cast assumes the element was set to a DialogicalFramework; any other EIComponent
			// throws here, and a null element makes every check below fail on dereference.
			es.quatavan.welvinia.melbevan.common.model.DialogicalFramework df = (es.quatavan.welvinia.melbevan.common.model.DialogicalFramework) myElement;
			// The three framework-level checks run before the per-role loop, so their messages
			// always come first in the returned list.
			DialogicalFrameworkVM msg = definedRoles(df);
			if (msg != null)
				res.add(msg);
			msg = definedInternalRoles(df);
			if (msg != null)
				res.add(msg);
			msg = definedExternalRoles(df);
			if (msg != null)
				res.add(msg);

			// Unlike definedRoles, this null check keeps a framework with no role list from
			// failing here.
			List roles = df.getRoles();
			if (roles != null && !roles.isEmpty())
			{
				int roles_size = roles.size();
				// --- Iterate over the structure's roles to search an empty name
				for (int i = 0; i < roles_size; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.Role r = (es.quatavan.welvinia.melbevan.common.model.Role) roles.get(i);
					// Both name checks run for each role; a null name yields only the 208 message,
					// because roleHasCorrectName skips null names.
					msg = roleHasName(df, r);
					if (msg != null)
						res.add(msg);
					
					msg = roleHasCorrectName(df, r);
					if (msg != null)
						res.add(msg);
					
				}
			}
			return res;
		}
		
		/// <summary>
		/// This method verifies the name of the illocution particles of a dialogical framework.
		/// </summary>
		/// <returns> A list with message that could be triggered when verifying the illocution particles of a dialogical framework. </returns>
		public virtual List checkIllocutionParticles()
		{
			List res = new ArrayList();
			es.quatavan.welvinia.melbevan.common.model.DialogicalFramework df = (es.quatavan.welvinia.melbevan.common.model.DialogicalFramework) myElement;
			DialogicalFrameworkVM msg = definedIllocutionParticles(df);
			if (msg != null)
				res.add(msg);
			return res;
		}
		
		/// <summary>
		/// This method verifies the name of the ontology of a dialogical framework.
		/// </summary>
		/// <returns> A list with message that could be triggered when verifying the name of the ontology of a dialogical framework. </returns>
		public virtual List checkOntology()
		{
			List res = new ArrayList();
			es.quatavan.welvinia.melbevan.common.model.DialogicalFramework df = (es.quatavan.welvinia.melbevan.common.model.DialogicalFramework) myElement;
			// Both ontology checks may add a message; a missing ontology yields only 206, since
			// existingOntology returns null when there is no ontology.
			DialogicalFrameworkVM msg = definedOntology(df);
			if (msg != null)
				res.add(msg);
			msg = existingOntology(df);
			if (msg != null)
				res.add(msg);
			return res;
		}
		
		/// <summary>
		/// Mehtod that checks that there are some roles defined
		/// </summary>
		/// <param name="dialogicalFramework">Dialogical Framework to verify </param>
		/// <returns> DialogicalFrameworkVM message returned of the verification </returns>
		public virtual DialogicalFrameworkVM definedRoles(es.quatavan.welvinia.melbevan.common.model.DialogicalFramework dialogicalFramework)
		{
			// getRoles() must not return null here, otherwise this throws; the callers below guard
			// against null but this one does not.
			if (dialogicalFramework.getRoles().isEmpty())
			{
				DialogicalFrameworkVM msg = new DialogicalFrameworkVM(dialogicalFramework.getName(), 2, 202);
				return msg;
			}
			return null;
		}
		
		
		/// <summary>
		/// Returns a level 1 message with code 204 only when every role is external; an empty or
		/// null role list yields no message, leaving that case to definedRoles.
		/// </summary>
		public virtual DialogicalFrameworkVM definedInternalRoles(es.quatavan.welvinia.melbevan.common.model.DialogicalFramework dialogicalFramework)
		{
			List roles = dialogicalFramework.getRoles();
			if (roles == null || roles.isEmpty())
				return null;
			int roles_size = roles.size();
			// --- Iterate over the structure's roles to search an internal one
			for (int i = 0; i < roles_size; i++)
			{
				es.quatavan.welvinia.melbevan.common.model.Role role = (es.quatavan.welvinia.melbevan.common.model.Role) roles.get(i);
				// A single internal role is enough to pass, so the loop stops at the first one.
				if (!role.isExternal())
					return null;
			}
			return new DialogicalFrameworkVM(dialogicalFramework.getName(), 1, 204);
		}
		
		
		/// <summary>
		/// Mirror of definedInternalRoles: code 205 only when no role is external, and nothing for
		/// an empty or null list.
		/// </summary>
		public virtual DialogicalFrameworkVM definedExternalRoles(es.quatavan.welvinia.melbevan.common.model.DialogicalFramework dialogicalFramework)
		{
			List roles = dialogicalFramework.getRoles();
			if (roles == null || roles.isEmpty())
				return null;
			int roles_size = roles.size();
			// --- Iterate over the structure's roles to search an external one
			for (int i = 0; i < roles_size; i++)
			{
				es.quatavan.welvinia.melbevan.common.model.Role role = (es.quatavan.welvinia.melbevan.common.model.Role) roles.get(i);
				if (role.isExternal())
					return null;
			}
			return new DialogicalFrameworkVM(dialogicalFramework.getName(), 1, 205);
		}
		
		/// <summary>
		/// Mehtod that checks that a role has a name
		/// </summary>
		/// <param name="df">Dialogical Framework to verify </param>
		/// <param name="role">Role to verify </param>
		/// <returns> DialogicalFrameworkVM message returned of the verification </returns>
		public virtual DialogicalFrameworkVM roleHasName(es.quatavan.welvinia.melbevan.common.model.DialogicalFramework df, es.quatavan.welvinia.melbevan.common.model.Role role)
		{
			if (role.getName() == null)
			{
				DialogicalFrameworkVM msg = new DialogicalFrameworkVM(df.getName(), 2, 208);
				// The component is set to the role name, which is always null on this path.
				msg.setComponent(role.getName());
				return msg;
			}
			return null;
		}
		
		/// <summary>
		/// Mehtod that checks that a role has a correct name.
		/// </summary>
		/// <param name="df">Dialogical Framework to verify </param>
		/// <param name="role">Role to verify </param>
		/// <returns> DialogicalFrameworkVM message returned of the verification </returns>
		public virtual DialogicalFrameworkVM roleHasCorrectName(es.quatavan.welvinia.melbevan.common.model.DialogicalFramework df, es.quatavan.welvinia.melbevan.common.model.Role role)
		{
			// Null names are left to roleHasName so one unnamed role is not reported twice;
			// matches() applies Java regex semantics, so the whole name must match
			// CORRECT_NAME_REGEXP.
			if (role.getName() != null && !java.lang.String.instancehelper_matches(role.getName(), CORRECT_NAME_REGEXP))
			{
				DialogicalFrameworkVM msg = new DialogicalFrameworkVM(df.getName(), 2, 209);
				msg.setComponent(role.getName());
				msg.setRole(role.getName());
				return msg;
			}
			return null;
		}
		
		/// <summary>
		/// Mehtod that checks that there are some illocution particles defined
		/// </summary>
		/// <param name="dialogicalFramework">Dialogical Framework to verify </param>
		/// <returns> DialogicalFrameworkVM message returned of the verification </returns>
		public virtual DialogicalFrameworkVM definedIllocutionParticles(es.quatavan.welvinia.melbevan.common.model.DialogicalFramework dialogicalFramework)
		{
			// getParticles() must not return null here, or this throws.
			if (dialogicalFramework.getParticles().isEmpty())
			{
				DialogicalFrameworkVM msg = new DialogicalFrameworkVM(dialogicalFramework.getName(), 2, 203);
				return msg;
			}
			return null;
		}
		
		/// <summary>
		/// Mehtod that checks that there a Ontology is defined
		/// </summary>
		/// <param name="dialogicalFramework">Dialogical Framework to verify </param>
		/// <returns> DialogicalFrameworkVM message returned of the verification </returns>
		public virtual DialogicalFrameworkVM definedOntology(es.quatavan.welvinia.melbevan.common.model.DialogicalFramework dialogicalFramework)
		{
			if (dialogicalFramework.getOntology() == null)
			{
				DialogicalFrameworkVM msg = new DialogicalFrameworkVM(dialogicalFramework.getName(), 2, 206);
				return msg;
			}
			return null;
		}
		
		/// <summary>
		/// Mehtod that checks that the ontology becomes from the correct Institution ontology list
		/// </summary>
		/// <param name="dialogicalFramework">Dialogical Framework to verify </param>
		/// <returns> DialogicalFrameworkVM message returned of the verification </returns>
		public virtual DialogicalFrameworkVM existingOntology(es.quatavan.welvinia.melbevan.common.model.DialogicalFramework dialogicalFramework)
		{
			if (dialogicalFramework != null && dialogicalFramework.getOntology() != null)
			{
				es.quatavan.welvinia.melbevan.common.model.Ontology ontology = null;
				// With no institution set, the lookup is skipped and ontology stays null, so any
				// defined ontology is reported as 207.
				if (eInstitution != null)
					ontology = eInstitution.getOntology(dialogicalFramework.getOntology().getName());
				// Reference comparison: the framework's ontology must be the very object the
				// institution holds under that name; an equal but distinct instance, or a missing
				// one, is reported.
				if (dialogicalFramework.getOntology() != ontology)
				{
					DialogicalFrameworkVM msg = new DialogicalFrameworkVM(dialogicalFramework.getName(), 2, 207);
					// The message carries the name the institution knows, or null when the name
					// was not found.
					if (ontology != null)
						msg.setOntology(ontology.getName());
					else
						msg.setOntology(null);
					return msg;
				}
				return null;
			}
			return null;
		}
		
		public DialogicalFrameworkV()
		{
		}
		
		public DialogicalFrameworkV(es.quatavan.welvinia.melbevan.common.model.DialogicalFramework element) : base(element)
		{
		}
		
		/// <summary>
		/// Only this constructor supplies the institution that existingOntology needs to resolve
		/// ontologies.
		/// </summary>
		public DialogicalFrameworkV(es.quatavan.welvinia.melbevan.common.model.DialogicalFramework element, es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution eInstitution) : base(element, eInstitution)
		{
		}
		
		/// <summary>
		/// This method verifies the contents of an instance of the DialogicalFrameworkModel:
		/// its roles, its illocution particles and its ontology.
		/// </summary>
		/// <param name="messages"> the verification messages </param>
		public override void verify(List messages)
		{
			// Base verification runs first, so its messages precede role, particle and ontology
			// messages in the shared list.
			base.verify(messages);
			messages.addAll(checkRoles());
			messages.addAll(checkIllocutionParticles());
			messages.addAll(checkOntology());
		}
		
		
		public virtual void  setDialogicalFramework(es.quatavan.welvinia.melbevan.common.model.DialogicalFramework df)
		{
			// Rebinding lets one verifier instance be reused across frameworks while keeping the
			// same institution.
			setElement(df);
		}
	}
}
