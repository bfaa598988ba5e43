/*
 * Edits an ontology's set of types for the user interface. It creates types under generated names,
 * adds types built elsewhere, links and unlinks data types as parents and children, and removes
 * types. Each change goes to the shared ontology field first and is then reported through the
 * inherited elementAddedTo, elementModified or elementRemovedFrom calls. A change the ontology
 * rejects comes back as null or false, with no notification. The parent and child dialogs offer
 * only data types not already above or below the chosen one, found by walking the hierarchy both
 * ways. Removing a type also clears the type slots of the remaining types that pointed to it.
 */
namespace es.quatavan.welvinia.melbevan.islander.controllers {
    using Component = java.awt.Component;
    using Arrays = java.util.Arrays;
    using List = java.util.List;
    using Set = java.util.Set;
    using TreeSet = java.util.TreeSet;
    using HashSet = java.util.HashSet;
    
    using DataType = es.quatavan.welvinia.melbevan.common.model.DataType;
    using DataTypeElement = es.quatavan.welvinia.melbevan.common.model.DataTypeElement;
    using EnumerationType = es.quatavan.welvinia.melbevan.common.model.EnumerationType;
    using ExtendedType = es.quatavan.welvinia.melbevan.common.model.ExtendedType;
    using FunctionType = es.quatavan.welvinia.melbevan.common.model.FunctionType;
    using FunctionTypeArgument = es.quatavan.welvinia.melbevan.common.model.FunctionTypeArgument;
    using ListableType = es.quatavan.welvinia.melbevan.common.model.ListableType;
    using NamedType = es.quatavan.welvinia.melbevan.common.model.NamedType;
    using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;
    using TypeFactory = es.quatavan.welvinia.melbevan.common.model.TypeFactory;
    using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;
    using JOptionPane = javax.swing.JOptionPane;

    /// <summary>
    /// Holds one ontology and works on it through the inherited locale resources, buildName and
    /// change notifications, while the islander passed to the base supplies the type factory.
    /// </summary>
    public class OntologyController : DefaultIslanderController {
    
        /// <summary>
        /// Must be set before any add, remove or dialog method runs, since each one dereferences it
        /// directly; every method reads and changes this one instance.
        /// </summary>
        protected internal Ontology ontology;
    
        /// <summary>
        /// Uses the localized data type prefix, so the generated name follows the current locale's
        /// resources; the other no-argument creators below do the same with their own keys.
        /// </summary>
        public virtual DataType addNewDataType() {
            return addNewDataType(getLocaleResources().getValue("DATA_TYPE_PREFIX"));
        }
    
        public virtual FunctionType addNewFunctionType() {
            return addNewFunctionType(getLocaleResources().getValue("FUNCTION_TYPE_PREFIX"));
        }
    
        public virtual EnumerationType addNewEnumerationType() {
            return addNewEnumerationType(getLocaleResources().getValue("ENUMERATION_TYPE_PREFIX"));
        }
    
        public virtual ExtendedType addNewExtendedType() {
            return addNewExtendedType(getLocaleResources().getValue("EXTENDED_TYPE_PREFIX"));
        }
    
        /// <summary>
        /// Goes through the virtual setOntology, so an override in a subclass runs here, before
        /// that subclass's own constructor body.
        /// </summary>
        public OntologyController(Islander islander, Ontology ontology) : base(islander) {
            setOntology(ontology);
        }
    
        /// <summary>
        /// Replaces the target of all later calls; nothing here tells listeners about the switch.
        /// </summary>
        public virtual void setOntology(Ontology ontology) {
            this.ontology = ontology;
        }
    
        /// <summary>
        /// Builds a name from the current type list and the prefix, then has the factory create the
        /// type. Only if the ontology accepts it is the addition reported and the type returned; a
        /// rejected type yields null and no notification. The function, enumeration and extended
        /// variants below follow the same steps.
        /// </summary>
        public virtual DataType addNewDataType(string prefix) {
            List types = ontology.getTypes();
            string name = buildName(types, prefix);
            DataType dataType = getTypeFactory().buildDataType(name);
            if (ontology.addType(dataType)) {
                elementAddedTo(ontology, dataType);
                return dataType;
            } else {
                return null;
            }
        }
    
