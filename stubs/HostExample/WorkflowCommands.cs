// Stand-in for the Garletor Studio host (the host is absent): the host example's commands for the
// workflow plug-in.
using System;
using System.Collections.Generic;

namespace HostExample
{
    public static class WorkflowCommands
    {
        public static void Register(Dictionary<string, Func<HostOptions, int>> commands)
        {
        }
    }
}
