using System;

namespace GameSupport
{
    public static class TimeUtils
    {
        /// <summary>Minutes from now until the given day at hour:minute:second.</summary>
        public static double OnGetMinutes(DateTime day, int hour, int minute, int second)
        {
            DateTime time = new DateTime(day.Year, day.Month, day.Day, hour, minute, second);
            return (time - DateTime.Now).TotalMinutes;
        }

        /// <summary>When the weekend quest's reminder is due: the coming Saturday at 9:00.</summary>
        public static DateTime OnGetTimePNQuestWeekend()
        {
            DateTime today = DateTime.Today;
            return today.AddDays(((int)DayOfWeek.Saturday - (int)today.DayOfWeek + 7) % 7).AddHours(9);
        }
        /// <summary>The start of the day after the given date.</summary>
        public static DateTime OnGetTomorrowByDate(DateTime date)
        {
            return date.Date.AddDays(1);
        }
    }
}
