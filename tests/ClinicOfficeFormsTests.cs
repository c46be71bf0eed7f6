using System;
using ClinicOffice;
using Xunit;

namespace Tests
{
    /// <summary>Forms and controls of 003 brought into the build.</summary>
    public class ClinicOfficeFormsTests
    {
        /// <summary>
        /// The date-of-birth label words the age by how old the person is; between one and two years
        /// it shows the months past the first year.
        /// </summary>
        [Fact]
        public void DateOfBirthLabelShowsAgeInWords()
        {
            using (var label = new MyLabelDOB())
            {
                DateTime dob = DateTime.Today.AddYears(-1).AddMonths(-3);
                label.DOB = dob;
                Assert.Equal("DOB: " + dob.ToString("dd-MMM-yyyy") + " (1 year and 3 months old)", label.Text);

                dob = DateTime.Today.AddYears(-30);
                label.DOB = dob;
                Assert.Equal("DOB: " + dob.ToString("dd-MMM-yyyy") + " (30 yrs. old)", label.Text);

                label.DOB = null;
                Assert.Equal("DOB: ?", label.Text);
            }
        }
    }
}