        /// <summary>Adds a type built in its editor dialog (null: the dialog was cancelled).</summary>
        public virtual NamedType addType(NamedType type) {
            // A rejected addition also returns null, so callers cannot tell it apart from a
            // cancelled dialog; listeners hear of the type only after the ontology has accepted
            // it.
            if (type == null || !ontology.addType(type)) {
                return null;
            }
            elementAddedTo(ontology, type);
            return type;
        }

        /// <summary>The first free type name of the prefix the key names.</summary>
        public virtual string buildTypeName(string prefixKey) {
            // Resolves the key through the locale resources the same way the no-argument addNew
            // methods do, then builds the name from the current type list.
            return buildName(ontology.getTypes(), getLocaleResources().getValue(prefixKey));
        }

        public virtual TypeFactory getTypeFactory() {
            // Fetched through the islander on each call rather than kept in this controller.
            return islander.getMELBEVANModelFactories().getTypeFactory();
        }
    
        public virtual FunctionType addNewFunctionType(string prefix) {
            List types = ontology.getTypes();
            string name = buildName(types, prefix);
            FunctionType functionType = getTypeFactory().buildFunctionType(name);
            if (ontology.addType(functionType)) {
                elementAddedTo(ontology, functionType);
                return functionType;
            } else {
                return null;
            }
        }
    
        public virtual EnumerationType addNewEnumerationType(string prefix) {
            List types = ontology.getTypes();
            string name = buildName(types, prefix);
            // The factory is given null as its second argument here and in the extended type
            // variant below.
            EnumerationType enumeratedType = getTypeFactory().buildEnumerationType(name, null);
            if (ontology.addType(enumeratedType)) {
                elementAddedTo(ontology, enumeratedType);
                return enumeratedType;
            } else {
                return null;
            }
        }
    
        public virtual ExtendedType addNewExtendedType(string prefix) {
            List types = ontology.getTypes();
            string name = buildName(types, prefix);
            ExtendedType extendedType = getTypeFactory().buildExtendedType(name, null);
            if (ontology.addType(extendedType)) {
                elementAddedTo(ontology, extendedType);
                return extendedType;
            } else {
                return null;
            }
        }
    
        /// <summary>
        /// Lists, sorted by name, the data types that could be linked to dataType as a new parent
        /// or child. That is every other DataType in the ontology, minus all of its ancestors and
        /// descendants found transitively. Leaving those out keeps a new link from closing a loop
        /// in the hierarchy or repeating an existing one. Example: with types A, B, C and D, where
        /// A is B's parent and B is C's parent, calling this for B leaves only D. Returns null
        /// rather than an empty array, and the dialog methods read null as nothing to offer.
        /// </summary>
        protected internal virtual string[] getNotReferencedDataTypeNamesOf(DataType dataType) {
            List types = ontology.getTypes();
            // Fewer than two types means no other type exists to offer; this count includes
            // non-data types as well.
            if (types == null || types.size() < 2) {
                return null;
            }
            // A TreeSet keeps the names unique and in natural string order, which becomes the
            // order of the dialog's choices.
            TreeSet names = new TreeSet();
            int count = types.size();
            for (int i = 0; i < count; i++) {
                NamedType type = (NamedType) types.get(i);
                if (type != dataType 
                        && type is DataType) {
                    names.add(type.getName());
                }
            }
            // Each walk gets its own visited set, so the starting type is entered in both. Both
            // sets are sized from the type count, which is at least two here, so each capacity is
            // at least one.
            removeAncestorsDataTypeNames(dataType, names, new HashSet(count - 1));
            removeDecendantsDataTypeNames(dataType, names, new HashSet(count - 1));
            // count is reused here for the number of names that survived both walks.
            count = names.size();
            if (count > 0) {
                // The iterator yields names in sorted order, filling the array that the dialogs
                // use as their option list.
                java.util.Iterator iterator = names.iterator();
                string[] ret = new string[count];
                for (int i = 0; i < count; i++) {
                    ret[i] = iterator.next() as string;
                }
                return ret;
            } else {
                return null;
            }
        }
    
