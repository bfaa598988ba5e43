/*
 * Tracks one agent's standing inside an electronic institution state: its connection flag, agent,
 * roles, position attribute and a named property bag. The position getters ask the owning
 * institution state first and fall back to resolving the stored position attribute as a scene or
 * transition. Property access is by name, and missing names are created on demand. Every
 * SetProperty overload raises PropertyChanged with the name "Properties", not the individual
 * property name.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SLog;
using Zalmetro.Ei;
using Zalmetro.Ei.Types;

namespace Zalmetro.ConnectionServer {
    public class EiAgentState : INotifyPropertyChanged {
        public EiAgentState(ElectronicInstitutionState eiState) {
            Properties = new ObservableCollection<PropertyInstance>();
            EiState = eiState;
        }

        public bool Connected { get; set; }
        public EiAgent Agent { get; set; }
        public Role Role { get; set; }
        public Role CurrentRole { get; set; }
        public ConversationAttribute PsPosition { get; set; }
        public ObservableCollection<PropertyInstance> Properties { get; private set; }
        public ElectronicInstitutionState EiState { get; private set; }

        public ElectronicInstitution ElectronicInstitution {
            get { return EiState.Ei; }
        }

        public SceneState SceneState {
            get { return EiState.GetSceneState(this); }
        }

        public IInstitutionElement Position {
            // Takes the scene state's current state when one exists; otherwise it resolves
            // PsPosition as a scene and, failing that, as a transition.
            get { return SceneState != null ? SceneState.CurrentState : (Scene == null ? Transition : Scene); }
        }

        public Scene Scene {
            get { return EiState.Ei.GetScene(PsPosition); }
        }

        public Transition Transition {
            get { return EiState.Ei.GetTransition(PsPosition); }
        }

        /// <summary>
        /// The clone gets the same Properties collection instance, so property edits show in both
        /// objects; Connected starts false in the clone.
        /// </summary>
        public EiAgentState Clone() {
            return new EiAgentState(EiState) {
                Agent = Agent,
                Role = Role,
                CurrentRole = CurrentRole,
                PsPosition = PsPosition,
                Properties = Properties
            };
        }


        public bool HasProperty(string name) {
            return Properties.Any(w => w.Name == name);
        }

        /// <summary>
        /// Even a read adds a missing name with a null value, and it raises no PropertyChanged.
        /// </summary>
        public PropertyInstance GetProperty(string propertyName) {
            var result = Properties.FirstOrDefault(w => w.Name == propertyName);
            if (result == null) {
                result = new PropertyInstance(propertyName, null);
                Properties.Add(result);
            }
            return result;
        }

        public void SetProperty(string name, IEiType value) {
            // An existing entry is updated in place; otherwise a new instance carries the value.
            if (HasProperty(name)) {
                GetProperty(name).Value = value;
            }
            else {
                Properties.Add(new PropertyInstance(name, value));
            }

            OnPropertyChanged("Properties");
        }

        public void SetProperty(string name, object value) {
            // GetProperty creates the entry first if it is absent.
            GetProperty(name).InstanceValue = value;
            OnPropertyChanged("Properties");
        }

        public void SetProperty(string name, string type, string value) {
            GetProperty(name).Parse(type, value);
            OnPropertyChanged("Properties");
        }

        private static readonly Logger Log = LogManager.GetCurrentClassLogger(null);

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name) {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
