using System;
using System.Collections.Generic;
using Norvalin.Isa.Domain.CadCam;
using Xunit;

namespace Domain.Tests
{
    /// <summary>
    /// Tooth.UseADAScheme is static, so tests that switch it share this collection and do not run
    /// alongside each other.
    /// </summary>
    [Collection("Tooth scheme")]
    public class ToothNumberTests
    {
        [Fact]
        public void Display_name_joins_adjacent_teeth_into_ranges_in_FDI_and_ADA()
        {
            // The list is unsorted on purpose. 14, 15 and 16 are adjacent and form the range
            // "16-14", while 21 and 23 stay apart because 22 is missing.
            var fdi = new List<string> { "21", "14", "16", "15", "23" };
            Assert.Equal("16-14,21,23", ToothNumberValidator.GetDisplayName(fdi, ToothValidationType.MultipleRanges));

            // The finally block resets the static flag so that later tests read FDI again.
            Tooth.UseADAScheme = true;
            try
            {
                // In ADA, 16 becomes 3, 14 becomes 5, 21 becomes 9 and 23 becomes 11; in the same
                // way, 46 becomes 30.
                Assert.Equal("3-5,9,11", ToothNumberValidator.GetDisplayName(fdi, ToothValidationType.MultipleRanges));
                Assert.Equal("30", new Tooth("46").DisplayName);
            }
            finally
            {
                Tooth.UseADAScheme = false;
            }
        }

        [Fact]
        public void Single_range_gives_first_to_last_and_rejects_gaps()
        {
            Assert.Equal("16-14", ToothNumberValidator.GetDisplayName(new List<string> { "14", "15", "16" }, ToothValidationType.SingleRange));
            Assert.Throws<UnexpectedGapInSequenceException>(() =>
                ToothNumberValidator.GetDisplayName(new List<string> { "14", "16" }, ToothValidationType.SingleRange));
        }

        [Fact]
        public void Teeth_of_both_jaws_or_no_teeth_give_no_name()
        {
            Assert.Throws<InvalidQuodrantCombinationException>(() =>
                ToothNumberValidator.GetDisplayName(new List<string> { "11", "41" }, ToothValidationType.MultipleRanges));
            Assert.Throws<ArgumentException>(() =>
                ToothNumberValidator.GetDisplayName(new List<Tooth>(), ToothValidationType.MultipleRanges));
        }

        [Fact]
        public void FDI_and_ADA_numbers_convert_both_ways_and_keep_a_suffix()
        {
            // ADA counts from 18 (1) to 48 (32), and ADA 17 is FDI 38. A letter suffix such as "a"
            // goes through unchanged.
            Assert.Equal(1, Tooth.FDIToADA(18));
            Assert.Equal(32, Tooth.FDIToADA(48));
            Assert.Equal(38, Tooth.ADAToFDI(17));
            Assert.Equal("24a", Tooth.FDIToADA("31a"));
            Assert.Equal("31a", Tooth.ADAToFDI("24a"));
            // FDI teeth end at 8 in each quadrant and ADA numbers at 32, so 19 and 33 are invalid.
            Assert.False(Tooth.IsValidFDI(19));
            Assert.False(Tooth.IsValidADA(33));
            Assert.Throws<ArgumentOutOfRangeException>(() => Tooth.FDIToADA(50));
            Assert.True(new Tooth("28").InUpperJaw);
            Assert.False(new Tooth("31").InUpperJaw);
        }
    }
}