        /// <summary>
        /// Removes from names every ancestor of type, depth first. The visited set is keyed by
        /// name, so a type reached by two paths, or through a loop, is expanded only once and the
        /// recursion ends.
        /// </summary>
        private void removeAncestorsDataTypeNames(DataType type, TreeSet names, Set visitedSet) {
            string name = type.getName();
            if (visitedSet.add(name)) {
                List parentTypes = type.getParents();
                if (parentTypes != null) {
                    int parentCount = parentTypes.size();
                    for (int i = 0; i < parentCount; i++) {
                        DataType parentType = (DataType) parentTypes.get(i);
                        string parentName = parentType.getName();
                        // Removing a name that is no longer in the set does nothing, so an
                        // ancestor shared by two parents causes no trouble.
                        names.remove(parentName);
                        removeAncestorsDataTypeNames(parentType, names, visitedSet);
                    }
                }
            }
        }
    
        /// <summary>
        /// Mirrors the ancestor walk over getChildren, removing every descendant's name with the
        /// same name-keyed visited set to stop repeats and loops.
        /// </summary>
        private void removeDecendantsDataTypeNames(DataType type, TreeSet names, Set visitedSet) {
            string name = type.getName();
            if (visitedSet.add(name)) {
                List childTypes = type.getChildren();
                if (childTypes != null) {
                    int childCount = childTypes.size();
                    for (int i = 0; i < childCount; i++) {
                        DataType childType = (DataType) childTypes.get(i);
                        string childName = childType.getName();
                        names.remove(childName);
                        removeDecendantsDataTypeNames(childType, names, visitedSet);
                    }
                }
            }
        }
    
        /// <summary>
        /// Clears each slot of type that holds typeRef, compared by reference, by setting it to
        /// null; the slot itself stays. The casts choose the more specific overloads below by
        /// static type, so these calls do not recurse into this method. Only the first matching
        /// kind, in the order DataType, FunctionType, EnumerationType, ListableType, is handled,
        /// and other kinds are left untouched.
        /// </summary>
        protected internal virtual void removeReferenceOf(NamedType typeRef, NamedType type) {
            if (type is DataType) {
                DataType dataType = (DataType) type;
                removeReferenceOf(typeRef, dataType);
            } else if (type is FunctionType) {
                FunctionType functionType = (FunctionType) type;
                removeReferenceOf(typeRef, functionType);
            } else if (type is EnumerationType) {
                EnumerationType enumeratedType = (EnumerationType) type;
                if (enumeratedType.getType() == typeRef) {
                    enumeratedType.setType(null);
                }
            } else if (type is ListableType) {
                ListableType listableType = (ListableType) type;
                if (listableType.getType() == typeRef) {
                    listableType.setType(null);
                }
            }
        }
    
        protected internal virtual void removeReferenceOf(NamedType typeRef, DataType dataType) {
            // Elements keep their place in the list with a null type; none are removed, so the
            // loop count taken before the loop stays valid.
            List elements = dataType.getElements();
            if (elements != null) {
                int count = elements.size();
                for (int i = 0; i < count; i++) {
                    DataTypeElement element = (DataTypeElement) elements.get(i);
                    if (element.getType() == typeRef) {
                        element.setType(null);
                    }
                }
            }
        }
    
        /// <summary>
        /// Clears matching argument types first and then the return type, so a function that both
        /// takes and returns typeRef loses both.
        /// </summary>
        protected internal virtual void removeReferenceOf(NamedType typeRef, FunctionType functionType) {
            List arguments = functionType.getArguments();
            if (arguments != null) {
                int count = arguments.size();
                for (int i = 0; i < count; i++) {
                    FunctionTypeArgument argument = (FunctionTypeArgument) arguments.get(i);
                    if (argument.getType() == typeRef) {
                        argument.setType(null);
                    }
                }
            }
            if (functionType.getReturnType() == typeRef) {
                functionType.setReturnType(null);
            }
        }
    
        public virtual Ontology getOntology() {
            return ontology;
        }
    
        /// <summary>
        /// addNewDataType has already added the new type and reported it; this step links it under
        /// parent and reports the parent as modified.
        /// </summary>
        public virtual DataType addNewChildTo(DataType parent) {
            DataType type = addNewDataType();
            parent.addChild(type);
            elementModified(ontology, parent);
            return type;
        }
    
