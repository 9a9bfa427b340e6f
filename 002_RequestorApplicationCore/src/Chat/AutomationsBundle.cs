/*
 * Immutable carrier that pairs a client clock reading in ticks with the automations it lists, each
 * holding an id, a trigger tick value and a message.
 */
using System.Collections.Generic;

namespace Requestor.Application.Core.Chat
{
    /// <summary>
    /// Provides a bundle with all the triggered automations.
    /// </summary>
    public class AutomationsBundle
    {
        public AutomationsBundle(long clientNowTimeTicks, IEnumerable<Automation> triggeredAutomations)
        {
            ClientNowTimeTicks = clientNowTimeTicks;
            // The sequence is stored as given, with no copy and no null check, so later changes to
            // the collection behind it show through.
            TriggeredAutomations = triggeredAutomations;
        }

        public long ClientNowTimeTicks { get; }
        public IEnumerable<Automation> TriggeredAutomations { get; }

        public class Automation
        {
            public Automation(int id, long triggerTicks, string message)
            {
                Id = id;
                TriggerTicks = triggerTicks;
                Message = message;
            }

            public int Id { get; }
            public long TriggerTicks { get; }
            public string Message { get; }
        }
    }
}
