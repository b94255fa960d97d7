/*
 * Shows a window listing the items a batch process completed and the errors it reported.
 */
using System.Collections.Generic;

namespace BrariTec.Client
{
    public partial class WBatchProcessResult : WindowBase
    {
        public WBatchProcessResult(List<string> completed, List<string> errors)
        {
            this.InitializeComponent();

            // The view model holds the caller's lists as they are, so the window shows whatever
            // they contain.
            this.DataContext = new VMBatchProcessResult(completed, errors);
        }
    }

    public class VMBatchProcessResult : BaseViewModel
    {
        public List<string> Completed { get; set; }
        public List<string> Errors { get; set; }

        public VMBatchProcessResult(List<string> completed, List<string> errors)
        {
            this.Completed = completed;
            this.Errors = errors;
        }
    }
}
