using Requestor.Application.Core.Call;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Core.Schedulers
{
    /// <summary>
    /// Static job that brings the call storage in line with the switchboard: it drops agents no
    /// longer in the line hooks, reloads the list of pauses, and reloads each hooked agent's
    /// queues (logged in, paused). Does nothing while calls are not allowed in FENROMEXConfig.
    /// Returns how many agents were refreshed.
    /// </summary>
    public static class FENROMEXScheduler
    {
        #region Dependency injection

        private static ISchedulerService _schedulerLogService = IoCWorker.Resolve<ISchedulerService>();

        #endregion Dependency injection

        private static bool semaphor = false;

        public static int Run()
        {
            int ret = 0;

            // FENROMEXConfig.Save calls this before Load has set the loaded config.
            FENROMEXConfig config = FENROMEXConfig.loadedConfig;
            if (config == null || !config.Allow || config.API == null)
            {
                return ret;
            }

            // Re-entry guard, as in the other schedulers: an overlapping run returns 0.
            if (semaphor)
            {
                return ret;
            }

            semaphor = true;

            DateTime executionStart = DateTime.UtcNow;
            string error = null;

            try
            {
                CallStorage.RemoveNotExistingCallUsers();

                PBX_API api = new PBX_API();

                IEnumerable<PBX_API.PauseListItem> pauses = api.GetPausesListAsync().Result;
                if (pauses != null)
                {
                    CallStorage.RefreshPauses(pauses.Select(p => new Pause(p.Reason, p.Billable == "yes", p.Description)).ToList());
                }

                foreach (FENROMEXConfig.UserHook userHook in config.LineHooks.Values.Where(h => !string.IsNullOrEmpty(h.UserProviderKey) && !string.IsNullOrEmpty(h.AgentId)))
                {
                    IDictionary<string, PBX_API.AgentStatusQueueContent> queues = api.GetAgentStatusAsync(userHook.AgentId).Result;
                    if (queues == null)
                    {
                        continue;
                    }

                    CallStorage.RefreshQueueRelations(userHook.UserProviderKey, queues.Select(q => new QueueRelation
                    {
                        Name = q.Key,
                        IsLogged = q.Value.LoggedIn,
                        IsPaused = q.Value.Paused
                    }).ToList());

                    ret++;
                }

                if (api.LastError != null)
                {
                    error = api.LastError;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;

                Logs.AddErrorLog(ex);
            }
            finally
            {
                semaphor = false;

                _schedulerLogService.UpdateSchedulerLog(SchedulerLogTypeEnum.FENROMEX, error == null ? "OK" : error, DateTime.UtcNow - executionStart, ret, executionStart);
            }

            return ret;
        }
    }
}
