/*
 * Component whose render method adds nothing, so rendering it produces no markup. Its imports
 * bring the component, forms, routing, web, virtualization and JS interop namespaces, plus the
 * app's own and Shared namespaces, into scope.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.JSInterop;
using global::System.Net.Http.Json;
using global::Microsoft.AspNetCore.Components.Forms;
using global::Microsoft.AspNetCore.Components.Routing;
using global::Microsoft.AspNetCore.Components.Web;
using global::Microsoft.AspNetCore.Components.Web.Virtualization;
using global::Microsoft.JSInterop;
using global::ELRETRA.DeviceConnector.Mobile;
using global::ELRETRA.DeviceConnector.Mobile.Shared;

namespace ELRETRA.DeviceConnector.Mobile
{
    public partial class _Imports : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// No frames are added to the builder.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
        }
        #pragma warning restore 1998
    }
}
