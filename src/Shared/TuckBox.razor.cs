/*
 * Builds a folding-box cutting template as SVG, sized in millimetres, and writes it into a Blazor
 * render tree. The single BuildRenderTree override first turns the optional dimension parameters
 * into float coordinates: a row of x positions across the net and a column of y positions down it.
 * When the token compartment is on, three more y positions (tx1 to tx3) describe a strip that can
 * reach above the main net. From the outline's bounding size it picks the smallest listed sheet
 * that fits and an orientation, and collects warnings. It then emits the root svg, an optional
 * warning block, a format label, and one translated group of cut lines, fold lines and crop marks.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Globalization;

namespace BlazorTuckBoxGen.Shared
{
    /// <summary>
    /// Every parameter is optional: a null dimension falls back to a default inside
    /// BuildRenderTree, so the component draws a complete template even when no attributes are set.
    /// </summary>
    public class TuckBox: ComponentBase
    {
        /// <summary>
        /// Horizontal size of the two wide columns, x2 to x4 and x6 to x7; null means 120.
        /// </summary>
        [Parameter]
        public decimal? Width { get; set; }

        /// <summary>
        /// Vertical size of the main band between the folds at y3 and y6; null means 80.
        /// </summary>
        [Parameter]
        public decimal? Height { get; set; }

        /// <summary>
        /// Width of the narrow columns x1 to x2 and x4 to x6, and the extent of the flaps above y3
        /// and below y6; null means 40. It also caps joinSize and sets sideJoinSize to at least
        /// half of itself.
        /// </summary>
        [Parameter]
        public decimal? Depth { get; set; }

        /// <summary>
        /// Switches on the extra strip above the right-hand column x7 to x8; when false,
        /// TokenBoxDepth is ignored and treated as zero.
        /// </summary>
        [Parameter]
        public bool AddTokenBox { get; set; }

        /// <summary>
        /// Depth of the token compartment, read only when AddTokenBox is true, with null then
        /// meaning 10. A value above Height produces a warning but is still drawn.
        /// </summary>
        [Parameter]
        public decimal? TokenBoxDepth { get; set; }

        /// <summary>
        /// Amount taken off the right strip's width (x7 to x8) and off the bottom piece under x6 to
        /// x7; null means 3. It must stay below Depth, and below 5 when the compartment is on, or a
        /// warning is shown.
        /// </summary>
        [Parameter]
        public decimal? Margin { get; set; }

        /// <summary>
        /// Does all layout arithmetic and markup in one pass. The sequence numbers passed to the
        /// builder are fixed literals, one per call site, which Blazor's diffing relies on. Calls
        /// inside the warning loop reuse the same numbers on every pass. Any new element needs its
        /// own new literal rather than a computed one.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            // The numbers below are written with ToString(), so this render uses the invariant
            // culture, giving SVG its "." separator in every culture; the caller's culture comes
            // back at the end.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Warnings accumulate here, one AppendLine per problem, and are drawn on the sheet
            // later; none of them stops the template from being drawn.
            System.Text.StringBuilder errorLog = new System.Text.StringBuilder();

            // The nullable decimal parameters become floats with defaults, so all later geometry
            // is float arithmetic in millimetres.
            float frameWidth = (float)(Width ?? 120);
            float frameHeight = (float)(Height ?? 80);
            float frameDepth = (float)(Depth ?? 40);
            // With the compartment off, the depth is zero, so the height check below cannot fire
            // for it.
            float tokenBoxDepth = AddTokenBox ? (float)(TokenBoxDepth ?? 10) : 0;

            // Compares the compartment depth with the frame height; for example, Height 80 with
            // TokenBoxDepth 90 adds a warning.
            if (tokenBoxDepth > frameHeight)
            {
                errorLog.AppendLine("Token box cant be deeper than whole box.");
            }

            float margin = (float)(Margin ?? 3);

            // joinSize is the radius of the rounded top-tab corners, the length of the slits along
            // y2 and the diameter of the thumb notch. It stays 12 unless Depth or half the Width
            // is smaller: Width 20 with Depth 40 gives min(12, min(40, 10)) = 10.
            float joinSize = 12;
            joinSize = Math.Min(joinSize, Math.Min(frameDepth, frameWidth / 2));

            float sideJoinSize = frameDepth / 2;
            // sideJoinSize never drops below joinSize. Depth 40 gives max(12, 20) = 20, while
            // Depth 16 gives max(12, 8) = 12.
            sideJoinSize = Math.Max(joinSize, sideJoinSize);

            // x positions run left to right. x1 to x2 is a narrow column of width Depth, x2 to x4
            // a wide one of width Width, x4 to x6 narrow, x6 to x7 wide, and x7 to x8 a last strip
            // of width Depth minus Margin. x3 and x5 sit joinSize/2 inside x2 and x4 and bound the
            // slits along y2. Defaults give 0, 40, 46, 160, 154, 200, 320, 357.
            float x1 = 0;
            float x2 = x1 + frameDepth;
            float x3 = x2 + joinSize / 2;
            float x4 = x2 + frameWidth;
            float x5 = x4 - joinSize / 2;
            float x6 = x4 + frameDepth;
            float x7 = x6 + frameWidth;
            float x8 = x7 + frameDepth - margin;
            // Total template width, 357 with defaults; it drives both centring and the portrait
            // choice.
            float w = x8 - x1;

            // These stay zero unless the compartment is on, so they never lower the topmost point
            // taken below.
            float tx1 = 0;
            float tx2 = 0;
            float tx3 = 0;

            // y positions run top to bottom. y1 to y2 is a tab of height joinSize, y2 to y3 a flap
            // of height Depth, and y3 to y4 a band of height joinSize in the x2 to x4 column.
            // Defaults give 0, 12, 52, 64.
            float y1 = 0;
            float y2 = y1 + joinSize;
            float y3 = y2 + frameDepth;
            float y4 = y3 + joinSize;

            if (AddTokenBox)
            {
                // The compartment strip is laid out upward from tx3, which sits tokenBoxDepth
                // below y3. tx2 is one Width higher and tx1 a further tokenBoxDepth higher.
                // Defaults with TokenBoxDepth 10 give tx3 = 62, tx2 = -58 and tx1 = -68. The depth
                // cancels out of tx1, which always equals y3 - Width, so the strip can reach into
                // negative y.
                tx3 = y3 + tokenBoxDepth;
                tx2 = tx3 - frameWidth;
                tx1 = tx2 - tokenBoxDepth;
            }

            // y5 is where the rounded side flaps begin, sideJoinSize above the y3 fold (32 with
            // defaults). y6 is the lower edge of the main band (132) and y7 the foot of the short
            // bottom flaps (152). y8 is the foot of the Margin-shortened piece under x6 to x7
            // (169), and y9 the foot of the full-depth piece under x2 to x4 (172).
            float y5 = y3 - sideJoinSize;
            float y6 = y3 + frameHeight;
            float y7 = y6 + sideJoinSize;
            float y8 = y6 + frameDepth - margin;
            float y9 = y6 + frameDepth;

            // Topmost y of the outline. It is 0 without the compartment; otherwise it is the
            // smaller of 0 and tx1, since tx1 lies above tx2 and tx3, giving -68 with defaults.
            float minalltx = Math.Min(y1, Math.Min(tx2, Math.Min(tx3, tx1)));

            // Full template height from the topmost point to y9: 172 without the compartment, and
            // 172 + 68 = 240 with it on the defaults.
            float yall = y9 - minalltx;

            float longSide = Math.Max(x8 - x1, yall);
            float shortSide = Math.Min(x8 - x1, yall);

            // Sheet sizes in millimetres, each given long side first.
            float sra3Width = 450;
            float sra3Height = 320;

            float a4Width = 297;
            float a4Height = 210;

            float a3Width = 420;
            float a3Height = 297;

            float a5Width = 210;
            float a5Height = 148;

            // With Margin equal to or above Depth, the strip from x7 to x8 and the piece from y6
            // to y8 shrink to zero or negative size; the warning is logged and drawing goes on.
            if (margin >= frameDepth)
            {
                errorLog.AppendLine("Margin needs to be less than depth!");
            }

            // With the compartment on, a Margin of 5 or more warns; the default 3 passes.
            if (AddTokenBox && margin >= 5)
            {
                errorLog.AppendLine("Margin should be small if using token compartment!");
            }

            // longSide is the longer side of the template and shortSide the shorter side. The
            // sheet is compared long side to long side, and orientation is decided separately
            // below.
            if (longSide > sra3Width || shortSide > sra3Height)
            {
                errorLog.AppendLine("Does not fit on SRA3!");
            }

            string format = "SRA3";
            float W = sra3Width;
            float H = sra3Height;

            // The paper checks run from largest to smallest, and each one that passes overwrites
            // the previous choice, so the smallest sheet that fits wins. SRA3 stays selected even
            // when nothing fits. In that case the earlier check only adds a warning and drawing
            // continues. With defaults, longSide = 357 and shortSide = 172 fit A3 (420 x 297) but
            // not A4, so the result is A3.
            if (longSide < a3Width && shortSide < a3Height)
            {
                format = "A3";
                W = a3Width;
                H = a3Height;
            }
            if (longSide < a4Width && shortSide < a4Height)
            {
                format = "A4";
                W = a4Width;
                H = a4Height;
            }
            if (longSide < a5Width && shortSide < a5Height)
            {
                format = "A5";
                W = a5Width;
                H = a5Height;
            }

            // Portrait is chosen only when the template is strictly taller than wide, and it swaps
            // the sheet sides so the long side runs vertically; equal sizes stay landscape. With
            // defaults, w 357 against yall 172 gives A3 Landscape at 420 x 297.
            if (w < yall)
            {
                format += " Portrait";
                float t = W;
                W = H;
                H = t;
            } else {
                format += " Landscape";
            }

            // Centring offsets in sheet units, and offsetY also subtracts minalltx so negative
            // compartment coordinates move onto the sheet. Defaults on A3 landscape give offsetX =
            // (420 - 357) / 2 = 31.5 and, with the compartment, offsetY = (297 - 240) / 2 + 68 =
            // 96.5. When nothing fits SRA3 the offsets go negative and the outline runs past the
            // sheet edge.
            float offsetX = (W - w) / 2;
            float offsetY = (H - yall) / 2 - minalltx;

            builder.AddMarkupContent(0, @"
    ");
// Width and height carry mm units while the viewBox uses the same bare numbers, so one user unit
// equals one millimetre and every coordinate above prints at true size.
builder.OpenElement(1, "svg");
builder.AddAttribute(2, "x", "0");
builder.AddAttribute(3, "y", "0");
builder.AddAttribute(4, "width", (W).ToString() + "mm");
builder.AddAttribute(5, "height", (H).ToString() + "mm");
builder.AddAttribute(6, "viewBox", "0, 0, " + W.ToString() + ", " + (H).ToString());
builder.AddAttribute(7, "overflow", "inherit");
builder.AddAttribute(8, "preserveAspectRatio", "xMidYMid");
// The root font size is zero, so each text element below sets its own size in a style attribute
// instead of inheriting zero.
builder.AddAttribute(9, "font-size", "0");
builder.AddAttribute(10, "xml:space", "default");
builder.AddAttribute(11, "xmlns", "http://www.w3.org/2000/svg");
builder.AddAttribute(12, "xmlns:xlink", "http://www.w3.org/1999/xlink");
builder.AddAttribute(13, "xmlns:xml", "http://www.w3.org/XML/1998/namespace");
builder.AddAttribute(14, "version", "1.1");
builder.AddMarkupContent(15, @"
        ");
builder.OpenElement(16, "desc");
builder.AddMarkupContent(17, "\r\n            ");
// The description uses the raw parameters, so a null prints as an empty value rather than the
// drawing default. The compartment part follows with no separator, for example "TuckBox W:120 H:80
// D:40TD:10.".
builder.AddContent(18, string.Format("TuckBox W:{0} H:{1} D:{2}{3}.", Width, Height, Depth, AddTokenBox ? string.Format("TD:{0}", this.TokenBoxDepth) : ""));
builder.AddMarkupContent(19, "\r\n        ");
builder.CloseElement();
builder.AddMarkupContent(20, "\r\n        ");
// Cut lines are black and fold lines light grey, both 0.1 units (0.1 mm) wide; each line below
// only picks a class.
builder.AddMarkupContent(21, "<style type=\"text/css\">\r\n            line.cutLine {\r\n                stroke-width: 0.1;\r\n                stroke: black;\r\n            }\r\n\r\n            line.foldLine {\r\n                stroke-width: 0.1;\r\n                stroke: lightgray;\r\n                /* stroke-dasharray: 2 12; */\r\n            }\r\n\r\n            path.cutArc {\r\n                stroke-width: 0.1;\r\n                stroke: black;\r\n                fill: none;\r\n            }\r\n\r\n            line.cropLine {\r\n                stroke-width: 0.1;\r\n                stroke: black;\r\n            }\r\n        </style>\r\n");
// The warning block is emitted only when at least one warning was logged.
if(errorLog.Length > 0)
{
var errorsize = 10;
// Splitting on both '\r' and '\n' with empty entries removed gives one entry per warning, whatever
// newline AppendLine used.
string[] errors = errorLog.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
builder.AddContent(22, "            ");
builder.OpenElement(23, "g");
builder.AddAttribute(24, "class", "grpError");
builder.AddMarkupContent(25, "\r\n                ");
builder.OpenElement(26, "text");
builder.AddAttribute(27, "x", (W / 2).ToString());
// The text starts half the block height above the sheet centre, and each tspan steps down by
// errorsize, so the lines sit centred vertically. Two warnings on A3 landscape start at (297 - 20)
// / 2 = 138.5, with baselines at 148.5 and 158.5.
builder.AddAttribute(28, "y", ((H - ((errors.Length) * errorsize)) / 2).ToString());
builder.AddAttribute(29, "fill", "red");
builder.AddAttribute(30, "style", "font-size:" + errorsize.ToString() + "px;text-align:center;text-anchor:middle;stroke-width:3");
builder.AddMarkupContent(31, "\r\n\r\n");
// Each warning is its own tspan, reset to the centre x and stepped down one line.
foreach(var error in errors)
{
builder.AddContent(32, "                        ");
builder.OpenElement(33, "tspan");
builder.AddAttribute(34, "x", (W / 2).ToString());
builder.AddAttribute(35, "dy", (errorsize).ToString());
builder.AddContent(36, error);
builder.CloseElement();
builder.AddMarkupContent(37, "\r\n");
}
builder.AddMarkupContent(38, "\r\n                ");
builder.CloseElement();
builder.AddMarkupContent(39, "\r\n            ");
builder.CloseElement();
builder.AddMarkupContent(40, "\r\n");
}
// The format label sits at the sheet's top-left, outside the translated group, so it does not move
// with the template.
builder.AddContent(41, "        ");
builder.OpenElement(42, "text");
builder.AddAttribute(43, "x", "0");
builder.AddAttribute(44, "y", "5");
builder.AddAttribute(45, "style", "font-size:5px;");
builder.AddContent(46, "Format: ");
builder.AddContent(47, format);
builder.CloseElement();
builder.AddMarkupContent(48, "\r\n        ");
builder.OpenElement(49, "g");
builder.AddAttribute(50, "class", "grpAll");
// Everything inside this group uses template coordinates; the translate applies the centring
// offsets worked out above.
builder.AddAttribute(51, "transform", "translate(" + offsetX.ToString() + ", " + offsetY.ToString() + ")");
builder.AddMarkupContent(52, "\r\n\r\n            ");
builder.OpenElement(53, "g");
builder.AddAttribute(54, "class", "grpFrame");
builder.AddMarkupContent(55, "\r\n                ");
builder.OpenElement(56, "g");
builder.AddAttribute(57, "class", "grpCutLines");
builder.AddMarkupContent(58, "\r\n                    ");
// Top edge of the uppermost tab, shortened by joinSize at both ends, where the rounded corner arcs
// drawn further down take over.
builder.OpenElement(59, "line");
builder.AddAttribute(60, "class", "cutLine");
builder.AddAttribute(61, "x1", (x2 + joinSize).ToString());
builder.AddAttribute(62, "y1", y1.ToString());
builder.AddAttribute(63, "x2", (x4 - joinSize).ToString());
builder.AddAttribute(64, "y2", y1.ToString());
builder.CloseElement();
builder.AddMarkupContent(65, "\r\n                    ");
// Slits of length joinSize/2 along y2 at each end of the tab, from x2 to x3 here and from x5 to x4
// next; the fold on y2 spans only x3 to x5 between them.
builder.OpenElement(66, "line");
builder.AddAttribute(67, "class", "cutLine");
builder.AddAttribute(68, "x1", (x2).ToString());
builder.AddAttribute(69, "y1", (y2).ToString());
builder.AddAttribute(70, "x2", (x3).ToString());
builder.AddAttribute(71, "y2", (y2).ToString());
builder.CloseElement();
builder.AddMarkupContent(72, "\r\n                    ");
builder.OpenElement(73, "line");
builder.AddAttribute(74, "class", "cutLine");
builder.AddAttribute(75, "x1", (x5).ToString());
builder.AddAttribute(76, "y1", (y2).ToString());
builder.AddAttribute(77, "x2", (x4).ToString());
builder.AddAttribute(78, "y2", (y2).ToString());
builder.CloseElement();
builder.AddMarkupContent(79, "\r\n                    ");
// Top edge of the left rounded flap at y5. It starts sideJoinSize in from x1, where its corner arc
// ends, and runs to x2; the next line mirrors it on the x4 to x6 column.
builder.OpenElement(80, "line");
builder.AddAttribute(81, "class", "cutLine");
builder.AddAttribute(82, "x1", (x1 + sideJoinSize).ToString());
builder.AddAttribute(83, "y1", (y5).ToString());
builder.AddAttribute(84, "x2", (x2).ToString());
builder.AddAttribute(85, "y2", (y5).ToString());
builder.CloseElement();
builder.AddMarkupContent(86, "\r\n                    ");
builder.OpenElement(87, "line");
builder.AddAttribute(88, "class", "cutLine");
builder.AddAttribute(89, "x1", (x4).ToString());
builder.AddAttribute(90, "y1", (y5).ToString());
builder.AddAttribute(91, "x2", (x6 - sideJoinSize).ToString());
builder.AddAttribute(92, "y2", (y5).ToString());
builder.CloseElement();
builder.AddMarkupContent(93, "\r\n");
// notchStart and notchEnd centre a gap of width joinSize on the x6 to x7 column along y3, giving
// 254 and 266 with defaults. The straight cuts along y3 stop at each end and the notch arc joins
// them.
float notchStart = x6 + (x7 - x6) / 2 - joinSize / 2;
builder.AddContent(94, "                    ");
builder.OpenElement(95, "line");
builder.AddAttribute(96, "class", "cutLine");
builder.AddAttribute(97, "x1", (x6).ToString());
builder.AddAttribute(98, "y1", (y3).ToString());
builder.AddAttribute(99, "x2", (notchStart).ToString());
builder.AddAttribute(100, "y2", (y3).ToString());
builder.CloseElement();
builder.AddMarkupContent(101, "\r\n");
float notchEnd = x6 + (x7 - x6) / 2 + joinSize / 2;
// With the compartment on, the strip is cut free along x7 from tx3 up to tx1 and capped at tx1,
// and its outer edge at x8 runs from tx1 down to y6. The y3 cut right of the notch stops at x7
// because the strip continues upward. Without the compartment, that cut goes on to x8 and the
// outer edge spans only y3 to y6.
if (AddTokenBox)
{
builder.AddMarkupContent(102, @"                        
                        ");
builder.OpenElement(103, "line");
builder.AddAttribute(104, "class", "cutLine t1");
builder.AddAttribute(105, "x1", (x7).ToString());
builder.AddAttribute(106, "y1", (tx3).ToString());
builder.AddAttribute(107, "x2", (x7).ToString());
builder.AddAttribute(108, "y2", (tx1).ToString());
builder.CloseElement();
builder.AddMarkupContent(109, "\r\n                        ");
builder.OpenElement(110, "line");
builder.AddAttribute(111, "class", "cutLine");
builder.AddAttribute(112, "x1", (x7).ToString());
builder.AddAttribute(113, "y1", (tx1).ToString());
builder.AddAttribute(114, "x2", (x8).ToString());
builder.AddAttribute(115, "y2", (tx1).ToString());
builder.CloseElement();
builder.AddMarkupContent(116, "\r\n                        ");
builder.OpenElement(117, "line");
builder.AddAttribute(118, "class", "cutLine");
builder.AddAttribute(119, "x1", (x8).ToString());
builder.AddAttribute(120, "y1", (tx1).ToString());
builder.AddAttribute(121, "x2", (x8).ToString());
builder.AddAttribute(122, "y2", (y6).ToString());
builder.CloseElement();
builder.AddMarkupContent(123, "\r\n                        ");
builder.OpenElement(124, "line");
builder.AddAttribute(125, "class", "cutLine");
builder.AddAttribute(126, "x1", (notchEnd).ToString());
builder.AddAttribute(127, "y1", (y3).ToString());
builder.AddAttribute(128, "x2", (x7).ToString());
builder.AddAttribute(129, "y2", (y3).ToString());
builder.CloseElement();
builder.AddMarkupContent(130, "\r\n");
}
else
{
builder.AddMarkupContent(131, @"                        
                        ");
builder.OpenElement(132, "line");
builder.AddAttribute(133, "class", "cutLine");
builder.AddAttribute(134, "x1", (notchEnd).ToString());
builder.AddAttribute(135, "y1", (y3).ToString());
builder.AddAttribute(136, "x2", (x8).ToString());
builder.AddAttribute(137, "y2", (y3).ToString());
builder.CloseElement();
builder.AddMarkupContent(138, "\r\n                        ");
builder.OpenElement(139, "line");
builder.AddAttribute(140, "class", "cutLine");
builder.AddAttribute(141, "x1", (x8).ToString());
builder.AddAttribute(142, "y1", (y3).ToString());
builder.AddAttribute(143, "x2", (x8).ToString());
builder.AddAttribute(144, "y2", (y6).ToString());
builder.CloseElement();
builder.AddMarkupContent(145, "\r\n");
}
builder.AddMarkupContent(146, "\r\n                    ");
// Bottom end of the right strip at y6, drawn in both cases.
builder.OpenElement(147, "line");
builder.AddAttribute(148, "class", "cutLine");
builder.AddAttribute(149, "x1", (x7).ToString());
builder.AddAttribute(150, "y1", (y6).ToString());
builder.AddAttribute(151, "x2", (x8).ToString());
builder.AddAttribute(152, "y2", (y6).ToString());
builder.CloseElement();
builder.AddMarkupContent(153, "\r\n                    ");
// Feet of the two short bottom flaps at y7, under the x1 to x2 and x4 to x6 columns.
builder.OpenElement(154, "line");
builder.AddAttribute(155, "class", "cutLine");
builder.AddAttribute(156, "x1", (x1).ToString());
builder.AddAttribute(157, "y1", (y7).ToString());
builder.AddAttribute(158, "x2", (x2).ToString());
builder.AddAttribute(159, "y2", (y7).ToString());
builder.CloseElement();
builder.AddMarkupContent(160, "\r\n                    ");
builder.OpenElement(161, "line");
builder.AddAttribute(162, "class", "cutLine");
builder.AddAttribute(163, "x1", (x4).ToString());
builder.AddAttribute(164, "y1", (y7).ToString());
builder.AddAttribute(165, "x2", (x6).ToString());
builder.AddAttribute(166, "y2", (y7).ToString());
builder.CloseElement();
builder.AddMarkupContent(167, "\r\n                    ");
// Foot of the Margin-shortened piece under x6 to x7 at y8; the next line is the foot of the
// full-depth piece under x2 to x4 at y9.
builder.OpenElement(168, "line");
builder.AddAttribute(169, "class", "cutLine");
builder.AddAttribute(170, "x1", (x6).ToString());
builder.AddAttribute(171, "y1", (y8).ToString());
builder.AddAttribute(172, "x2", (x7).ToString());
builder.AddAttribute(173, "y2", (y8).ToString());
builder.CloseElement();
builder.AddMarkupContent(174, "\r\n                    ");
builder.OpenElement(175, "line");
builder.AddAttribute(176, "class", "cutLine");
builder.AddAttribute(177, "x1", (x2).ToString());
builder.AddAttribute(178, "y1", (y9).ToString());
builder.AddAttribute(179, "x2", (x4).ToString());
builder.AddAttribute(180, "y2", (y9).ToString());
builder.CloseElement();
builder.AddMarkupContent(181, @"

                    ");
// Outer left edge from y3 (y5 + sideJoinSize equals y3) down to the foot of the bottom flap at y7;
// above y3, the corner arc forms the edge.
builder.OpenElement(182, "line");
builder.AddAttribute(183, "class", "cutLine");
builder.AddAttribute(184, "x1", (x1).ToString());
builder.AddAttribute(185, "y1", (y5 + sideJoinSize).ToString());
builder.AddAttribute(186, "x2", (x1).ToString());
builder.AddAttribute(187, "y2", (y7).ToString());
builder.CloseElement();
builder.AddMarkupContent(188, "\r\n                    ");
// Cuts along x2 and x4 from y2 to y4 separate the x2 to x4 column's flap and band from the narrow
// columns beside it; below y6, the same verticals bound the full-depth bottom piece.
builder.OpenElement(189, "line");
builder.AddAttribute(190, "class", "cutLine");
builder.AddAttribute(191, "x1", (x2).ToString());
builder.AddAttribute(192, "y1", (y1 + joinSize).ToString());
builder.AddAttribute(193, "x2", (x2).ToString());
builder.AddAttribute(194, "y2", (y4).ToString());
builder.CloseElement();
builder.AddMarkupContent(195, "\r\n                    ");
builder.OpenElement(196, "line");
builder.AddAttribute(197, "class", "cutLine");
builder.AddAttribute(198, "x1", (x2).ToString());
builder.AddAttribute(199, "y1", (y6).ToString());
builder.AddAttribute(200, "x2", (x2).ToString());
builder.AddAttribute(201, "y2", (y9).ToString());
builder.CloseElement();
builder.AddMarkupContent(202, "\r\n                    ");
builder.OpenElement(203, "line");
builder.AddAttribute(204, "class", "cutLine l5");
builder.AddAttribute(205, "x1", (x4).ToString());
builder.AddAttribute(206, "y1", (y1 + joinSize).ToString());
builder.AddAttribute(207, "x2", (x4).ToString());
builder.AddAttribute(208, "y2", (y4).ToString());
builder.CloseElement();
builder.AddMarkupContent(209, "\r\n                    ");
builder.OpenElement(210, "line");
builder.AddAttribute(211, "class", "cutLine");
builder.AddAttribute(212, "x1", (x4).ToString());
builder.AddAttribute(213, "y1", (y6).ToString());
builder.AddAttribute(214, "x2", (x4).ToString());
builder.AddAttribute(215, "y2", (y9).ToString());
builder.CloseElement();
builder.AddMarkupContent(216, "\r\n                    ");
builder.OpenElement(217, "line");
builder.AddAttribute(218, "class", "cutLine");
builder.AddAttribute(219, "x1", (x6).ToString());
builder.AddAttribute(220, "y1", (y5 + sideJoinSize).ToString());
builder.AddAttribute(221, "x2", (x6).ToString());
builder.AddAttribute(222, "y2", (y3).ToString());
builder.CloseElement();
builder.AddMarkupContent(223, "\r\n                    ");
// The x6 edge below y6 is shared by the short flap ending at y7 and the piece ending at y8, so it
// runs to whichever is lower.
builder.OpenElement(224, "line");
builder.AddAttribute(225, "class", "cutLine");
builder.AddAttribute(226, "x1", (x6).ToString());
builder.AddAttribute(227, "y1", (y6).ToString());
builder.AddAttribute(228, "x2", (x6).ToString());
builder.AddAttribute(229, "y2", (Math.Max(y7, y8)).ToString());
builder.CloseElement();
builder.AddMarkupContent(230, "\r\n                    ");
builder.OpenElement(231, "line");
builder.AddAttribute(232, "class", "cutLine");
builder.AddAttribute(233, "x1", (x7).ToString());
builder.AddAttribute(234, "y1", (y6).ToString());
builder.AddAttribute(235, "x2", (x7).ToString());
builder.AddAttribute(236, "y2", (y8).ToString());
builder.CloseElement();
builder.AddMarkupContent(237, @"

                    ");
// A quarter-circle arc from (x2, y2) to joinSize right and up, meeting the tab's top edge. Sweep
// flag 1 puts its centre joinSize inside the corner, so it rounds the corner outward. The next arc
// mirrors it at x4 with sweep 0 and a negative x step.
builder.OpenElement(238, "path");
builder.AddAttribute(239, "class", "cutArc");
builder.AddAttribute(240, "d", "M " + x2.ToString() + " " + y2.ToString() + " a " + joinSize.ToString() + " " + joinSize.ToString() + " 0 0 " + (1).ToString() + " " + joinSize.ToString() + " " + (-joinSize).ToString());
builder.CloseElement();
builder.AddMarkupContent(241, @"

                    ");
builder.OpenElement(242, "path");
builder.AddAttribute(243, "class", "cutArc");
builder.AddAttribute(244, "d", "M " + x4.ToString() + " " + y2.ToString() + " a " + joinSize.ToString() + " " + joinSize.ToString() + " 0 0 " + (0).ToString() + " " + (-joinSize).ToString() + " " + (-joinSize).ToString());
builder.CloseElement();
builder.AddMarkupContent(245, @"

                    ");
// The same rounded-corner shape with radius sideJoinSize for the side flaps, from (x1, y3) up to
// (x1 + sideJoinSize, y5), mirrored at x6 next.
builder.OpenElement(246, "path");
builder.AddAttribute(247, "class", "cutArc");
builder.AddAttribute(248, "d", "M " + x1.ToString() + " " + y3.ToString() + " a " + sideJoinSize.ToString() + " " + sideJoinSize.ToString() + " 0 0 " + (1).ToString() + " " + sideJoinSize.ToString() + " " + (-sideJoinSize).ToString());
builder.CloseElement();
builder.AddMarkupContent(249, @"

                    ");
builder.OpenElement(250, "path");
builder.AddAttribute(251, "class", "cutArc");
builder.AddAttribute(252, "d", "M " + x6.ToString() + " " + y3.ToString() + " a " + sideJoinSize.ToString() + " " + sideJoinSize.ToString() + " 0 0 " + (0).ToString() + " " + (-sideJoinSize).ToString() + " " + (-sideJoinSize).ToString());
builder.CloseElement();
builder.AddMarkupContent(253, @"

                    ");
// Sweep 0 sends the half circle below y3, so the notch cuts joinSize/2 (6 with defaults) into the
// x6 to x7 column.
builder.OpenElement(254, "path");
builder.AddAttribute(255, "class", "cutArc");
// This half circle of diameter joinSize forms the thumb notch between notchStart and notchEnd.
builder.AddAttribute(256, "d", "M " + notchStart.ToString() + " " + y3.ToString() + " a " + (joinSize / 2).ToString() + " " + (joinSize / 2).ToString() + " 0 0 " + (0).ToString() + " " + joinSize.ToString() + " 0");
builder.CloseElement();
builder.AddMarkupContent(257, @"


                ");
builder.CloseElement();
builder.AddMarkupContent(258, "\r\n                ");
// Fold lines go in their own group and mark the panel edges that are left uncut.
builder.OpenElement(259, "g");
builder.AddAttribute(260, "class", "grpFold");
builder.AddMarkupContent(261, "\r\n                    ");
builder.OpenElement(262, "line");
builder.AddAttribute(263, "class", "foldLine");
builder.AddAttribute(264, "x1", (x3).ToString());
builder.AddAttribute(265, "y1", (y2).ToString());
builder.AddAttribute(266, "x2", (x5).ToString());
builder.AddAttribute(267, "y2", (y2).ToString());
builder.CloseElement();
builder.AddMarkupContent(268, "\r\n                    ");
// The y3 fold spans x1 to x6 and the y6 fold spans x1 to x7. The verticals at x2 and x4 fold only
// from y4 to y6, because above y4 those edges are cut.
builder.OpenElement(269, "line");
builder.AddAttribute(270, "class", "foldLine");
builder.AddAttribute(271, "x1", (x1).ToString());
builder.AddAttribute(272, "y1", (y3).ToString());
builder.AddAttribute(273, "x2", (x6).ToString());
builder.AddAttribute(274, "y2", (y3).ToString());
builder.CloseElement();
builder.AddMarkupContent(275, "\r\n                    ");
builder.OpenElement(276, "line");
builder.AddAttribute(277, "class", "foldLine");
builder.AddAttribute(278, "x1", (x2).ToString());
builder.AddAttribute(279, "y1", (y4).ToString());
builder.AddAttribute(280, "x2", (x4).ToString());
builder.AddAttribute(281, "y2", (y4).ToString());
builder.CloseElement();
builder.AddMarkupContent(282, "\r\n                    ");
builder.OpenElement(283, "line");
builder.AddAttribute(284, "class", "foldLine");
builder.AddAttribute(285, "x1", (x1).ToString());
builder.AddAttribute(286, "y1", (y6).ToString());
builder.AddAttribute(287, "x2", (x7).ToString());
builder.AddAttribute(288, "y2", (y6).ToString());
builder.CloseElement();
builder.AddMarkupContent(289, @"

                    ");
builder.OpenElement(290, "line");
builder.AddAttribute(291, "class", "foldLine");
builder.AddAttribute(292, "x1", (x2).ToString());
builder.AddAttribute(293, "y1", (y4).ToString());
builder.AddAttribute(294, "x2", (x2).ToString());
builder.AddAttribute(295, "y2", (y6).ToString());
builder.CloseElement();
builder.AddMarkupContent(296, "\r\n                    ");
builder.OpenElement(297, "line");
builder.AddAttribute(298, "class", "foldLine");
builder.AddAttribute(299, "x1", (x4).ToString());
builder.AddAttribute(300, "y1", (y4).ToString());
builder.AddAttribute(301, "x2", (x4).ToString());
builder.AddAttribute(302, "y2", (y6).ToString());
builder.CloseElement();
builder.AddMarkupContent(303, "\r\n                    ");
builder.OpenElement(304, "line");
builder.AddAttribute(305, "class", "foldLine");
builder.AddAttribute(306, "x1", (x6).ToString());
builder.AddAttribute(307, "y1", (y3).ToString());
builder.AddAttribute(308, "x2", (x6).ToString());
builder.AddAttribute(309, "y2", (y6).ToString());
builder.CloseElement();
builder.AddMarkupContent(310, "\r\n\r\n");
// With the compartment, the strip folds across at tx2 and tx3, and along x7 only from tx3 down to
// y6, since above tx3 the x7 edge is cut. Without it, x7 folds the whole way from y3 to y6.
if (AddTokenBox)
{
builder.AddMarkupContent(311, @"                        
                        ");
builder.OpenElement(312, "line");
builder.AddAttribute(313, "class", "foldLine");
builder.AddAttribute(314, "x1", (x7).ToString());
builder.AddAttribute(315, "y1", (tx2).ToString());
builder.AddAttribute(316, "x2", (x8).ToString());
builder.AddAttribute(317, "y2", (tx2).ToString());
builder.CloseElement();
builder.AddMarkupContent(318, "\r\n                        ");
builder.OpenElement(319, "line");
builder.AddAttribute(320, "class", "foldLine");
builder.AddAttribute(321, "x1", (x7).ToString());
builder.AddAttribute(322, "y1", (tx3).ToString());
builder.AddAttribute(323, "x2", (x8).ToString());
builder.AddAttribute(324, "y2", (tx3).ToString());
builder.CloseElement();
builder.AddMarkupContent(325, "\r\n                        ");
builder.OpenElement(326, "line");
builder.AddAttribute(327, "class", "foldLine ft3");
builder.AddAttribute(328, "x1", (x7).ToString());
builder.AddAttribute(329, "y1", (tx3).ToString());
builder.AddAttribute(330, "x2", (x7).ToString());
builder.AddAttribute(331, "y2", (y6).ToString());
builder.CloseElement();
builder.AddMarkupContent(332, "\r\n");
}
else
{
builder.AddContent(333, "                        ");
builder.OpenElement(334, "line");
builder.AddAttribute(335, "class", "foldLine");
builder.AddAttribute(336, "x1", (x7).ToString());
builder.AddAttribute(337, "y1", (y3).ToString());
builder.AddAttribute(338, "x2", (x7).ToString());
builder.AddAttribute(339, "y2", (y6).ToString());
builder.CloseElement();
builder.AddMarkupContent(340, "\r\n");
}
builder.AddMarkupContent(341, @"

                ");
builder.CloseElement();
builder.AddMarkupContent(342, "\r\n            ");
builder.CloseElement();
builder.AddMarkupContent(343, "\r\n            ");
// Crop marks are short lines set just outside the outline at its corners and fold heights. They
// lie beyond the bounding size used for sheet choice and centring, so they fall in the space
// around it.
builder.OpenElement(344, "g");
builder.AddAttribute(345, "class", "grpCrop");
builder.AddMarkupContent(346, "\r\n");
// CROPMARKS
float crw = joinSize / 3;
// Each mark is crw long and starts crm away from the edge it points at; both equal joinSize / 3,
// which is 4 with defaults, so a mark above y1 spans y = -8 to -4.
float crm = joinSize / 3;
builder.AddContent(347, "                ");
builder.OpenElement(348, "line");
builder.AddAttribute(349, "class", "cropLine");
builder.AddAttribute(350, "x1", (x1).ToString());
builder.AddAttribute(351, "x2", (x1).ToString());
builder.AddAttribute(352, "y1", (y5 - crm - crw).ToString());
builder.AddAttribute(353, "y2", (y5 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(354, "\r\n                ");
builder.OpenElement(355, "line");
builder.AddAttribute(356, "class", "cropLine");
builder.AddAttribute(357, "x1", (x1).ToString());
builder.AddAttribute(358, "x2", (x1).ToString());
builder.AddAttribute(359, "y1", (y7 + crm + crw).ToString());
builder.AddAttribute(360, "y2", (y7 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(361, "\r\n\r\n                ");
builder.OpenElement(362, "line");
builder.AddAttribute(363, "class", "cropLine");
builder.AddAttribute(364, "x1", (x2).ToString());
builder.AddAttribute(365, "x2", (x2).ToString());
builder.AddAttribute(366, "y1", (y1 - crm - crw).ToString());
builder.AddAttribute(367, "y2", (y1 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(368, "\r\n                ");
builder.OpenElement(369, "line");
builder.AddAttribute(370, "class", "cropLine");
builder.AddAttribute(371, "x1", (x2).ToString());
builder.AddAttribute(372, "x2", (x2).ToString());
builder.AddAttribute(373, "y1", (y9 + crm + crw).ToString());
builder.AddAttribute(374, "y2", (y9 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(375, "\r\n\r\n                ");
builder.OpenElement(376, "line");
builder.AddAttribute(377, "class", "cropLine");
builder.AddAttribute(378, "x1", (x4).ToString());
builder.AddAttribute(379, "x2", (x4).ToString());
builder.AddAttribute(380, "y1", (y1 - crm - crw).ToString());
builder.AddAttribute(381, "y2", (y1 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(382, "\r\n                ");
builder.OpenElement(383, "line");
builder.AddAttribute(384, "class", "cropLine");
builder.AddAttribute(385, "x1", (x4).ToString());
builder.AddAttribute(386, "x2", (x4).ToString());
builder.AddAttribute(387, "y1", (y9 + crm + crw).ToString());
builder.AddAttribute(388, "y2", (y9 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(389, "\r\n\r\n                ");
builder.OpenElement(390, "line");
builder.AddAttribute(391, "class", "cropLine");
builder.AddAttribute(392, "x1", (x6).ToString());
builder.AddAttribute(393, "x2", (x6).ToString());
builder.AddAttribute(394, "y1", (y5 - crm - crw).ToString());
builder.AddAttribute(395, "y2", (y5 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(396, "\r\n                ");
builder.OpenElement(397, "line");
builder.AddAttribute(398, "class", "cropLine");
builder.AddAttribute(399, "x1", (x6).ToString());
builder.AddAttribute(400, "x2", (x6).ToString());
// Uses the lower of y7 and y8, matching the x6 cut that runs to the lower of the two.
builder.AddAttribute(401, "y1", (Math.Max(y7, y8) + crm + crw).ToString());
builder.AddAttribute(402, "y2", (Math.Max(y7, y8) + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(403, "\r\n\r\n");
// Top marks for the right strip sit above minalltx when the compartment is on, since the strip can
// reach the top of the outline, and above y3 otherwise, where the strip starts.
if (AddTokenBox)
{
builder.AddContent(404, "                    ");
builder.OpenElement(405, "line");
builder.AddAttribute(406, "class", "cropLine");
builder.AddAttribute(407, "x1", (x7).ToString());
builder.AddAttribute(408, "x2", (x7).ToString());
builder.AddAttribute(409, "y1", (minalltx - crm - crw).ToString());
builder.AddAttribute(410, "y2", (minalltx - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(411, "\r\n");
builder.AddContent(412, "                    ");
builder.OpenElement(413, "line");
builder.AddAttribute(414, "class", "cropLine");
builder.AddAttribute(415, "x1", (x8).ToString());
builder.AddAttribute(416, "x2", (x8).ToString());
builder.AddAttribute(417, "y1", (minalltx - crm - crw).ToString());
builder.AddAttribute(418, "y2", (minalltx - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(419, "\r\n");
}
else
{
builder.AddContent(420, "                    ");
builder.OpenElement(421, "line");
builder.AddAttribute(422, "class", "cropLine");
builder.AddAttribute(423, "x1", (x7).ToString());
builder.AddAttribute(424, "x2", (x7).ToString());
builder.AddAttribute(425, "y1", (y3 - crm - crw).ToString());
builder.AddAttribute(426, "y2", (y3 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(427, "\r\n");
builder.AddContent(428, "                    ");
builder.OpenElement(429, "line");
builder.AddAttribute(430, "class", "cropLine");
builder.AddAttribute(431, "x1", (x8).ToString());
builder.AddAttribute(432, "x2", (x8).ToString());
builder.AddAttribute(433, "y1", (y3 - crm - crw).ToString());
builder.AddAttribute(434, "y2", (y3 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(435, "\r\n");
}
builder.AddContent(436, "                ");
builder.OpenElement(437, "line");
builder.AddAttribute(438, "class", "cropLine");
builder.AddAttribute(439, "x1", (x7).ToString());
builder.AddAttribute(440, "x2", (x7).ToString());
// Bottom marks at x7 and x8 sit below y8 and y6, the lower ends of those two edges.
builder.AddAttribute(441, "y1", (y8 + crm + crw).ToString());
builder.AddAttribute(442, "y2", (y8 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(443, "\r\n\r\n                ");
builder.OpenElement(444, "line");
builder.AddAttribute(445, "class", "cropLine");
builder.AddAttribute(446, "x1", (x8).ToString());
builder.AddAttribute(447, "x2", (x8).ToString());
builder.AddAttribute(448, "y1", (y6 + crm + crw).ToString());
builder.AddAttribute(449, "y2", (y6 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(450, "\r\n\r\n                ");
builder.OpenElement(451, "line");
builder.AddAttribute(452, "class", "cropLine");
builder.AddAttribute(453, "x1", (x3).ToString());
builder.AddAttribute(454, "x2", (x3).ToString());
builder.AddAttribute(455, "y1", (y1 - crm - crw).ToString());
builder.AddAttribute(456, "y2", (y1 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(457, "\r\n                ");
builder.OpenElement(458, "line");
builder.AddAttribute(459, "class", "cropLine");
builder.AddAttribute(460, "x1", (x3).ToString());
builder.AddAttribute(461, "x2", (x3).ToString());
builder.AddAttribute(462, "y1", (y9 + crm + crw).ToString());
builder.AddAttribute(463, "y2", (y9 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(464, "\r\n\r\n                ");
builder.OpenElement(465, "line");
builder.AddAttribute(466, "class", "cropLine");
builder.AddAttribute(467, "x1", (x5).ToString());
builder.AddAttribute(468, "x2", (x5).ToString());
builder.AddAttribute(469, "y1", (y1 - crm - crw).ToString());
builder.AddAttribute(470, "y2", (y1 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(471, "\r\n                ");
builder.OpenElement(472, "line");
builder.AddAttribute(473, "class", "cropLine");
builder.AddAttribute(474, "x1", (x5).ToString());
builder.AddAttribute(475, "x2", (x5).ToString());
builder.AddAttribute(476, "y1", (y9 + crm + crw).ToString());
builder.AddAttribute(477, "y2", (y9 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(478, "\r\n\r\n                ");
// Horizontal marks from here on point at the heights y1 to y9. Each sits outside the leftmost or
// rightmost edge present at that height, for example x2 and x4 at y1, or x1 and x8 at y3.
builder.OpenElement(479, "line");
builder.AddAttribute(480, "class", "cropLine");
builder.AddAttribute(481, "y1", (y1).ToString());
builder.AddAttribute(482, "y2", (y1).ToString());
builder.AddAttribute(483, "x1", (x2 - crm - crw).ToString());
builder.AddAttribute(484, "x2", (x2 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(485, "\r\n                ");
builder.OpenElement(486, "line");
builder.AddAttribute(487, "class", "cropLine");
builder.AddAttribute(488, "y1", (y1).ToString());
builder.AddAttribute(489, "y2", (y1).ToString());
builder.AddAttribute(490, "x1", (x4 + crm + crw).ToString());
builder.AddAttribute(491, "x2", (x4 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(492, "\r\n\r\n                ");
builder.OpenElement(493, "line");
builder.AddAttribute(494, "class", "cropLine");
builder.AddAttribute(495, "y1", (y2).ToString());
builder.AddAttribute(496, "y2", (y2).ToString());
builder.AddAttribute(497, "x1", (x2 - crm - crw).ToString());
builder.AddAttribute(498, "x2", (x2 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(499, "\r\n                ");
builder.OpenElement(500, "line");
builder.AddAttribute(501, "class", "cropLine");
builder.AddAttribute(502, "y1", (y2).ToString());
builder.AddAttribute(503, "y2", (y2).ToString());
builder.AddAttribute(504, "x1", (x4 + crm + crw).ToString());
builder.AddAttribute(505, "x2", (x4 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(506, "\r\n\r\n                ");
builder.OpenElement(507, "line");
builder.AddAttribute(508, "class", "cropLine");
builder.AddAttribute(509, "y1", (y5).ToString());
builder.AddAttribute(510, "y2", (y5).ToString());
builder.AddAttribute(511, "x1", (x1 - crm - crw).ToString());
builder.AddAttribute(512, "x2", (x1 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(513, "\r\n                ");
builder.OpenElement(514, "line");
builder.AddAttribute(515, "class", "cropLine");
builder.AddAttribute(516, "y1", (y5).ToString());
builder.AddAttribute(517, "y2", (y5).ToString());
builder.AddAttribute(518, "x1", (x6 + crm + crw).ToString());
builder.AddAttribute(519, "x2", (x6 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(520, "\r\n\r\n                ");
builder.OpenElement(521, "line");
builder.AddAttribute(522, "class", "cropLine");
builder.AddAttribute(523, "y1", (y3).ToString());
builder.AddAttribute(524, "y2", (y3).ToString());
builder.AddAttribute(525, "x1", (x1 - crm - crw).ToString());
builder.AddAttribute(526, "x2", (x1 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(527, "\r\n                ");
builder.OpenElement(528, "line");
builder.AddAttribute(529, "class", "cropLine");
builder.AddAttribute(530, "y1", (y3).ToString());
builder.AddAttribute(531, "y2", (y3).ToString());
builder.AddAttribute(532, "x1", (x8 + crm + crw).ToString());
builder.AddAttribute(533, "x2", (x8 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(534, "\r\n\r\n                ");
builder.OpenElement(535, "line");
builder.AddAttribute(536, "class", "cropLine");
builder.AddAttribute(537, "y1", (y4).ToString());
builder.AddAttribute(538, "y2", (y4).ToString());
builder.AddAttribute(539, "x1", (x1 - crm - crw).ToString());
builder.AddAttribute(540, "x2", (x1 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(541, "\r\n                ");
builder.OpenElement(542, "line");
builder.AddAttribute(543, "class", "cropLine");
builder.AddAttribute(544, "y1", (y4).ToString());
builder.AddAttribute(545, "y2", (y4).ToString());
builder.AddAttribute(546, "x1", (x8 + crm + crw).ToString());
builder.AddAttribute(547, "x2", (x8 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(548, "\r\n\r\n                ");
builder.OpenElement(549, "line");
builder.AddAttribute(550, "class", "cropLine");
builder.AddAttribute(551, "y1", (y6).ToString());
builder.AddAttribute(552, "y2", (y6).ToString());
builder.AddAttribute(553, "x1", (x1 - crm - crw).ToString());
builder.AddAttribute(554, "x2", (x1 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(555, "\r\n                ");
builder.OpenElement(556, "line");
builder.AddAttribute(557, "class", "cropLine");
builder.AddAttribute(558, "y1", (y6).ToString());
builder.AddAttribute(559, "y2", (y6).ToString());
builder.AddAttribute(560, "x1", (x8 + crm + crw).ToString());
builder.AddAttribute(561, "x2", (x8 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(562, "\r\n\r\n                ");
builder.OpenElement(563, "line");
builder.AddAttribute(564, "class", "cropLine");
builder.AddAttribute(565, "y1", (y7).ToString());
builder.AddAttribute(566, "y2", (y7).ToString());
builder.AddAttribute(567, "x1", (x1 - crm - crw).ToString());
builder.AddAttribute(568, "x2", (x1 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(569, "\r\n                ");
builder.OpenElement(570, "line");
builder.AddAttribute(571, "class", "cropLine");
builder.AddAttribute(572, "y1", (y7).ToString());
builder.AddAttribute(573, "y2", (y7).ToString());
// At y7, the right mark goes past x7 when the x6 to x7 piece reaches lower than y7 (y8 > y7), and
// past x6 otherwise. Defaults give y8 169 against y7 152, so it sits right of x7.
builder.AddAttribute(574, "x1", ((y8 > y7 ? x7 : x6) + crm + crw).ToString());
builder.AddAttribute(575, "x2", ((y8 > y7 ? x7 : x6) + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(576, "\r\n\r\n                ");
builder.OpenElement(577, "line");
builder.AddAttribute(578, "class", "cropLine");
builder.AddAttribute(579, "y1", (y8).ToString());
builder.AddAttribute(580, "y2", (y8).ToString());
// At y8, the left mark sits beside x6 when that piece is the lower one and beside x1 otherwise;
// with defaults it spans x = 192 to 196.
builder.AddAttribute(581, "x1", ((y8 > y7 ? x6 : x1) - crm - crw).ToString());
builder.AddAttribute(582, "x2", ((y8 > y7 ? x6 : x1) - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(583, "\r\n                ");
builder.OpenElement(584, "line");
builder.AddAttribute(585, "class", "cropLine");
builder.AddAttribute(586, "y1", (y8).ToString());
builder.AddAttribute(587, "y2", (y8).ToString());
builder.AddAttribute(588, "x1", (x7 + crm + crw).ToString());
builder.AddAttribute(589, "x2", (x7 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(590, "\r\n\r\n                ");
builder.OpenElement(591, "line");
builder.AddAttribute(592, "class", "cropLine");
builder.AddAttribute(593, "y1", (y9).ToString());
builder.AddAttribute(594, "y2", (y9).ToString());
builder.AddAttribute(595, "x1", (x2 - crm - crw).ToString());
builder.AddAttribute(596, "x2", (x2 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(597, "\r\n                ");
builder.OpenElement(598, "line");
builder.AddAttribute(599, "class", "cropLine");
builder.AddAttribute(600, "y1", (y9).ToString());
builder.AddAttribute(601, "y2", (y9).ToString());
builder.AddAttribute(602, "x1", (x4 + crm + crw).ToString());
builder.AddAttribute(603, "x2", (x4 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(604, "\r\n\r\n");
if (AddTokenBox)
{
// With the compartment, marks also flag tx1, tx2 and tx3 on both sides of the strip.
builder.AddContent(605, "                    ");
builder.OpenElement(606, "line");
builder.AddAttribute(607, "class", "cropLine");
builder.AddAttribute(608, "y1", (tx1).ToString());
builder.AddAttribute(609, "y2", (tx1).ToString());
builder.AddAttribute(610, "x1", (x7 - crm - crw).ToString());
builder.AddAttribute(611, "x2", (x7 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(612, "\r\n                    ");
builder.OpenElement(613, "line");
builder.AddAttribute(614, "class", "cropLine");
builder.AddAttribute(615, "y1", (tx1).ToString());
builder.AddAttribute(616, "y2", (tx1).ToString());
builder.AddAttribute(617, "x1", (x8 + crm + crw).ToString());
builder.AddAttribute(618, "x2", (x8 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(619, "\r\n");
builder.AddContent(620, "                    ");
builder.OpenElement(621, "line");
builder.AddAttribute(622, "class", "cropLine");
builder.AddAttribute(623, "y1", (tx2).ToString());
builder.AddAttribute(624, "y2", (tx2).ToString());
// When tx2 is above y3, only the strip is present at that height, so the left mark sits beside x7.
// When tx2 is at or below y3, which happens when TokenBoxDepth is at least Width, the main net
// spans that height and the mark moves beside x1.
builder.AddAttribute(625, "x1", ((tx2 < y3 ? x7 : x1) - crm - crw).ToString());
builder.AddAttribute(626, "x2", ((tx2 < y3 ? x7 : x1) - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(627, "\r\n                    ");
builder.OpenElement(628, "line");
builder.AddAttribute(629, "class", "cropLine");
builder.AddAttribute(630, "y1", (tx2).ToString());
builder.AddAttribute(631, "y2", (tx2).ToString());
builder.AddAttribute(632, "x1", (x8 + crm + crw).ToString());
builder.AddAttribute(633, "x2", (x8 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(634, "\r\n");
builder.AddContent(635, "                    ");
builder.OpenElement(636, "line");
builder.AddAttribute(637, "class", "cropLine");
builder.AddAttribute(638, "y1", (tx3).ToString());
builder.AddAttribute(639, "y2", (tx3).ToString());
builder.AddAttribute(640, "x1", (x1 - crm - crw).ToString());
builder.AddAttribute(641, "x2", (x1 - crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(642, "\r\n                    ");
builder.OpenElement(643, "line");
builder.AddAttribute(644, "class", "cropLine");
builder.AddAttribute(645, "y1", (tx3).ToString());
builder.AddAttribute(646, "y2", (tx3).ToString());
builder.AddAttribute(647, "x1", (x8 + crm + crw).ToString());
builder.AddAttribute(648, "x2", (x8 + crm).ToString());
builder.CloseElement();
builder.AddMarkupContent(649, "\r\n");
}
builder.AddContent(650, "            ");
builder.CloseElement();
builder.AddMarkupContent(651, "\r\n        ");
builder.CloseElement();
builder.AddMarkupContent(652, "\r\n    ");
builder.CloseElement();
// Every ToString call above must come before this line to keep the "." decimal separator in the
// output.
CultureInfo.CurrentCulture = culture;
        }
    }
}
