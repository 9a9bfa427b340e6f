/*
 * Computes the Gregorian date of Easter Sunday for a year with integer arithmetic, and derives
 * Good Friday and Easter Monday from it. Computed Sundays are cached per year in a static
 * dictionary shared by all callers and guarded by a lock.
 */
using System;
using System.Collections.Generic;

namespace Requestor.Application.Core.Holidays
{
  
  public static class EasterComputer
  {

    #region Fields

    /// <summary>
    /// Cache from year to Easter Sunday; entries are never removed, and every access locks on the
    /// dictionary itself.
    /// </summary>
    private static Dictionary<int, DateTime> _easterSundays = new Dictionary<int, DateTime>();

    #endregion

    #region Methods

    public static bool IsEasterMonday(int year, int month, int day)
    {

      var easterMonday = GetEasterMonday(year);

      return year == easterMonday.Year && month == easterMonday.Month && day == easterMonday.Day;

    }

    public static bool IsEasterFriday(int year, int month, int day)
    {

      var easterFriday = GetEasterFriday(year);

      return year == easterFriday.Year && month == easterFriday.Month && day == easterFriday.Day;

    }

    public static DateTime GetEasterMonday(int year)
    {
      return GetEasterSunday(year).AddDays(1);
    }

    public static DateTime GetEasterFriday(int year)
    {
      return GetEasterSunday(year).AddDays(-2);
    }

    public static DateTime GetEasterSunday(int year)
    {

      // The lock covers only the lookup and the store, not the calculation, so two threads may
      // compute the same year at once; both store the same date.
      lock (_easterSundays)
      {
        if (_easterSundays.ContainsKey(year))
          return _easterSundays[year];
      }

      // Worked for 2024: 2024 % 19 = 10, (225 - 110 - 21) % 30 + 21 = 25, weekday = (2024 + 506 +
      // 25 + 1) % 7 = 1, mod = 25 + 7 - 1 = 31, giving 31 March.
      int c = (225 - 11 * (year % 19) - 21) % 30 + 21;

      if (c > 48) c--;

      int weekday = (year + (year / 4) + c + 1) % 7; // gregorian

      int mod = c + 7 - weekday; // gregorian

      DateTime e;

      // Values above 31 run past the end of March and become an April day, for example mod 35
      // gives 4 April.
      if (mod < 32) // gregorian
        e = new DateTime(year, 3, mod);
      else
        e = new DateTime(year, 4, mod - 31); // gregorian

      lock (_easterSundays)
      {
        _easterSundays[year] = e;
      }

      return e;

    }
    #endregion



  }
}
