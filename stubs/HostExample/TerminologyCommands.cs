// Stand-in for the Garletor Studio host (the host is absent): the host example's commands for the
// terminology plug-in.
using System;
using System.Collections.Generic;

namespace HostExample
{
    public static class TerminologyCommands
    {
        public static void Register(Dictionary<string, Func<HostOptions, int>> commands)
        {
        }
    }
}
