// Stand-in for the Garletor Studio host (the host is absent): the host example's commands for the
// translation plug-in.
using System;
using System.Collections.Generic;

namespace HostExample
{
    public static class TranslationCommands
    {
        public static void Register(Dictionary<string, Func<HostOptions, int>> commands)
        {
        }
    }
}