        /// <summary>
        /// The new type becomes the parent here, so it is the one reported as modified, after
        /// addNewDataType has reported its addition.
        /// </summary>
        public virtual DataType addNewParentTo(DataType child) {
            DataType type = addNewDataType();
            type.addChild(child);
            elementModified(ontology, type);
            return type;
        }
    
        /// <summary>
        /// Offers the data types that are neither ancestors nor descendants of child. Choosing one
        /// makes it a parent of child and returns it. When there is nothing to offer, an error
        /// message is shown instead, and cancelling returns null.
        /// </summary>
        public virtual DataType showAddParentDataTypeFor(Component parentComponent, DataType child) {
            DoubleResourceBundle resources = getLocaleResources();
            string[] messageArguments = { child.getName() };
            string[] options = getNotReferencedDataTypeNamesOf(child);
            if (options == null) {
                JOptionPane.showMessageDialog(parentComponent
                                              ,resources.getValue("NO_PARENT_DATA_TYPE_TO_ADD_MESSAGE"
                                                                  ,messageArguments)
                                              ,resources.getValue("NO_PARENT_DATA_TYPE_TO_ADD_MESSAGE_TITLE")
                                              ,JOptionPane.ERROR_MESSAGE);
                return null;
            } else {
                // Given an array of selection values, showInputDialog shows a choice list and
                // returns the chosen entry, or null when the user cancels or closes the dialog.
                string selectedValue = (string) JOptionPane.showInputDialog(parentComponent
                                                                            ,resources.getValue("ADD_PARENT_DATA_TYPE_QUESTION"
                                                                                                ,messageArguments)
                                                                            ,resources.getValue("ADD_PARENT_DATA_TYPE_QUESTION_TITLE")
                                                                            ,JOptionPane.PLAIN_MESSAGE
                                                                            ,null
                                                                            ,options
                                                                            ,"");
                if (selectedValue != null) {
                    // The chosen name came from a DataType in the offered list, so the lookup is
                    // cast back to DataType. The link is stored through the parent's addChild, and
                    // the parent is what gets reported as modified.
                    DataType parent = (DataType) ontology.getTypeByName(selectedValue);
                    parent.addChild(child);
                    elementModified(ontology, parent);
                    return parent;
                }
                return null;
            }
        }
    
        /// <summary>
        /// Same flow as the parent dialog with the roles swapped: the chosen type is added under
        /// parent and returned, and parent is reported as modified.
        /// </summary>
        public virtual DataType showAddChildDataTypeFor(Component parentComponent, DataType parent) {
            DoubleResourceBundle resources = getLocaleResources();
            string[] messageArguments = { parent.getName() };
            string[] options = getNotReferencedDataTypeNamesOf(parent);
            if (options == null) {
                JOptionPane.showMessageDialog(parentComponent
                                              ,resources.getValue("NO_CHILD_DATA_TYPE_TO_ADD_MESSAGE"
                                                                  ,messageArguments)
                                              ,resources.getValue("NO_CHILD_DATA_TYPE_TO_ADD_MESSAGE_TITLE")
                                              ,JOptionPane.ERROR_MESSAGE);
                return null;
            } else {
                string selectedValue = (string) JOptionPane.showInputDialog(parentComponent
                                                                            ,resources.getValue("ADD_CHILD_DATA_TYPE_QUESTION"
                                                                                                ,messageArguments)
                                                                            ,resources.getValue("ADD_CHILD_DATA_TYPE_QUESTION_TITLE")
                                                                            ,JOptionPane.PLAIN_MESSAGE
                                                                            ,null
                                                                            ,options
                                                                            ,"");
                if (selectedValue != null) {
                    DataType child = (DataType) ontology.getTypeByName(selectedValue);
                    parent.addChild(child);
                    elementModified(ontology, parent);
                    return child;
                }
                return null;
            }
        }
    
