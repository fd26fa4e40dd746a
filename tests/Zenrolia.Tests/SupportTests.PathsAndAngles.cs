/*
 * Checks two support helpers. The first is the application-data path builder, which must create
 * and return a folder nested under the product and version folders. The second is the angle type
 * converter, which must write and read degree text using the decimal separator of the culture
 * passed to it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using Xunit;
using Zenrolia.Robotics;

namespace Zenrolia.Tests
{
    public partial class SupportTests
    {
        [Fact]
        public void SrsStatics_creates_the_folder_asked_for_under_the_versioned_product_folder()
        {
            // A fresh GUID name keeps each run from finding a folder left behind by an earlier
            // run.
            var name = "test-" + Guid.NewGuid().ToString("N");
            var path = SrsStatics.GetPath(SrsAppDataPath.SrsCurrentUser, name, true);
            try
            {
                Assert.EndsWith(Path.Combine("Zenrolia", "V1.0", name), path);
                Assert.True(Directory.Exists(path));
            }
            finally
            {
                // Deleting in finally removes the folder even when an assertion fails, and the
                // plain Delete succeeds only because the folder is empty.
                Directory.Delete(path);
            }
        }

        [Fact]
        public void AngleConverter_text_round_trips_under_a_decimal_comma_culture()
        {
            var converter = TypeDescriptor.GetConverter(typeof(Angle));
            var german = new CultureInfo("de-DE");
            var text = converter.ConvertToString(null, german, new Angle(12.5f, AngleUnit.Degree));
            // Under de-DE, 12.5 degrees is written with a comma, and reading that text back with
            // the same culture gives 12.5 again.
            Assert.Equal("12,5", text);
            Assert.Equal(12.5, ((Angle)converter.ConvertFromString(null, german, text)).Value);
        }
    }
}
