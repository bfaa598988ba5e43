/*
 * Draws each row of the project tree. It unwraps a DefaultMutableTreeNode to its user object,
 * shows that object's name when it is Named, and picks an icon by testing the object's model type
 * in a fixed order. Icons are fetched once in the constructor and kept in fields. One component is
 * reconfigured and returned for every row, so each call resets the font before it may make it
 * bold. The first matching type test wins, and an object that matches none keeps the default icon
 * set by the base renderer.
 */
namespace es.quatavan.welvinia.melbevan.islander.gui
{
	using java.awt;
	using javax.swing;
	using javax.swing.tree;
	using PerformativeStructure = es.quatavan.welvinia.melbevan.common.model.PerformativeStructure;
	using IllocutionScheme = es.quatavan.welvinia.melbevan.common.model.IllocutionScheme;
	using DataType = es.quatavan.welvinia.melbevan.common.model.DataType;
	using DialogicalFramework = es.quatavan.welvinia.melbevan.common.model.DialogicalFramework;
	using ElectronicInstitution = es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution;
	using FinalNode = es.quatavan.welvinia.melbevan.common.model.FinalNode;
	using FunctionType = es.quatavan.welvinia.melbevan.common.model.FunctionType;
	using InitialNode = es.quatavan.welvinia.melbevan.common.model.InitialNode;
	using MultipleProtocolNode = es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode;
	using Named = es.quatavan.welvinia.melbevan.common.model.Named;
	using NamedType = es.quatavan.welvinia.melbevan.common.model.NamedType;
	using Norm = es.quatavan.welvinia.melbevan.common.model.Norm;
	using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;
	using Role = es.quatavan.welvinia.melbevan.common.model.Role;
	using RoleRelation = es.quatavan.welvinia.melbevan.common.model.RoleRelation;
	using SceneArc = es.quatavan.welvinia.melbevan.common.model.SceneArc;
	using ProtocolToTransitionArc = es.quatavan.welvinia.melbevan.common.model.ProtocolToTransitionArc;
	using SceneState = es.quatavan.welvinia.melbevan.common.model.SceneState;
	using SceneType = es.quatavan.welvinia.melbevan.common.model.SceneType;
	using TransitionNode = es.quatavan.welvinia.melbevan.common.model.TransitionNode;
	using TransitionToProtocolArc = es.quatavan.welvinia.melbevan.common.model.TransitionToProtocolArc;
	using Type = es.quatavan.welvinia.melbevan.common.model.Type;
	using World = es.quatavan.welvinia.melbevan.common.model.World;
	
	/// <summary> 
	/// We indicate that we are defining our own renderer to show text and icons in an specialized way 
	/// for the MELBEVAN project. 
	/// </summary>
	[System.Serializable]
	public class ProjectStructureTreeCellRenderer:DefaultTreeCellRenderer
	{
		/// <summary>
		/// Icons are fetched once per renderer and reused for every row instead of being loaded
		/// while painting.
		/// </summary>
		private ImageIcon sceneIcon;
		private ImageIcon eInstitutionIcon;
		private ImageIcon perfStructureIcon;
		private ImageIcon roleIcon;
		private ImageIcon roleRelationIcon;
		private ImageIcon stateIcon;
		private ImageIcon stateArcIcon;
		private ImageIcon frameworkIcon;
		private ImageIcon ontologyIcon;
		private ImageIcon innerTransitionIcon;
		private ImageIcon sceneToTransitionIcon;
		private ImageIcon transitionToSceneIcon;
		private ImageIcon illocutionSchemeIcon;
		private ImageIcon normIcon;
		private ImageIcon functionDefIcon;
		private ImageIcon typeDefIcon;
		private ImageIcon datatypeDefIcon;
		private ImageIcon multipleProtocolNodeIcon;
		private ImageIcon rootSceneTypeIcon;
		private ImageIcon outputSceneTypeIcon;
		private ImageIcon rootStateIcon;
		private ImageIcon outputStateIcon;
		private ImageIcon internalRoleIcon;
		private ImageIcon externalRoleIcon;
		private ImageIcon innerAndTransitionIcon;
		private ImageIcon innerOrTransitionIcon;
		private ImageIcon innerOrXTransitionIcon;
		private ImageIcon worldIcon;
		
