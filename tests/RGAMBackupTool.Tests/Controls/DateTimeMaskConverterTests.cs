/*
 * Checks that the German short-date mask writes a date as its text and reads it back, refuses a
 * day that no month has, and reads a blank entry as no date at all.
 */
using System;
using System.Globalization;
using Xceed.Wpf.Controls;
using Xunit;

namespace RGAMBackupTool.Tests.Controls
{
    public class DateTimeMaskConverterTests
    {
        [Fact]
        public void DateTurnsToTheMaskTextAndBack()
        {
            var culture = CultureInfo.GetCultureInfo("de-DE");
            var mask = DateTimeMaskConverter.GetFormatSpecifier(DateTimeMaskMode.ShortDate, culture, null);

            var text = DateTimeMaskConverter.Format(new DateTime(2026, 12, 13), mask, culture);
            DateTime? value;

            Assert.Equal("13.12.2026", text);
            Assert.True(DateTimeMaskConverter.TryParse(text, mask, culture, out value));
            Assert.Equal(new DateTime(2026, 12, 13), value);
            Assert.False(DateTimeMaskConverter.TryParse("31.02.2026", mask, culture, out value));
            // A single space counts as an empty field: parsing succeeds and gives null.
            Assert.True(DateTimeMaskConverter.TryParse(" ", mask, culture, out value));
            Assert.Null(value);
        }
    }
}
