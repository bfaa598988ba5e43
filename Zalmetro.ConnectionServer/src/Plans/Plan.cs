/*
 * Runs a list of plan steps in order for an agent, stops at the first failed step, and raises
 * PlanError or PlanSuccess at the end. CurentItem tracks the running step and raises
 * PropertyChanged so that an observer can follow progress. Setting PlanState to Aborted from
 * outside stops the plan before its next step. ToNiceString renders the chain of states the steps
 * walk through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;

namespace Zalmetro.ConnectionServer.Plans
{
    public class Plan : INotifyPropertyChanged
    {
        private static readonly SLog.Logger Log = SLog.LogManager.GetCurrentClassLogger();

        private List<PlanItem> _planItems;
        private PlanItem _currentItem;
        public event Action<Plan> PlanError;
        public event Action<Plan> PlanSuccess;

        public PlanItem CurentItem { get { return _currentItem; } protected set { _currentItem = value; OnPropertyChanged("CurentItem"); } }
        public PlanState PlanState { get; set; }

        public List<PlanItem> PlanItems { get { return _planItems; } set { _planItems = value; } }

        public Plan(List<PlanItem> planItems)
        {
            _planItems = planItems;
        }

        /// <summary>
        /// The cancel token is only passed on to each step. The abort check runs just before each
        /// step starts, so a running step is not interrupted. An aborted plan returns OK without
        /// raising either event.
        /// </summary>
        public ActionResult Execute(CancellationToken cancelToken)
        {
            Log.Info("Executing plan '{0}'", ToNiceString());
            foreach (PlanItem planItem in PlanItems)
            {
                CurentItem = planItem;
                // CurentItem is set before this check, so after an abort it points at the step
                // that was skipped.
                if (PlanState == PlanState.Aborted)
                    return ActionResult.OK;

                var result = CurentItem.Execute(cancelToken);
                if (!result.IsOk)
                {
                    OnError();
                    return result;
                }
            }
            OnSuccess();
            return ActionResult.OK;
        }

        public override string ToString()
        {
            return ToNiceString();
        }

        public string ToNiceString()
        {
            // The early return matters because Last() below would throw on an empty list.
            if (_planItems.Count == 0)
            {
                return "No Plan";
            }
            var msg = new StringBuilder();
            // Each step adds its source state, and adds its target only when the next step starts
            // somewhere else. Example: for steps A->B, B->C, D->E, B is written once and C is
            // added because D differs, giving "A -> B -> C -> D -> E".
            for (var i = 0; i < _planItems.Count; i++)
            {
                msg.Append(_planItems[i].Arc.From.Name + " -> ");
                if (i < _planItems.Count - 1 && _planItems[i].Arc.To != _planItems[i+1].Arc.From)
                {
                    msg.Append(_planItems[i].Arc.To.Name + " -> ");
                }
            }
            msg.Append(PlanItems.Last().Arc.To.Name);
            return msg.ToString();
        }



        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }


        public void OnSuccess()
        {
            if (PlanSuccess != null) 
                PlanSuccess(this);
        }

        public void OnError()
        {
            if (PlanError != null) 
                PlanError(this);
        }
    }
}
