/*
 * Runs one pass of survey-email sending against the configured base URL and records its outcome in
 * the scheduler log, returning how many records were processed. A static flag makes any call that
 * arrives while a pass is marked active return 0 without doing anything.
 */
using System;
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace Requestor.Application.Core.Schedulers
{
  public static class SurveyScheduler
  {
    private static ISchedulerService _schedulerLogService = IoCWorker.Resolve<ISchedulerService>();
    private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();
    private static ISurveyService _surveyService = IoCWorker.Resolve<ISurveyService>();
    private static bool semaphor = false;

    public static int Run()
    {
      int processedRecordsCount = 0;

      if (semaphor == false)
      {
        semaphor = true;

        DateTime start = DateTime.UtcNow;
        string errorMessage = null;

        try
        {
          processedRecordsCount = _surveyService.SendSurveyEmails(RequestorConfig.loadedConfig.BaseUrl);
        }
        catch (Exception e)
        {
          errorMessage = e.Message;

          Log.Logs.AddErrorLog(e);
        }
        finally
        {
          semaphor = false;

          // Written even on failure: the status is "OK" when no exception occurred, otherwise the
          // exception message, plus elapsed time, count and start.
          _schedulerLogService.UpdateSchedulerLog(SchedulerLogTypeEnum.Survey, errorMessage == null ? "OK" : errorMessage, DateTime.UtcNow - start, processedRecordsCount, start);
        }
      }

      return processedRecordsCount;
    }
  }
}
