using javax.swing;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.islander.controllers
{
	using EIGraphComponent = es.quatavan.welvinia.melbevan.islander.EIGraphComponent;
	using Islander = es.quatavan.welvinia.melbevan.islander.Islander;
	using Named = es.quatavan.welvinia.melbevan.common.model.Named;

/// <summary>
/// Asset-Islander Default Controller.
/// 
/// This is the EIslander controller who deals with user commands. 
/// In this implementation all updates to the controller are propagated to      
/// the views on a single threat on a swingUtilities invokeLater.
/// </summary>
public class DefaultIslanderController : java.lang.Object
	{
	protected internal Islander islander;

	/// <summary>
	/// Runs on the interface thread only, through ElementModifiedTask. a is the parent, b the
	/// modified element.
	/// </summary>
	internal void elementModifiedThreadSave(object a, object b)
	{
		this.islander.getTreeModelView().updated(a);
		if (b is EIGraphComponent)
		{
			EIGraphComponent eig = (EIGraphComponent)b;
			this.islander.getGraphPane().upDateTabTitle(eig);
		}
		if (a is EIGraphComponent)
		{
			EIGraphComponent eig = (EIGraphComponent)a;
			this.islander.getGraphPane().elementModified(eig, b);
		}
		// Selection moves to the modified element only when it is not already selected and its
		// parent is the selected parent.
		if (this.islander.getSelectedElement() != b && this.islander.getSelectedParentElement() == a)
		{
			this.islander.setSelectedElement(a, b);
		}
		this.islander.modified();
	}

	internal void elementRemovedThreadSave(object a, object b)
	{
		this.islander.getTreeModelView().updated(a);
		if (b is EIGraphComponent)
		{
			EIGraphComponent eig = (EIGraphComponent)b;
			this.islander.getGraphPane().hideGraph(eig);
		}
		// A removed element that was selected would leave the selection pointing at nothing, so
		// the selection falls back to the parent.
		if (this.islander.getSelectedElement() == b)
		{
			this.islander.setSelectedElement(a);
		}
		this.islander.modified();
	}

	internal void elementAddedThreadSave(object a, object b)
	{
		this.islander.getTreeModelView().updated(a);
		if (this.islander.getSelectedParentElement() == a)
		{
			this.islander.setSelectedElement(a, b);
		}
		this.islander.modified();
	}

	/// <summary>
	///Default Controller constructor.
	///</summary>
	///<param name="islander"> the main master islander object</param>
	protected internal DefaultIslanderController(Islander islander)
	{
		this.islander = islander;
	}

	/// <summary>
	///* Build a name.
	///<para>
	///Takes a list of Named objects and a prefix for a new name. If a Named element
	///has the prefix as name then add a sulfix and try again, untill the
	///built name does not match any of the givens
	///
	///</para>
	///</summary>
	///<param name="components"> A list of Named components </param>
	///<param name="prefix"> prefix for the built name</param>
	protected internal virtual string buildName(java.util.List components, string prefix)
	{
		// Duplicate and null names collapse in the set. Every component must be Named, or the cast
		// throws.
		java.util.HashSet prevNames = new java.util.HashSet();
		int componentsLength = components.size();

		for (int index = 0;index < componentsLength;index++)
		{
			prevNames.add(((Named)components.get(index)).getName());
		}
		// The bare prefix is used when it is free, even for an empty list. Example: names {"a",
		// "a_0"} with prefix "a" give "a_1".
		if (!prevNames.contains(prefix))
		{
			return prefix;
		}
		// Suffixes are tried from 0 upward, so the first unused "prefix_i" is returned. The
		// exception below is reached only if every suffix is taken.
		for (long i = 0;i < long.MaxValue;i++)
		{
			string aux = (new java.lang.StringBuilder()).append(prefix).append("_").append(java.lang.@String.valueOf(i)).toString();
			if (!prevNames.contains(aux))
			{
				return aux;
			}
		}
		throw new java.lang.IllegalStateException((new java.lang.StringBuilder()).append("Can not obtain a valid name that starts with '").append(prefix).append("'.").toString());
	}

	protected internal virtual void elementAddedTo(object parent, object element)
	{
		// Queued with invokeLater, so the views update on the interface thread, after the caller
		// returns, in the order the calls were made.
		SwingUtilities.invokeLater(new ElementAddedTask(this, parent, element));
	}

	protected internal virtual void elementRemovedFrom(object parent, object element)
	{
		SwingUtilities.invokeLater(new ElementRemovedTask(this, parent, element));
	}

	protected internal virtual void elementModified(object parent, object element)
	{
		SwingUtilities.invokeLater(new ElementModifiedTask(this, parent, element));
	}

	/// <summary>
	///* Gets a resource file for the current locale. If there is no defined language
	///then returns the default resource file.
	///</summary>
	protected internal virtual DoubleResourceBundle getLocaleResources()
	{
		java.util.Locale defaultLocale = java.util.Locale.getDefault();
		if (defaultLocale != null && defaultLocale.getLanguage() != null)
		{
			// The locale is cut down to its language alone, dropping any country or variant, so
			// one bundle serves every region of a language.
			defaultLocale = new java.util.Locale(defaultLocale.getLanguage());
			try
			{
					return new DoubleResourceBundle(getClass(), defaultLocale);
			}
			catch (java.util.MissingResourceException)
			{
			}
		}
		return new DoubleResourceBundle(getClass());
	}
}
}
