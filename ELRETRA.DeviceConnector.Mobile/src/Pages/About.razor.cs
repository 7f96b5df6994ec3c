/*
 * Renders the settings page at /settings/about by building its Blazor render tree in code. It
 * shows a fixed top bar whose back button returns to /settings, then one card with a product, a
 * manufacturer and a support section. The version text comes from the injected IConnectorVersion
 * and is split at its first dot for the UDI line, and headings come from the injected translation.
 * Every HTML element is opened through OpenScopedElement so it carries the scope attribute. Each
 * helper wraps its output in a region so it can number its frames from zero.
 */
namespace ELRETRA.DeviceConnector.Mobile.Pages
{
    using ELRETRA.DeviceConnector.Core;
    using ELRETRA.DeviceConnector.Mobile.Languages;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using MudBlazor;

    [Microsoft.AspNetCore.Components.Route("/settings/about")]
    public class About : ComponentBase
    {
        /// <summary>
        /// Valueless attribute that OpenScopedElement puts on every element it opens, so stylesheet
        /// rules scoped by this attribute match elements built in code here.
        /// </summary>
        private const string ScopeAttribute = "b-of4jxe0l55";

        private const string ManufacturerName = "TELROZO-diagnostic GmbH";

        /// <summary>
        /// SVG markup strings like this one and the icon constants below are passed unchanged as
        /// the Icon parameter of MudIconButton or MudIcon.
        /// </summary>
        private const string BackIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M20 11H7.83l5.59-5.59L12 4l-8 8 8 8 1.41-1.41L7.83 13H20v-2z\"/>";

        private const string PhoneIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M6.62 10.79c1.44 2.83 3.76 5.14 6.59 6.59l2.2-2.2c.27-.27.67-.36 1.02-.24 1.12.37 2.33.57 3.57.57.55 0 1 .45 1 1V20c0 .55-.45 1-1 1-9.39 0-17-7.61-17-17 0-.55.45-1 1-1h3.5c.55 0 1 .45 1 1 0 1.25.2 2.45.57 3.57.11.35.03.74-.25 1.02l-2.2 2.2z\"/>";

        private const string FaxIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M19 8H5c-1.66 0-3 1.34-3 3v6h4v4h12v-4h4v-6c0-1.66-1.34-3-3-3zm-3 11H8v-5h8v5zm3-7c-.55 0-1-.45-1-1s.45-1 1-1 1 .45 1 1-.45 1-1 1zm-1-9H6v4h12V3z\"/>";

        private const string WebIcon = "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M21 2H3c-1.1 0-2 .9-2 2v12c0 1.1.9 2 2 2h7l-2 3v1h8v-1l-2-3h7c1.1 0 2-.9 2-2V4c0-1.1-.9-2-2-2zm0 12H3V4h18v10z\"/>";

        private const string MailIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M20 4H4c-1.1 0-1.99.9-1.99 2L2 18c0 1.1.9 2 2 2h16c1.1 0 2-.9 2-2V6c0-1.1-.9-2-2-2zm0 4l-8 5-8-5V6l8 5 8-5v2z\"/>";

        private const string CopyrightIcon = "<g><rect fill=\"none\" height=\"24\" width=\"24\" x=\"0\"/></g><g><g><g><path d=\"M11.88,9.14c1.28,0.06,1.61,1.15,1.63,1.66h1.79c-0.08-1.98-1.49-3.19-3.45-3.19C9.64,7.61,8,9,8,12.14 c0,1.94,0.93,4.24,3.84,4.24c2.22,0,3.41-1.65,3.44-2.95h-1.79c-0.03,0.59-0.45,1.38-1.63,1.44C10.55,14.83,10,13.81,10,12.14 C10,9.25,11.28,9.16,11.88,9.14z M12,2C6.48,2,2,6.48,2,12s4.48,10,10,10s10-4.48,10-10S17.52,2,12,2z M12,20c-4.41,0-8-3.59-8-8 s3.59-8,8-8s8,3.59,8,8S16.41,20,12,20z\"/></g></g></g>";

        /// <summary>
        /// Filled by the framework before rendering; ConnectorVersion and both properties derived
        /// from it read it on every access.
        /// </summary>
        [Inject]
        private IConnectorVersion connectorVersion { get; set; }

        [Inject]
        private MobileTranslation translation { get; set; }

        /// <summary>
        /// Get the connector version.
        /// </summary>
        public string ConnectorVersion
        {
            get
            {
                return connectorVersion.Version;
            }
        }

