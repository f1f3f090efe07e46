/*
 * Extension and static helpers that clamp DateTimes to the first or last second of a day or month,
 * check date strings against a format, split a range string into start and end bounds, and render
 * dates as Portuguese text or culture short formats. GetDateRangeFromString builds on
 * AddFirstHour, AddLastHour, MinDate and MaxDate so that open-ended ranges still get usable
 * bounds.
 */
using System;
using System.Globalization;

namespace Galrovik
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// Método que adiciona as horas 0 a um determinado DateTime
        /// </summary>
        public static DateTime AddFirstHour(this DateTime value)
        {
            // The result has DateTimeKind.Unspecified whatever the input's Kind, and sub-second
            // parts are dropped.
            return new DateTime(value.Year, value.Month, value.Day, 0, 0, 0);
        }

        /// <summary>
        /// Método que adiciona as últimas horas a um DateTime
        /// </summary>
        public static DateTime AddLastHour(this DateTime value)
        {
            // Milliseconds are zero, so a time like 23:59:59.5 on the same day is later than this
            // value.
            return new DateTime(value.Year, value.Month, value.Day, 23, 59, 59);
        }

        /// <summary>
        /// Valida se o valor informado está em um formato correto
        /// </summary>
        public static bool ValidateDateTimeString(string strDateTime, string format)
        {
            DateTime dateTime;
            // The null provider selects the current culture; DateTimeStyles.None rejects
            // surrounding spaces.
            return DateTime.TryParseExact(strDateTime, format, null, DateTimeStyles.None, out dateTime);
        }

        /// <summary>
        /// Valida se os valores passados como parametro existem dentro do calendario
        /// </summary>
        public static bool ValidateDate(int year, int month, int day)
        {
            // Pads each part to fit dd/MM/yyyy, so an impossible combination such as day 31 in
            // month 4, a negative part or a day above 99 returns false rather than throwing.
            return ValidateDateTimeString(string.Format("{0}/{1}/{2}",
                                                        day.ToString().PadLeft(2, '0'),
                                                        month.ToString().PadLeft(2, '0'),
                                                        year.ToString().PadLeft(4, '0')), "dd/MM/yyyy");
            
        }

        /// <summary>
        /// Gera a última data de um mês no formato DateTime
        /// </summary>
        public static DateTime GetLastDay(int year, int month)
        {
            // DaysInMonth throws ArgumentOutOfRangeException for a month outside 1 to 12.
            int days = DateTime.DaysInMonth(year, month);
            
            // For month 2 of a leap year this gives day 29 at 23:59:59.
            return DateTimeHelper.AddLastHour(new DateTime(year, month, days));
        }

        public static DateTime GetLastDay(this DateTime dateTime)
        {
            return DateTimeHelper.GetLastDay(dateTime.Year, dateTime.Month);
        }

        /// <summary>
        /// Gera a primeira data de um mês no formato DateTime
        /// </summary>
        public static DateTime GetFirstDay(int year, int month)
        {
            return new DateTime(year, month, 1);
        }

        public static DateTime GetFirstDay(this DateTime dateTime)
        {
            return DateTimeHelper.GetFirstDay(dateTime.Year, dateTime.Month);
        }

        private static DateTime? _minDate;

        public static DateTime MinDate
        {
            get
            {
                if (!_minDate.HasValue)
                    _minDate = new DateTime(1753, 1, 1);

                return _minDate.Value;
            }
        }

        public static DateTime MaxDate
        {
            get
            {
                return DateTime.MaxValue;
            }
        }

        public static string ToNaturalDateString(this DateTime? date)
        {
            string result;

            if (date.HasValue)
            {
                // Compares calendar days with the local DateTime.Now, ignoring the value's Kind;
                // other days use the current culture's month name.
                if (date.Value.Date == DateTime.Now.Date)
                    result = string.Format("Hoje", date.Value.ToShortTimeString());
                else
                    result = date.Value.ToString(@"d \de MMMM \de yyyy");
            }
            else
                result = string.Empty;

            return result;
        }

        public static string ToNaturalDateString(this DateTime date)
        {
            return ToNaturalDateString(new DateTime?(date));
        }

        public static string FormatTime(double totalSeconds)
        {
            // {0:00} only sets a minimum width, so 360000 seconds gives "100:00:00".
            var timespan = TimeSpan.FromSeconds(totalSeconds);

            // The hours count whole days too, so 90000 seconds gives "25:00:00".
            return string.Format("{0:00}:{1:mm\\:ss}", Math.Floor(timespan.TotalHours), timespan);
        }

        public static string ToNaturalDateTimeString(this DateTime? dateTime)
        {
            string result;

            if (dateTime.HasValue)
            {
                // Today shows only the culture's short time after "Hoje às"; other days get the
                // full date plus 24-hour time, with the escapes keeping "de" and "às" literal.
                if (dateTime.Value.Date == DateTime.Now.Date)
                    result = string.Format("Hoje às {0}", dateTime.Value.ToShortTimeString());
                else
                    result = dateTime.Value.ToString(@"d \de MMMM \de yyyy à\s HH:mm");
            }
            else
                result = string.Empty;

            return result;
        }

        public static string ToNaturalDateTimeString(this DateTime dateTime)
        {
            return ToNaturalDateTimeString(new DateTime?(dateTime));
        }

        public static string ToShortDateTimeString(this DateTime? dateTime)
        {
            // Date and time use the current culture's short patterns, joined by one space.
            if (dateTime.HasValue)
                return string.Format("{0} {1}", dateTime.Value.ToShortDateString(), dateTime.Value.ToShortTimeString());
            else
                return string.Empty;
        }

        public static string ToShortDateString(this DateTime? dateTime)
        {
            if (!dateTime.HasValue)
                return string.Empty;

            return dateTime.Value.ToShortDateString();
        }

        public static string ToShortDateTimeString(this DateTime dateTime)
        {
            return ToShortDateTimeString(new DateTime?(dateTime));
        }

        public static void GetDateRangeFromString(string range, out DateTime? startDate, out DateTime? endDate, string separator = "-")
        {
            // Only the first separator splits the text, and an index of 0 or -1 leaves both
            // outputs null, so "-B" and text without a separator yield no range.
            var indexSeparator = range.IndexOf(separator);
            endDate = startDate = default(DateTime?);

            if (indexSeparator > 0)
            {
                var start = range.Substring(0, indexSeparator);
                // The end text begins one character after the separator's index.
                var end = range.Substring(indexSeparator + 1, range.Length - indexSeparator - 1);

                // Blank halves become open bounds, MinDate or MaxDate; non-blank text is parsed in
                // the current culture and throws FormatException when it is not a date.
                if (!string.IsNullOrWhiteSpace(start))
                    startDate = Convert.ToDateTime(start).AddFirstHour();
                else
                    startDate = DateTimeHelper.MinDate;

                if (!string.IsNullOrWhiteSpace(end))
                    endDate = Convert.ToDateTime(end).AddLastHour();
                else
                    endDate = DateTimeHelper.MaxDate;
            }
        }
    }
}
