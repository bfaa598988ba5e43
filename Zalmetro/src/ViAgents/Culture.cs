namespace Zalmetro.ViAgents {
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using Zalmetro.Common;
    using Zalmetro.VirtualWorldObjects;

    #endregion

    /// <summary>
    /// Culture knowledge of an agent; Locations is a tree keyed by name segments, with world
    /// objects at the leaves.
    /// </summary>
    public class Culture {

        #region Public Properties

        public Culture() {
            Gestures  = new List<CultureNode>();

            Actions   = new List<CultureNode>();

            Objects   = new List<CultureNode>();

            Locations = new ObservableCollection<CultureNode>();

            Rituals = new List<CultureNode>();
        }

        /// <summary>
        ///     Parent culture or null for the head culture
        /// </summary>
        public Culture          Parent { get; set; }

        /// <summary>
        ///     Children cultures
        /// </summary>
        public List<Culture>    Children { get; set; }

        public List<CultureNode> Gestures { get; private set; }

        public List<CultureNode> Actions { get; private set; }

        /// <summary>
        ///     Frequently used Objects
        /// </summary>
        public List<CultureNode>    Objects { get; private set; }

        /// <summary>
        ///     identifies an ObservableCollection of WorldObjects of Name and Position of the locations. This Culture
        /// </summary>
        public ObservableCollection<CultureNode> Locations { get; private set; }

        /// <summary>
        ///     Things that are usually done like getting up or going to work
        /// </summary>
        public List<CultureNode> Rituals {
            get; private set;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns false when this world object is already stored under the id; a node is
        /// created for each missing segment of the id.
        /// </summary>
        public bool AddLocation(string id, WorldObject worldObject) {

            //Name includes the position if more than two entries are with same name but different positions.
            ObservableCollection<CultureNode> collection = GetNodes( Locations, id );

            if ( collection == null ) {
                // Each segment gets its own node, so "a_b" is found again as "a", then "b".
                collection = Locations;
                foreach ( string segment in id.Split('_') ) {
                    CultureNode parent = collection.FirstOrDefault( w => w.Name == segment );
                    if ( parent == null ) {
                        parent = new CultureNode() { Name = segment };
                        collection.Add(parent);
                    }
                    if ( parent.Children == null ) {
                        parent.Children = new ObservableCollection<CultureNode>();
                    }
                    collection = parent.Children;
                }
            }

            // Compares world objects by reference through ==, so the same object is never added
            // twice under one id.
            if ( collection.Any( w => w.Value == worldObject ) )
        {
                return false;
            }

            CultureNode node = new CultureNode() {Value = worldObject, Name = id};
            collection.Add(node);
            return true;
        }

        public void RemoveLocation(string name, WorldObject worldObject) {
            ObservableCollection<CultureNode> collection = GetNodes( Locations, name );
            // Removes only the node holding this world object; an unknown id or object removes
            // nothing.
            if ( collection != null ) {
                collection.Remove( collection.FirstOrDefault( w => w.Name == name && w.Value == worldObject ) );
            }
        }

        #endregion

        #region Methods

        public ObservableCollection<CultureNode> GetLocation(string id) {
            return GetNodes( Locations, id );
        }

        /// <summary>
        /// Walks the tree one '_'-separated segment per level, e.g. "shop_food" finds "shop", then
        /// "food" in its children; returns null on the first missing segment.
        /// </summary>
        private ObservableCollection<CultureNode> GetNodes( ObservableCollection<CultureNode> parents, string id ) {
            string[] cultureNames = id.Split('_');
            for (int i = 0; i < cultureNames.Length; i++)
            {
                string cultureName = cultureNames[i];
                CultureNode node = parents.FirstOrDefault( w => w.Name == cultureName ) ;
                if ( node == null )
            {
                    return null;
                }
                // A matched node whose Children is null makes the next segment's lookup throw.
                parents = node.Children;
            }

            return parents;
        }

        /// <summary>
        /// Clears only Locations; the other node lists are kept.
        /// </summary>
        public void ClearLearned() {
            Locations.Clear();
        }

        #endregion
    }
}
