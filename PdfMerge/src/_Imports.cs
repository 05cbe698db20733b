/*
 * Empty component: its render tree adds nothing and it holds no state.
 */
using Microsoft.AspNetCore.Components.Rendering;

namespace PdfMerge
{
    public class _Imports : Microsoft.AspNetCore.Components.ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
        }
    }
}