		public ProjectStructureTreeCellRenderer()
		{
			// ImageResource.getInstance() supplies the shared factory, and the keys below fill the
			// icon fields that the type branches read.
			ImageResource factory = ImageResource.getInstance();
			sceneIcon = factory.getImageIcon(ImageResource.SCENE_16);
			eInstitutionIcon = factory.getImageIcon(ImageResource.ELECTRONICINSTITUTION_16);
			perfStructureIcon = factory.getImageIcon(ImageResource.PERFORMATIVESTRUCTURE_16);
			roleIcon = factory.getImageIcon(ImageResource.ROLE_16);
			roleRelationIcon = factory.getImageIcon(ImageResource.ROLERELATION_16);
			stateIcon = factory.getImageIcon(ImageResource.STATE_16);
			stateArcIcon = factory.getImageIcon(ImageResource.STATETOSTATE_16);
			frameworkIcon = factory.getImageIcon(ImageResource.FRAMEWORK_16);
			ontologyIcon = factory.getImageIcon(ImageResource.ONTOLOGY_16);
			multipleProtocolNodeIcon = factory.getImageIcon(ImageResource.INNERSCENE_16);
			innerTransitionIcon = factory.getImageIcon(ImageResource.INNERTRANSITION_16);
			sceneToTransitionIcon = factory.getImageIcon(ImageResource.SCENETOTRANSITION_16);
			transitionToSceneIcon = factory.getImageIcon(ImageResource.TRANSITIONTOSCENE_16);
			illocutionSchemeIcon = factory.getImageIcon(ImageResource.ILLOCUTIONSCHEME_16);
			normIcon = factory.getImageIcon(ImageResource.NORM_16);
			functionDefIcon = factory.getImageIcon(ImageResource.FUNCTIONDEF_16);
			typeDefIcon = factory.getImageIcon(ImageResource.TYPEDEF_16);
			datatypeDefIcon = factory.getImageIcon(ImageResource.DATATYPEDEF_16);
			rootSceneTypeIcon = factory.getImageIcon(ImageResource.ROOT_SCENE_TYPE_16);
			outputSceneTypeIcon = factory.getImageIcon(ImageResource.OUTPUT_SCENE_TYPE_16);
			rootStateIcon = factory.getImageIcon(ImageResource.ROOT_STATE_16);
			outputStateIcon = factory.getImageIcon(ImageResource.OUTPUT_STATE_16);
			internalRoleIcon = factory.getImageIcon(ImageResource.INTERNAL_ROLE_16);
			externalRoleIcon = factory.getImageIcon(ImageResource.EXTERNAL_ROLE_16);
			innerAndTransitionIcon = factory.getImageIcon(ImageResource.INNER_AND_TRANSITION_16);
			innerOrTransitionIcon = factory.getImageIcon(ImageResource.INNER_OR_TRANSITION_16);
			innerOrXTransitionIcon = factory.getImageIcon(ImageResource.INNER_ORX_TRANSITION_16);
			worldIcon = factory.getImageIcon(ImageResource.WORLD_16);
		}

