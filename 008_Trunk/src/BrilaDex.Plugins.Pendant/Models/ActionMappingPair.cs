/*
 * Pairs a negative and a positive action ID, fixed by the constructor and read-only, with a
 * CurrentAction slot that callers may set freely.
 */
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.Plugins.Pendant.Models
{
    public class ActionMappingPair
    {
        private CompositeID _negativeAction;
        private CompositeID _positiveAction;
        private CompositeID _currentAction;

        public CompositeID PositiveAction { get { return _positiveAction; } }
        public CompositeID NegativeAction { get { return _negativeAction; } }

        public CompositeID CurrentAction
        {
            get
            {
                return _currentAction;
            }
            set
            {
                _currentAction = value;
            }
        }

        public ActionMappingPair(CompositeID negativeAction, CompositeID positiveAction)
        {
            _negativeAction = negativeAction;
            _positiveAction = positiveAction;
            // CurrentAction starts null until a caller assigns it, and nothing limits it to one of
            // the two stored actions.
            _currentAction = null;
        }
    }
}