        /// <summary>
        /// Offers only child's direct parents, sorted with Arrays.sort to match the ordering of the
        /// add dialogs; the chosen parent drops child and is returned.
        /// </summary>
        public virtual DataType showRemoveParentDataTypeFrom(Component parentComponent, DataType child) {
            DoubleResourceBundle resources = getLocaleResources();
            string[] messageArguments = { child.getName() };
            List parentTypes = child.getParents();
            if (parentTypes == null || parentTypes.isEmpty()) {
                JOptionPane.showMessageDialog(parentComponent
                                              ,resources.getValue("NO_PARENT_DATA_TYPE_TO_REMOVE_MESSAGE"
                                                                  ,messageArguments)
                                              ,resources.getValue("NO_PARENT_DATA_TYPE_TO_REMOVE_MESSAGE_TITLE")
                                              ,JOptionPane.ERROR_MESSAGE);
                return null;
            } else {
                int parentCount = parentTypes.size();
                string[] options = new string[parentCount];
                for (int i = 0; i < parentCount; i++) {
                    DataType parentType = (DataType) parentTypes.get(i);
                    options[i] = parentType.getName();
                }
                Arrays.sort(options);
                string selectedValue = (string) JOptionPane.showInputDialog(parentComponent
                                                                            ,resources.getValue("REMOVE_PARENT_DATA_TYPE_QUESTION"
                                                                                                ,messageArguments)
                                                                            ,resources.getValue("REMOVE_PARENT_DATA_TYPE_QUESTION_TITLE")
                                                                            ,JOptionPane.PLAIN_MESSAGE
                                                                            ,null
                                                                            ,options
                                                                            ,"");
                if (selectedValue != null) {
                    DataType parent = (DataType) ontology.getTypeByName(selectedValue);
                    parent.removeChild(child);
                    elementModified(ontology, parent);
                    return parent;
                }
                return null;
            }
        }
    
        /// <summary>
        /// Counterpart for children: lists parent's direct children, sorted, and removes the chosen
        /// one from parent before returning it, with parent reported as modified.
        /// </summary>
        public virtual DataType showRemoveChildDataTypeFrom(Component parentComponent, DataType parent) {
            DoubleResourceBundle resources = getLocaleResources();
            string[] messageArguments = { parent.getName() };
            List childTypes = parent.getChildren();
            if (childTypes == null || childTypes.isEmpty()) {
                JOptionPane.showMessageDialog(parentComponent
                                              ,resources.getValue("NO_CHILD_DATA_TYPE_TO_REMOVE_MESSAGE"
                                                                  ,messageArguments)
                                              ,resources.getValue("NO_CHILD_DATA_TYPE_TO_REMOVE_MESSAGE_TITLE")
                                              ,JOptionPane.ERROR_MESSAGE);
                return null;
            } else {
                int childCount = childTypes.size();
                string[] options = new string[childCount];
                for (int i = 0; i < childCount; i++) {
                    DataType childType = (DataType) childTypes.get(i);
                    options[i] = childType.getName();
                }
                Arrays.sort(options);
                string selectedValue = (string) JOptionPane.showInputDialog(parentComponent
                                                                            ,resources.getValue("REMOVE_CHILD_DATA_TYPE_QUESTION"
                                                                                                ,messageArguments)
                                                                            ,resources.getValue("REMOVE_CHILD_DATA_TYPE_QUESTION_TITLE")
                                                                            ,JOptionPane.PLAIN_MESSAGE
                                                                            ,null
                                                                            ,options
                                                                            ,"");
                if (selectedValue != null) {
                    DataType child = (DataType) ontology.getTypeByName(selectedValue);
                    parent.removeChild(child);
                    elementModified(ontology, parent);
                    return child;
                }
                return null;
            }
        }
    
    
        /// <summary>
        /// Returns false, with nothing else changed, when the ontology refuses the removal.
        /// Otherwise a removed data type is cut from its parents and children, each type still in
        /// the list has its references to it cleared, and only then are listeners told of the
        /// removal.
        /// </summary>
        public virtual bool removeType(NamedType namedType) {
            if (!ontology.removeType(namedType)) {
                return false;
            }
            if (namedType is DataType) {
                DataType dataType = (DataType) namedType;
                dataType.removeAllParents();
                dataType.removeAllChildren();
            }
            List types = ontology.getTypes();
            int count = types.size();
            // Each listed type is checked against the removed one by reference, and a type that
            // holds it in several slots has all of them cleared.
            for (int i = 0; i < count; i++) {
                NamedType type = (NamedType) types.get(i);
                removeReferenceOf(namedType, type);
            }
            elementRemovedFrom(ontology, namedType);
            return true;
        }
    
    }
}
