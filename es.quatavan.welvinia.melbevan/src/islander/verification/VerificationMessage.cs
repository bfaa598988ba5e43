/*
 * Holds one verification finding as a mutable record: a severity level taken from INFO, WARNING or
 * ERROR, a numeric code, a name, a component label and a reference to an arbitrary object. The
 * code constants are grouped in blocks of a hundred by the kind of element they concern: EI_ codes
 * at 100, DF_ and role codes at 200, PS_, scene-graph and transition codes at 300, scene and state
 * codes at 400, and ontology codes at 500. A message is built either with name, level and code, or
 * empty and then filled through the setters, and toString renders every field for display or
 * logging.
 */
using System;

namespace es.quatavan.welvinia.melbevan.islander.verification
{
	
	/// <summary>
	/// Derives from java.lang.Object, so the text form comes from overriding the Java-style
	/// toString, not .NET ToString.
	/// </summary>
	public class VerificationMessage:java.lang.Object
	{
		/// <summary>
		/// Severity values are held in level and are kept apart from the code values, which start
		/// at 100, so the two can't be confused.
		/// </summary>
		public const int INFO = 0;
		public const int WARNING = 1;
		public const int ERROR = 2;
		/// <summary>
		/// A code carries no severity of its own, and any code may be paired with any level.
		/// </summary>
		public const int EI_WITHOUT_NAME = 100;
		public const int EI_INCORRECT_NAME = 101;
		public const int NO_DF_DEFINED = 102;
		public const int NON_EXISTING_DF = 103;
		public const int NO_PS_DEFINED = 104;
		public const int NON_EXISTING_PS = 105;
		public const int DF_WITHOUT_NAME = 200;
		public const int DF_INCORRECT_NAME = 201;
		public const int NO_ROLES_DEFINED = 202;
		public const int NO_ILLOCUTION_PARTICLES_DEFINED = 203;
		public const int NO_INTERNAL_ROLES_DEFINED = 204;
		public const int NO_EXTERNAL_ROLES_DEFINED = 205;
		public const int NO_ONTOLOGY_DEFINED = 206;
		public const int NON_EXISTING_ONTOLOGY = 207;
		public const int ROLE_WITHOUT_NAME = 208;
		public const int ROLE_INCORRECT_NAME = 209;
		public const int PS_WITHOUT_NAME = 300;
		public const int PS_INCORRECT_NAME = 301;
		public const int DUPLICATED_SCENES = 302;
		public const int NO_SCENE_TYPE_DEFINED = 303;
		public const int NON_EXISTING_SCENE_TYPE = 304;
		public const int DUPLICATED_TRANSITIONS = 305;
		public const int NO_TRANSITION_TYPE_DEFINED = 306;
		public const int NON_EXISTING_TRANSITION_TYPE = 307;
		public const int NO_INITIAL_SCENE_DEFINED = 308;
		public const int NO_FINAL_SCENE_DEFINED = 309;
		public const int MULTIPLE_INITIAL_SCENE = 310;
		public const int MULTIPLE_FINAL_SCENE = 311;
		public const int FINAL_SCENE_HAS_EXITING_ARCS = 312;
		public const int SCENE_ROLE_CAN_T_ENTER = 313;
		public const int SCENE_ROLE_CAN_T_EXIT = 314;
		public const int TRANSITION_ROLE_CAN_T_ENTER = 315;
		public const int TRANSITION_ROLE_CAN_T_EXIT = 316;
		public const int TRANSITION_VAR_CAN_T_RUN_THROUGH = 317;
		public const int EMPTY_ARC_SCENE_TO_TRANSITION = 318;
		public const int EMPTY_ARC_TRANSITION_TO_SCENE = 319;
		public const int SCENE_NOT_ACCESSIBLE = 320;
		public const int FINAL_SCENE_NOT_ACCESSIBLE_FOR_VAR_ROLE = 321;
		public const int INCORRECT_ARC_VARIABLE = 322;
		public const int WRONG_DESTINATION_ARC_TRANSITION_TO_SCENE = 323;
		public const int NO_PS_TYPE_DEFINED = 324;
		public const int NON_EXISTING_PS_TYPE = 325;
		public const int TRANSITION_WITHOUT_NAME = 326;
		public const int TRANSITION_INCORRECT_NAME = 327;
		public const int INITIAL_NODE_HAS_ENTERING_ARCS = 328;
		public const int SCENE_WITHOUT_NAME = 400;
		public const int SCENE_INCORRECT_NAME = 401;
		public const int NO_INITIAL_STATE_DEFINED = 402;
		public const int NO_FINAL_STATES_DEFINED = 403;
		public const int NON_EXISTING_INITIAL_STATE = 404;
		public const int NON_EXISTING_FINAL_STATE = 405;
		public const int NON_EXISTING_ENTERING_ROLE = 406;
		public const int NON_EXISTING_EXITING_ROLE = 407;
		public const int DUPLICATED_STATES = 408;
		public const int NO_EXIT_ROLE_STATE = 409;
		public const int STATE_WITHOUT_NAME = 410;
		public const int STATE_INCORRECT_NAME = 411;
		public const int NON_EXISTING_ROLE = 412;
		public const int NO_ENTER_ROLE_STATE = 413;
		public const int NO_EXIT_IN_FINAL_STATE = 414;
		public const int MIN_GT_MAX = 415;
		public const int MIN_GT_ZERO_NO_INITIAL_STATE = 416;
		public const int NON_COMPLETE_ARC = 417;
		public const int NO_ILLOCUTION_DEFINED = 418;
		public const int NON_EXISTING_ILLOCUTION = 419;
		public const int NO_SENDER_DEFINED = 420;
		public const int INCORRECT_SENDER = 421;
		public const int NO_RECEIVER_DEFINED = 422;
		public const int INCORRECT_RECEIVER = 423;
		public const int NULL_CONTENT = 424;
		public const int NON_EXISTING_STAY_AND_GO_ROLE = 425;
		public const int STATE_NOT_ACCESSIBLE = 426;
		public const int NOT_SATISFIED_STATE_CONNECTION = 427;
		public const int FINAL_STATE_NOT_ACCESSIBLE_FOR_STATE = 428;
		public const int ENTER_ROLE_IN_FINAL_STATE = 429;
		public const int UNDEFINED_CONTENT = 430;
		public const int UNEXPECTED_NUMBER_OF_PARAMETERS = 431;
		public const int ONTOLOGY_WITHOUT_NAME = 500;
		public const int ONTOLOGY_INCORRECT_NAME = 501;
		public const int DUPLICATED_DATATYPES = 502;
		public const int DUPLICATED_FUNCTIONS = 503;
		public const int NO_ATTRIBUTE_TYPE_DEFINED = 504;
		public const int NON_EXISTING_ATTRIBUTE_TYPE = 505;
		public const int ATTRIBUTE_SAME_TYPE_DOESN_T_ALLOW_VOID = 506;
		public const int NO_PARAM_TYPE_DEFINED = 507;
		public const int NON_EXISTING_PARAM_TYPE = 508;
		public const int BASIC_TYPE_REDEFINED = 509;
		
