/*
 * Node of the name tree in Culture: Name holds one underscore-separated segment of an id, Value
 * holds the stored object, and Children holds the next level, which is null on leaf nodes.
 */
namespace Zalmetro.ViAgents {
    #region Using Directives

    using System.Collections.ObjectModel;

    #endregion

    public class CultureNode  {
        
        #region Public Properties

        public string                                   Name { get; set; }

        public object                                   Value { get; set; }

        public object                                   Tag { get; set; }

        public ObservableCollection<CultureNode>        Children { get; set; }

        #endregion
    }
}