        /// <summary>
        /// Text before the first '.', padded to two characters when it is one character. "3.12.4"
        /// gives dotIndex 1, Substring "3" and result "03"; "10.2" gives "10"; a leading '.' gives
        /// "0". The version needs a '.', since with none IndexOf returns -1 and Substring is called
        /// with length -1.
        /// </summary>
        public string MainVersion
        {
            get
            {
                int dotIndex = ConnectorVersion.IndexOf('.');
                string mainVersion = ConnectorVersion.Substring(0, dotIndex);
                if (dotIndex > 1)
                {
                    return mainVersion;
                }
                else
                {
                    return "0" + mainVersion;
                }
            }
        }

        public string SubVersion
        {
            get
            {
                // Everything after the first '.' is kept, dots included: "3.12.4" gives "12.4".
                // With no '.', dotIndex is -1 and the whole string comes back.
                int dotIndex = ConnectorVersion.IndexOf('.');
                return ConnectorVersion.Substring(dotIndex + 1, ConnectorVersion.Length - dotIndex - 1);
            }
        }

        [Inject]
        private NavigationManager NavManager { get; set; }

        /// <summary>
        /// Bound to the top bar's back button; it leaves this page for the settings page.
        /// </summary>
        public void OnBackClicked()
        {
            NavManager.NavigateTo("/settings");
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Root container. The top bar and page content render inside it at sequence numbers 2
            // and 3, and each helper turns its number into a region.
            builder.OpenComponent<MudContainer>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(page =>
            {
                BuildTopBar(page, 2);
                BuildPageContent(page, 3);
            }));
            builder.CloseComponent();
        }

