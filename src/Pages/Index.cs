/*
 * Renders five number inputs for a box's width, height, depth, token depth and margin, a TuckBox
 * drawing fed from those values, and Save and New Window buttons. Every parameter setter stores
 * its value and calls ParamChanged, which sends the full five-part address to the page's
 * "changeUrl" script function, so the address can be reopened through the route templates. Both
 * buttons pass the id of the wrapper div around the drawing to script functions, so that id and
 * the wrapper are shared by rendering and the click handlers.
 */
using System;
using System.Globalization;
using BlazorTuckBoxGen.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace BlazorTuckBoxGen.Pages
{
    /// <summary>
    /// The host page (wwwroot/index.html) turns a "?p=" query into the path before the app
    /// starts, so /?p=/W/H/D opens through the same routes; the bare route keeps the field
    /// defaults.
    /// </summary>
    [Route("/")]
    [Route("/{Width:decimal}/{Height:decimal}/{Depth:decimal}")]
    [Route("/{Width:decimal}/{Height:decimal}/{Depth:decimal}/{Margin:decimal}")]
    [Route("/{Width:decimal}/{Height:decimal}/{Depth:decimal}/{Margin:decimal}/{Token:decimal}")]
    public class Index : ComponentBase
    {
        /// <summary>
        /// Defaults kept when a route omits a segment; for example "/" shows a 120 by 80 by 40 box
        /// with margin 3 and no token box.
        /// </summary>
        private decimal width = 120, height = 80, depth = 40, margin = 3, token = 0;
        /// <summary>
        /// A null from the router or a binder keeps the previous field value instead of clearing
        /// it. Each set calls ParamChanged, so applying several route values in one pass sends the
        /// address once per value.
        /// </summary>
        [Parameter] public decimal? Width { get { return width; } set { width = value ?? width; ParamChanged(); } }
        [Parameter] public decimal? Height { get { return height; } set { height = value ?? height; ParamChanged(); } }
        [Parameter] public decimal? Depth { get { return depth; } set { depth = value ?? depth; ParamChanged(); } }
        /// <summary>
        /// Zero means no token box; see how Token is turned into AddTokenBox below.
        /// </summary>
        [Parameter] public decimal? Token { get { return token; } set { token = value ?? token; ParamChanged(); } }
        [Parameter] public decimal? Margin { get { return margin; } set { margin = value ?? margin; ParamChanged(); } }
        [Inject] NavigationManager NavigationManager { get; set; }
        [Inject]IJSRuntime jsRuntime { get; set; }

        /// <summary>
        /// The sequence numbers are fixed literals per call site that the renderer's diffing
        /// compares between renders, so each must stay unique within this method and must not be
        /// computed at run time.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "inputs noprint");

            builder.OpenElement(2, "div");
            builder.AddMarkupContent(3, "<label for=\"inputWidth\">Width</label>");
            builder.OpenElement(4, "input");
            builder.AddAttribute(5, "name", "inputWidth");
            builder.AddAttribute(6, "type", "number");
            builder.AddAttribute(7, "min", "5");
            builder.AddAttribute(8, "max", "211");
            builder.AddAttribute(9, "maxlength", "3");
            // Formatting with the invariant culture writes a "." separator, and the binder on the
            // next line parses with the same culture, so a value such as 12.5 round-trips whatever
            // the browser locale.
            builder.AddAttribute(10, "value", BindConverter.FormatValue(Width, CultureInfo.InvariantCulture));
            // The binder runs on "onchange", so the setter and ParamChanged fire when the input
            // commits its value, not on every keystroke.
            builder.AddAttribute(11, "onchange", EventCallback.Factory.CreateBinder(this, value => Width = value, Width, CultureInfo.InvariantCulture));
            // Tells the renderer that the onchange handler updates "value", so the element's value
            // is kept in step with the bound field after the event.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddMarkupContent(13, "<label for=\"inputHeight\">Height</label>");
            builder.OpenElement(14, "input");
            builder.AddAttribute(15, "name", "inputHeight");
            builder.AddAttribute(16, "type", "number");
            builder.AddAttribute(17, "min", "5");
            builder.AddAttribute(18, "max", "420");
            builder.AddAttribute(19, "maxlength", "3");
            builder.AddAttribute(20, "value", BindConverter.FormatValue(Height, CultureInfo.InvariantCulture));
            builder.AddAttribute(21, "onchange", EventCallback.Factory.CreateBinder(this, value => Height = value, Height, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(22, "div");
            builder.AddMarkupContent(23, "<label for=\"inputDepth\">Depth</label>");
            builder.OpenElement(24, "input");
            builder.AddAttribute(25, "name", "inputDepth");
            builder.AddAttribute(26, "type", "number");
            builder.AddAttribute(27, "min", "5");
            builder.AddAttribute(28, "max", "141");
            builder.AddAttribute(29, "maxlength", "3");
            builder.AddAttribute(30, "value", BindConverter.FormatValue(Depth, CultureInfo.InvariantCulture));
            builder.AddAttribute(31, "onchange", EventCallback.Factory.CreateBinder(this, value => Depth = value, Depth, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(32, "div");
            builder.AddMarkupContent(33, "<label for=\"inputToken\">Token</label>");
            builder.OpenElement(34, "input");
            builder.AddAttribute(35, "name", "inputToken");
            builder.AddAttribute(36, "type", "number");
            builder.AddAttribute(37, "min", "0");
            // The upper bound follows the current Height and is refreshed on each render, so
            // raising Height widens the allowed token range.
            builder.AddAttribute(38, "max", Height);
            builder.AddAttribute(39, "maxlength", "3");
            builder.AddAttribute(40, "value", BindConverter.FormatValue(Token, CultureInfo.InvariantCulture));
            builder.AddAttribute(41, "onchange", EventCallback.Factory.CreateBinder(this, value => Token = value, Token, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(42, "div");
            builder.AddMarkupContent(43, "<label for=\"inputMargin\">Margin</label>");
            builder.OpenElement(44, "input");
            builder.AddAttribute(45, "name", "inputMargin");
            builder.AddAttribute(46, "type", "number");
            builder.AddAttribute(47, "min", "0");
            // The upper bound follows the current Depth, refreshed on each render.
            builder.AddAttribute(48, "max", Depth);
            builder.AddAttribute(49, "maxlength", "3");
            builder.AddAttribute(50, "value", BindConverter.FormatValue(Margin, CultureInfo.InvariantCulture));
            builder.AddAttribute(51, "onchange", EventCallback.Factory.CreateBinder(this, value => Margin = value, Margin, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "svg-wrapper");
            builder.AddAttribute(54, "id", "div-svg-wrapper");
            builder.OpenComponent<TuckBox>(55);
            // The getters return the backing fields, which the setters only ever overwrite with
            // non-null values, so Value always has a value here.
            builder.AddAttribute(56, "Width", Width.Value);
            builder.AddAttribute(57, "Height", Height.Value);
            builder.AddAttribute(58, "Depth", Depth.Value);
            builder.AddAttribute(59, "Margin", Margin.Value);
            // For example Token 15 turns the token box on with depth 15, while Token 0 turns it
            // off.
            builder.AddAttribute(60, "AddTokenBox", (Token.Value > 0));
            builder.AddAttribute(61, "TokenBoxDepth", Token.Value);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(62, "div");
            builder.AddAttribute(63, "class", "noprint");
            builder.OpenElement(64, "button");
            builder.AddAttribute(65, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSaveClick));
            builder.AddContent(66, "Save");
            builder.CloseElement();
            builder.OpenElement(67, "button");
            builder.AddAttribute(68, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleNewWindowClick));
            builder.AddContent(69, "New Window");
            builder.CloseElement();
            builder.CloseElement();
        }

        private void ParamChanged()
        {
            // Interpolates the decimals with the invariant culture, so the address always has a
            // "." separator that the decimal route constraints read back; the order
            // Width/Height/Depth/Margin/Token matches the longest route template.
            var url = FormattableString.Invariant($"{NavigationManager.BaseUri}{Width}/{Height}/{Depth}/{Margin}/{Token}");
            // The interpolated string above gives, with the defaults, BaseUri followed by
            // "120/80/40/3/0".
            jsRuntime.InvokeAsync<string>("changeUrl", url);
        }
        private void HandleSaveClick()
        {
            // With width 120, height 80, depth 40 and token 15 this gives
            // "tuckbox_120_80_40x15.svg"; with token 0 the suffix is dropped, giving
            // "tuckbox_120_80_40.svg". Margin is not part of the name.
            var filename = $"tuckbox_{Width}_{Height}_{Depth}{(Token.Value>0 ? $"x{Token}": "")}.svg";
            // "div-svg-wrapper" must match the id set on the wrapper div during rendering, or the
            // script function is handed an id that names no element.
            jsRuntime.InvokeAsync<string>("download", "div-svg-wrapper", filename);
        }
        private void HandleNewWindowClick()
        {
            // Uses the same wrapper id as Save, with null as the second argument.
            jsRuntime.InvokeAsync<string>("openNewFrame", "div-svg-wrapper", null);
        }
    }
}
