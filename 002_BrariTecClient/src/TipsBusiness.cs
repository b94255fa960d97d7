/*
 * Holds the ordered list of tips and picks which ones to show. InitTips builds the list, InsertTip
 * can add to it afterwards, and GetTipsToDisplay walks it in order and keeps the first two whose
 * Compute returns true. List order is therefore priority, and InitTips must run before
 * GetTipsToDisplay.
 */
using BrariTec.Client.Business.Tips;
using System;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public static class TipsBusiness
    {
        static List<Tip> _tips;

        public static void InitTips()
        {
            _tips = new List<Tip>()
            {
                new TipWorkOrders(),
                new TipResumeFlight(),
                new TipFreelanceScheduleCompleted(),
                new TipBasecampConstructionKit(),
                new TipFirstAircraft(),
                new TipCertification(),
                new TipFirstJob(),
                new TipPendingRoutes(),
                new TipLogisticCenter(),
                new TipLevelMission(),
                new TipSkillTree(),
            };
        }

        /// <summary>
        /// Ignored before InitTips; the index follows List.Insert rules, so an index past the end
        /// throws.
        /// </summary>
        public static void InsertTip(int index, Tip tip)
        {
            if(_tips == null)
            {
                return;
            }
            _tips.Insert(index, tip);
        }

        public static List<Tip> GetTipsToDisplay()
        {
            var ret = new List<Tip>();
            // Example: if the first, third and fourth tips apply, the first and third are returned
            // and the fourth's Compute is never called, so its server calls are skipped too.
            foreach (var tip in _tips)
            {
                try
                {
                    if (tip.Compute())
                    {
                        ret.Add(tip);
                        if (ret.Count == 2)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A tip whose Compute throws is logged and skipped, and the scan goes on with
                    // the next one.
                    App.LogException(ex);
                }
            }
            return ret;
        }
    }
}