		/// <summary>
		/// Chooses a scene state's icon from its tree node in a fixed order: initial, then final,
		/// then plain, so a state that is both initial and final gets the root-state icon. A null
		/// node or a node with no parent gets no icon. The node's user object must be a SceneState,
		/// or the cast throws.
		/// </summary>
		private ImageIcon getImageIconForState(DefaultMutableTreeNode node)
		{
			if (node != null && node.getParent() != null)
			{
				SceneState state = (SceneState) node.getUserObject();
				
				if (state.isInitialState())
				{
					return rootStateIcon;
				}
				else if (state.isFinalState())
				{
					return outputStateIcon;
				}
				else
				{
					return stateIcon;
				}
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// The tree calls this for every visible row, and value is normally the tree node. The
		/// flags go to the base renderer, which sets colours and a default icon and text before
		/// this method overrides them.
		/// </summary>
		public  override Component getTreeCellRendererComponent(JTree tree, System.Object value, bool sel, bool expanded, bool leaf, int row, bool hasFocus)
		{
			int _isSelected = sel == true ? 1 : 0;
			int _expanded = expanded == true ? 1 : 0;
			int _leaf = leaf == true ? 1 : 0;
			int _hasFocus = hasFocus == true ? 1 : 0;
			
			base.getTreeCellRendererComponent(tree, value, _isSelected == 1, _expanded == 1, _leaf == 1, row, _hasFocus == 1);
			
			//We set the font for un-deriving from child node to parent
			setFont(getFont().deriveFont(Font.PLAIN));
			
			//We extract the object to render
			System.Object content = value;
			// A row whose value is not a DefaultMutableTreeNode is rendered from the value itself.
			if (value is DefaultMutableTreeNode)
			{
				content = ((DefaultMutableTreeNode) value).getUserObject();
			}
			
			//Set the onject's name to be shown on the tree.
			if (content is Named)
			{
				Named named = (Named) content;
				this.setText(named.getName());
			}
			else
			{
				// Objects that are not Named start with empty text, and some branches below set
				// their own text.
				this.setText("");
			}
			
			//We look at each type of model object to associate the correct icon.
            if (content is ElectronicInstitution)
			{
				this.setIcon(eInstitutionIcon);
            }
            else if (content is PerformativeStructure)
            {
                this.setIcon(perfStructureIcon);
            }
            else if (content is SceneType)
			{
				this.setIcon(sceneIcon);
            }
            else if (content is DialogicalFramework)
			{
				this.setIcon(frameworkIcon);
            }
            else if (content is Ontology)
			{
				this.setIcon(ontologyIcon);
            }
            else if (content is Role)
			{
				Role role = (Role) content;
				
				// External roles get one icon, and every other role gets the internal-role icon.
				if (role.isExternal())
				{
					this.setIcon(externalRoleIcon);
				}
				else
				{
					this.setIcon(internalRoleIcon);
				}
				
				this.setText(role.getName());
				// Bold marks a role with more than one parent: a role with two parents is drawn
				// bold, while one parent or none stays plain.
				if (role.getParents().size() > 1)
				{
					setFont(getFont().deriveFont(Font.BOLD));
				}
            }
            else if (content is RoleRelation)
			{
				this.setIcon(roleRelationIcon);
				// Role relations show their ToString text in place of the name set above.
				this.setText(content.ToString());
            }
            else if (content is SceneState)
			{
				// The cast assumes state rows are wrapped in a DefaultMutableTreeNode; a bare
				// SceneState value would throw InvalidCastException.
				this.setIcon(getImageIconForState((DefaultMutableTreeNode) value));
            }
            else if (content is SceneArc)
			{
				this.setIcon(stateArcIcon);
            }
            else if (content is InitialNode)
			{
				this.setIcon(rootSceneTypeIcon);
            }
            else if (content is FinalNode)
			{
				this.setIcon(outputSceneTypeIcon);
            }
            else if (content is MultipleProtocolNode)
			{
				this.setIcon(multipleProtocolNodeIcon);
            }
            else if (content is TransitionNode)
			{
				TransitionNode transition = (TransitionNode) content;
				switch (transition.getTransitionType())
				{
					
					case 2:  this.setIcon(innerAndTransitionIcon);  break;
					
					
					case 1:  this.setIcon(innerOrTransitionIcon);  break;
					
					
					case 3:  this.setIcon(innerOrXTransitionIcon);  break;
					
					
					// Any transition type other than 1, 2 or 3 throws IllegalArgumentException
					// while the row is being painted, and the message names the transition and its
					// type.
					default:  throw new java.lang.IllegalArgumentException("The transition " + transition.getName() + " has the type '" + transition.getTransitionType() + "' and doesn't known the icon to set.");
					
				}
            }
            else if (content is ProtocolToTransitionArc)
			{
				this.setIcon(sceneToTransitionIcon);
			}
			else if (content is TransitionToProtocolArc)
			{
				this.setIcon(transitionToSceneIcon);
            }
            else if (content is IllocutionScheme)
			{
				this.setIcon(illocutionSchemeIcon);
            }
            else if (content is Norm)
			{
				this.setIcon(normIcon);
            }
            else if (content is DataType)
			{
				DataType type = (DataType) content;
				this.setIcon(datatypeDefIcon);
				this.setText(type.getName());
				// Same rule as for roles: a data type with more than one parent is drawn bold.
				if (type.getParents().size() > 1)
				{
					setFont(getFont().deriveFont(Font.BOLD));
				}
			}
			else if (content is FunctionType)
			{
				this.setIcon(functionDefIcon);
				this.setText(((FunctionType) content).getName());
			}
			else if (content is Type)
			{
				// Only Type objects that the earlier DataType and FunctionType branches did not
				// match get here, because those branches come first in the chain.
				this.setIcon(typeDefIcon);

                if (content is NamedType) {
                    this.setText(((NamedType) content).getName());
                } else {
				    // Unnamed types show their Java class's simple name. For a class named
				    // pkg.sub.Foo, LastIndexOf('.') finds the last dot and Substring keeps Foo; a
				    // name with no dot gives -1 + 1 = 0 and is kept whole.
				    string typeName = ikvm.runtime.Util.getClassFromObject(content).getName();
				    typeName = typeName.Substring(typeName.LastIndexOf('.') + 1);
				    this.setText(typeName);
                }
			}
            else if (content is World)
            {
                this.setIcon(worldIcon);
            }
			
			// Returns the renderer itself, now set up for this row, as the component the tree
			// paints.
			return this;
		}
	}
}
