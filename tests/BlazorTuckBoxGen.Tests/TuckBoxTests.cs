/*
 * Drives the drawing through addresses and checks what it renders. The tests cover the sheet
 * format chosen, point decimals in SVG under any culture, and when token-flap cut lines appear.
 * They also cover which red warning shows for bad margin, token or size combinations.
 */
using System.Globalization;
using System.Linq;
using Bunit;
using Xunit;

namespace BlazorTuckBoxGen.Tests
{
    public class TuckBoxTests : AppTest
    {
        /// <summary>
        /// Each case expects the smallest listed format that holds the box; 20×200×20 lands on A4
        /// Portrait rather than a larger landscape sheet.
        /// </summary>
        [Theory]
        [InlineData("/40/40/20", "A5 Landscape")]
        [InlineData("/100/60/30", "A4 Landscape")]
        [InlineData("/150/80/40", "A3 Landscape")]
        [InlineData("/160/80/40", "SRA3 Landscape")]
        [InlineData("/20/200/20", "A4 Portrait")]
        public void PicksTheSmallestSheetThatFits(string path, string format)
        {
            var app = Open(path);

            Assert.Equal("Format: " + format, Format(app));
            Assert.Empty(Warnings(app));
        }

        [Fact]
        public void NumbersKeepAPointUnderACommaCulture()
        {
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");

            // Under de-DE a culture-bound formatter would write 31,5, which SVG cannot parse as a
            // translate argument.
            Assert.Equal("translate(31.5, 62.5)", Open("/").Find("g.grpAll").GetAttribute("transform"));
        }

        [Fact]
        public void TokenFlapsAreDrawnOnlyAboveZero()
        {
            // With token 10 the back panel's cut runs from tx3 = 62 up to tx1 = -68.
            static bool HasTokenFlap(IRenderedComponent<App> app) =>
                app.FindAll("line").Any(l => l.GetAttribute("y1") == "62" && l.GetAttribute("y2") == "-68");

            // The two addresses differ only in token, so the cut line's presence depends on token
            // alone.
            Assert.True(HasTokenFlap(Open("/120/80/40/3/10")));
            Assert.False(HasTokenFlap(Open("/120/80/40/3/0")));
        }

        /// <summary>
        /// Each address raises exactly one warning; margin 5 warns only together with a nonzero
        /// token.
        /// </summary>
        [Theory]
        [InlineData("/120/80/40/40/0", "Margin needs to be less than depth!")]
        [InlineData("/120/80/40/5/10", "Margin should be small if using token compartment!")]
        [InlineData("/120/80/40/3/90", "Token box cant be deeper than whole box.")]
        [InlineData("/200/80/40", "Does not fit on SRA3!")]
        public void WarnsInRedOnTheDrawing(string path, string warning)
        {
            var app = Open(path);

            Assert.Equal(warning, Assert.Single(Warnings(app)));
            Assert.Equal("red", app.Find("g.grpError text").GetAttribute("fill"));
        }

        [Fact]
        public void LargeMarginWithoutTokenIsNoWarning()
        {
            // Margin 5 passes with token 0, because the small-margin rule applies only when a
            // token compartment exists.
            Assert.Empty(Warnings(Open("/120/80/40/5/0")));
        }
    }
}
