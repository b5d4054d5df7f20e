/*
 * Tests the page reached through App's router at the root and at numeric addresses. They check the
 * default inputs, the chosen sheet format, the address written back through changeUrl, and the JS
 * calls made by the two buttons. xUnit builds a new instance per test, so each recorded JSInterop
 * log holds only that test's calls.
 */
using System.Globalization;
using System.Linq;
using Bunit;
using Xunit;

namespace BlazorTuckBoxGen.Tests
{
    public class IndexTests : AppTest
    {
        [Fact]
        public void RootShowsTheDefaultBox()
        {
            var app = Open("/");

            // Input values follow the address order of width, height and depth, then margin and
            // token, so the default box is 120×80×40 with margin 3 and token 0.
            Assert.Equal(new[] { "120", "80", "40", "0", "3" }, app.FindAll("input").Select(i => i.GetAttribute("value")));
            Assert.Equal("Format: A3 Landscape", Format(app));
            Assert.Equal(new[] { "Save", "New Window" }, app.FindAll("button").Select(b => b.TextContent));
        }

        [Fact]
        public void DeepLinkDrawsThatBox()
        {
            var app = Open("/100/60/30");

            Assert.Contains("TuckBox W:100 H:60 D:30.", app.Find("desc").TextContent);
            Assert.Equal("Format: A4 Landscape", Format(app));
            // A three-part address is rewritten to its full five-part form, with margin 3 and
            // token 0 appended.
            Assert.Equal("http://localhost/100/60/30/3/0", JSInterop.Invocations["changeUrl"].Last().Arguments[0]);
        }

        [Fact]
        public void EditingAnInputRedrawsAndChangesTheAddress()
        {
            // A comma-decimal culture checks that 40.5 is read and written back into the address
            // with a point.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            var app = Open("/");

            app.Find("input[name=inputWidth]").Change("40.5");
            app.Find("input[name=inputHeight]").Change("40");
            app.Find("input[name=inputDepth]").Change("20");

            // Once the three inputs change, the 40×40×20 box fits on A5.
            Assert.Equal("Format: A5 Landscape", Format(app));
            Assert.Equal("http://localhost/40.5/40/20/3/0", JSInterop.Invocations["changeUrl"].Last().Arguments[0]);
        }

        /// <summary>
        /// Token 0 leaves the file name as W_H_D; a nonzero token adds x and the token value.
        /// </summary>
        [Theory]
        [InlineData("/120/80/40", "tuckbox_120_80_40.svg")]
        [InlineData("/120/80/40/3/15", "tuckbox_120_80_40x15.svg")]
        public void SaveDownloadsTheDrawing(string path, string filename)
        {
            var app = Open(path);

            app.Find("button:first-of-type").Click();

            var call = Assert.Single(JSInterop.Invocations["download"]);
            Assert.Equal(new object[] { "div-svg-wrapper", filename }, call.Arguments);
            // download gets the wrapper's id rather than markup, so the svg must sit directly
            // inside that element.
            Assert.NotNull(app.Find("#div-svg-wrapper > svg"));
        }

        [Fact]
        public void NewWindowOpensTheDrawing()
        {
            var app = Open("/");

            app.Find("button:last-of-type").Click();

            Assert.Equal("div-svg-wrapper", Assert.Single(JSInterop.Invocations["openNewFrame"]).Arguments[0]);
        }

        [Fact]
        public void InputsAndButtonsAreLeftOutOfPrint()
        {
            var app = Open("/");

            // Every control has a .noprint ancestor and the drawing does not, so only the svg
            // reaches paper.
            Assert.All(app.FindAll("input, button"), e => Assert.NotNull(e.Closest(".noprint")));
            Assert.Null(app.Find("svg").Closest(".noprint"));
        }
    }
}
