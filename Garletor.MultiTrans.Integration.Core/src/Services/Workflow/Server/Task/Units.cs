/*
 * Groups a task's unit records under a list property named Unit.
 */
using System.Collections.Generic;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Task
{
    public class Units
    {
        public IList<Unit> Unit { get; set; }
    }
}