        private void BuildTopBar(RenderTreeBuilder builder, int sequence)
        {
            // The region gives this helper its own sequence numbering, so the numbers from 0 below
            // can't clash with the caller's frames.
            builder.OpenRegion(sequence);
            builder.OpenComponent<MudAppBar>(0);
            builder.AddComponentParameter(1, "Class", "app-top-bar");
            builder.AddComponentParameter(2, "Fixed", true);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(bar =>
            {
                bar.OpenComponent<MudIconButton>(4);
                // Passing this as the receiver makes the component re-render after the click
                // handler runs.
                bar.AddComponentParameter(5, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnBackClicked));
                bar.AddComponentParameter(6, "Size", Size.Large);
                bar.AddComponentParameter(7, "Icon", BackIcon);
                bar.CloseComponent();
                bar.OpenComponent<MudText>(8);
                bar.AddComponentParameter(9, "Style", "font-size: 25px");
                // The title text is taken from the translation, not fixed in code.
                bar.AddAttribute(10, "ChildContent", (RenderFragment)(title => title.AddContent(11, translation.Client.AboutTELROZOLink)));
                bar.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private void BuildPageContent(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<MudContainer>(0);
            builder.AddComponentParameter(1, "Class", "page-content");
            builder.AddComponentParameter(2, "MaxWidth", MaxWidth.ExtraSmall);
            builder.AddComponentParameter(3, "Style", "text-align: start !important;");
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(container =>
            {
                container.OpenComponent<MudCard>(5);
                container.AddAttribute(6, "ChildContent", (RenderFragment)(card =>
                {
                    card.OpenComponent<MudCardContent>(7);
                    card.AddAttribute(8, "ChildContent", (RenderFragment)(content =>
                    {
                        // Sections render in this order inside the single card. Each gets its own
                        // sequence number, which becomes the region that holds its frames.
                        BuildProductSection(content, 9);
                        BuildManufacturerSection(content, 10);
                        BuildSupportSection(content, 11);
                    }));
                    card.CloseComponent();
                }));
                container.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private void BuildProductSection(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            // OpenScopedElement uses three sequence numbers (element, class, scope attribute), so
            // the numbers here go up in steps of three.
            OpenScopedElement(builder, 0, "div", "info-section");
            OpenScopedElement(builder, 3, "h5", "info-headline");
            builder.AddContent(6, "TELROZO Link");
            builder.CloseElement();
            OpenScopedElement(builder, 7, "p");
            OpenScopedElement(builder, 10, "label");
            // The label reads "Version " followed by the full, unsplit version string.
            builder.AddContent(13, "Version ");
            builder.AddContent(14, ConnectorVersion);
            builder.CloseElement();
            builder.CloseElement();
            OpenScopedElement(builder, 15, "p");
            OpenScopedElement(builder, 18, "label");
            // UDI line: a bold label, then MainVersion in brackets, a fixed digit run, and
            // SubVersion. With version "3.12.4" the text after the label is "
            // (03)04048534002011(8012)12.4".
            OpenScopedElement(builder, 21, "b");
            builder.AddContent(24, "UDI:");
            builder.CloseElement();
            builder.AddContent(25, " (");
            builder.AddContent(26, MainVersion);
            builder.AddContent(27, ")04048534002011(8012)");
            builder.AddContent(28, SubVersion);
            // These three closes end the label, the paragraph and the section div, in that order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        private void BuildManufacturerSection(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            OpenScopedElement(builder, 0, "div", "info-section");
            OpenScopedElement(builder, 3, "h5", "info-headline");
            // The heading is translated; the address lines below are fixed text.
            builder.AddContent(6, translation.Client.Manufacturer);
            builder.CloseElement();
            AddTextLine(builder, 7, ManufacturerName);
            AddTextLine(builder, 8, "Sample Street 1");
            AddTextLine(builder, 9, "12345 Sampletown");
            AddTextLine(builder, 10, "Germany");
            // The phone and fax lines pass false and get no class on their label. The web line
            // passes true and gets the info-link class.
            AddIconLine(builder, 11, PhoneIcon, " +49 (0) 30 000 000 0 ", false);
            AddIconLine(builder, 12, FaxIcon, " +49 (0) 30 000 000 171 ", false);
            AddIconLine(builder, 13, WebIcon, " www.manufacturer.example ", true);
            builder.CloseElement();
            builder.CloseRegion();
        }

        private void BuildSupportSection(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            OpenScopedElement(builder, 0, "div", "info-section");
            OpenScopedElement(builder, 3, "h5", "info-headline");
            // Same layout as the manufacturer section: a translated heading, then icon lines.
            builder.AddContent(6, translation.Client.TechnicalSupport);
            builder.CloseElement();
            AddIconLine(builder, 7, MailIcon, " support@manufacturer.example ", true);
            AddIconLine(builder, 8, WebIcon, " www.connector-app.example ", true);
            // A space is prefixed like the other lines' text, so the name sits apart from the
            // icon.
            AddIconLine(builder, 9, CopyrightIcon, " " + ManufacturerName, false);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// One paragraph with a label holding the text. The numbers 0 and 3 leave room for the
        /// three frames each OpenScopedElement call may use.
        /// </summary>
        private static void AddTextLine(RenderTreeBuilder builder, int sequence, string text)
        {
            builder.OpenRegion(sequence);
            OpenScopedElement(builder, 0, "p");
            OpenScopedElement(builder, 3, "label");
            builder.AddContent(6, text);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Paragraph whose label holds an icon div followed by the text. isLink only switches the
        /// label's class to info-link; no href or handler is attached here.
        /// </summary>
        private static void AddIconLine(RenderTreeBuilder builder, int sequence, string icon, string text, bool isLink)
        {
            builder.OpenRegion(sequence);
            OpenScopedElement(builder, 0, "p");
            // With a null class, OpenScopedElement writes no class attribute at all.
            OpenScopedElement(builder, 3, "label", isLink ? "info-link" : null);
            OpenScopedElement(builder, 6, "div", "info-icon");
            builder.OpenComponent<MudIcon>(9);
            builder.AddComponentParameter(10, "Style", "font-size:30px");
            builder.AddComponentParameter(11, "Icon", icon);
            builder.CloseComponent();
            builder.CloseElement();
            // The text comes after the closed icon div, so it follows the icon inside the same
            // label.
            builder.AddContent(12, text);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Opens an element and leaves it open for the caller to fill and close. It uses sequence
        /// for the element, sequence+1 for the optional class and sequence+2 for the scope
        /// attribute. When cssClass is null the class frame is skipped, which is allowed because
        /// sequence numbers only need to increase.
        /// </summary>
        private static void OpenScopedElement(RenderTreeBuilder builder, int sequence, string elementName, string cssClass = null)
        {
            builder.OpenElement(sequence, elementName);
            if (cssClass != null)
            {
                builder.AddAttribute(sequence + 1, "class", cssClass);
            }
            // This name-only AddAttribute overload adds a true-valued attribute, which renders as
            // the bare attribute name.
            builder.AddAttribute(sequence + 2, ScopeAttribute);
        }
    }
}
