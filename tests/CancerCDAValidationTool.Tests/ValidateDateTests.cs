/*
 * Checks CAValidationHome.ValidateDate on HL7 date strings: eight digits for a date, twelve with
 * hours and minutes, or fourteen with seconds and an offset such as -0500.
 */
using CancerCDAValidationTool;
using Xunit;

namespace CancerCDAValidationTool.Tests
{
    public class ValidateDateTests
    {
        [Fact]
        public void AcceptsHl7DatesAndTimesWithOptionalOffset()
        {
            using (CAValidationHome home = new CAValidationHome())
            {
                Assert.True(home.ValidateDate("20240229"));
                Assert.True(home.ValidateDate("202403151230"));
                Assert.True(home.ValidateDate("20240315123059-0500"));
                // 2023 is not a leap year, so 20230229 fails while 20240229 passes.
                Assert.False(home.ValidateDate("20230229"));
                // Hour 25 is out of range, so the twelve-digit value fails.
                Assert.False(home.ValidateDate("202403152560"));
                Assert.False(home.ValidateDate("2024-03-15"));
                Assert.False(home.ValidateDate("2024031"));
                Assert.False(home.ValidateDate(""));
            }
        }
    }
}