		/// <summary>
		/// The fields are protected internal, so subclasses and code in the same assembly can write
		/// them directly without going through the setters.
		/// </summary>
		protected internal int level;
		protected internal int code;
		protected internal System.String name;
		protected internal System.String component;
		/// <summary>
		/// Typed as Object with no checks, so callers must know what kind of element they stored
		/// here before casting it back.
		/// </summary>
		protected internal System.Object componentRef;
		
		public virtual System.String getName()
		{
			return name;
		}
		
		public virtual System.Object getComponentRef()
		{
			return componentRef;
		}
		
		public virtual int getCode()
		{
			return code;
		}
		
		public virtual int getLevel()
		{
			return level;
		}
		
		/// <summary>
		/// Only name, level and code are set here, and component and componentRef start as null
		/// until setComponent or setComponentRef is called.
		/// </summary>
		public VerificationMessage(System.String name, int level, int code)
		{
			this.name = name;
			this.level = level;
			this.code = code;
			this.component = null;
			this.componentRef = null;
		}
		
		public virtual void  setName(System.String name)
		{
			this.name = name;
		}
		
		public virtual void  setComponent(System.String component)
		{
			this.component = component;
		}
		
		/// <summary>
		/// Level and code are set to -1, a value that matches none of the constants, so an unfilled
		/// message can be told apart from a real INFO, which is 0.
		/// </summary>
		public VerificationMessage()
		{
			name = null;
			level = - 1;
			code = - 1;
			component = null;
			componentRef = null;
		}
		
		public virtual void  setLevel(int level)
		{
			this.level = level;
		}
		
		public virtual void  setCode(int code)
		{
			this.code = code;
		}
		
		public virtual System.String getComponent()
		{
			return component;
		}
		
		public virtual void  setComponentRef(System.Object componentRef)
		{
			this.componentRef = componentRef;
		}
		
		/// <summary>
		/// Appends one "(field,value)" pair per field, and null strings or references print as
		/// "null" through String.valueOf. For example, name "s1", level 2 and code 400 with nothing
		/// else set give "Verification Message:
		/// (name,s1)(component,null)(componentRef,null)(level,2)(code,400)".
		/// </summary>
		public override System.String toString()
		{
			System.String salida = "Verification Message: ";
			salida = salida + "(" + "name" + "," + java.lang.String.valueOf(name) + ")";
			salida = salida + "(" + "component" + "," + java.lang.String.valueOf(component) + ")";
			salida = salida + "(" + "componentRef" + "," + java.lang.String.valueOf(componentRef) + ")";
			salida = salida + "(" + "level" + "," + level + ")";
			salida = salida + "(" + "code" + "," + code + ")";
			return salida;
		}
    }
}
