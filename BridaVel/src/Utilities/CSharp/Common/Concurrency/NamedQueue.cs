/*
 * Runs actions one at a time per name. Callers using the same name, lowercased and with null
 * treated as empty, share one QueueLine whose lock serializes their lambdas, while different names
 * can run in parallel. A reference count, changed only under the lock on the shared dictionary,
 * keeps a line registered while any caller holds it and drops it when the last one releases.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace BridaVel.Utilities.CSharp.Common.Concurrency
{
    public static class NamedQueue
    {
        private static Dictionary<string, QueueLine> Lines = new Dictionary<string, QueueLine>();

        /// <summary>
        /// Executes the lambda function, ensure it is thread safe if read/write access is performed.
        /// </summary>
        public static void Execute(string name, Action lambda)
        {
            // Example: "Export" and "export" both map to "export" and wait on each other; null and
            // "" share one line.
            var line = GetLine((name ?? "").ToLower());
            line.Execute(lambda);
            ReleaseLine(line);
        }

        private static QueueLine GetLine(string key)
        {
            lock (NamedQueue.Lines)
            {
                QueueLine line = null;
                if (!NamedQueue.Lines.TryGetValue(key, out line))
                {
                    line = new QueueLine(key);
                    NamedQueue.Lines.Add(key, line);
                }
                else
                {
                    line.RefCount += 1;
                }

                return line;
            }
        }
        private static void ReleaseLine(QueueLine line)
        {
            lock (NamedQueue.Lines)
            {
                if (line.Release())
                {
                    NamedQueue.Lines.Remove(line.Name);
                }
            }
        }
    }

    internal class QueueLine
    {
        public QueueLine(string name)
        {
            this.Name = name;
            this.RefCount = 1;
        }

        public string Name { get; set; }
        public int RefCount { get; set; }

        public void Execute(Action lambda)
        {
            lock (this)
            {
                lambda();
            }
        }

        public bool Release()
        {
            this.RefCount -= 1;
            return this.RefCount == 0;
        }
    }
}
